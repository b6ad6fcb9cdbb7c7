using UnityEngine;

/// <summary>
/// Marks a shop item with its index in the category and whether it is locked.
/// </summary>
public class LevelCheck : MonoBehaviour {
	public int tagging;
	public bool isLocked;
}
