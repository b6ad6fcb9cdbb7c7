using UnityEngine;

/// <summary>
/// A group of soldiers and the spots they use. Firing spots are grouped per player layer: each
/// entry of enemyFiringSpotLayers is a parent whose children are that layer's spots.
/// </summary>
public class Area : MonoBehaviour {

	public GameObject[] enemyWalkingSpots;
	public GameObject[] enemyHidingSpots;
	public GameObject[] enemyRunoutSpots;
	public GameObject[] enemyFiringSpots;
	public Transform[] enemyFiringSpotLayers;

	int firingLayer;
	bool stopped;

	void Start () {
		SetFiringSpots(firingLayer);
		// Nothing else starts the patrol of soldiers that are not placed already alerted.
		foreach (EnemySoldier soldier in GetComponentsInChildren<EnemySoldier>()) {
			soldier.SetArea(this);
			if (!soldier.isAlerted) {
				soldier.Walk();
			}
		}
	}

	/// <summary>
	/// The player moved forward a layer; past the last layer the last one stays.
	/// </summary>
	public void EnableNextEnemyFiringPosition () {
		if (firingLayer < enemyFiringSpotLayers.Length - 1) {
			firingLayer++;
		}
		SetFiringSpots(firingLayer);
	}

	void SetFiringSpots (int layer) {
		Transform group = enemyFiringSpotLayers[layer];
		enemyFiringSpots = new GameObject[group.childCount];
		for (int i = 0; i < group.childCount; i++) {
			enemyFiringSpots[i] = group.GetChild(i).gameObject;
		}
	}

	public void Stop () {
		stopped = true;
		foreach (EnemySoldier soldier in GetComponentsInChildren<EnemySoldier>()) {
			soldier.Stop();
		}
	}

	public bool isStopped () {
		return stopped;
	}

	public void EnemyEscapeCallback () {
		GameObject.Find("Game").GetComponent<GameLevelManager>().EnemyEscapeCallback();
	}
}
