using UnityEngine;

/// <summary>
/// A soldier's preset sequence of alerted states and their durations; past the end the last
/// state repeats.
/// </summary>
public class StatePreset : MonoBehaviour {

	public EnemySoldier.EnemyState[] states;
	public float[] stateTimes;

	int current = -1;

	public EnemySoldier.EnemyState GetNextState () {
		if (current < states.Length - 1) {
			current++;
		}
		return states[current];
	}

	public float GetStateTime () {
		return stateTimes[current];
	}
}
