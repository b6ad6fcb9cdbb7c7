/// <summary>
/// The values of one mission of Objectives.
/// </summary>
public class MissionLevels {
	public int[] levelValues;

	public int[] GetValues () {
		return levelValues;
	}
}
