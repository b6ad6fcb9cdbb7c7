using UnityEngine;
using System.Collections;

/// <summary>
/// Fires a soldier's shots at the player every fireInterval seconds once begun; a shot costs
/// health only while the player is exposed.
/// </summary>
public class EnemyFireManager : MonoBehaviour {

	public GameObject muzzleFlash;
	public float fireInterval = 2;
	public float damage = 0.1f;

	Timer fireTimer;
	bool isFiring;
	MovementDecision playerMovement;
	PlayerGUI playerGUI;

	void Awake () {
		// Like EnemySoldier's timers: a clone of the scene object tagged "Timer", without the tag.
		GameObject spawnedObject = (GameObject)Instantiate(GameObject.FindGameObjectWithTag("Timer"), Vector3.zero, Quaternion.identity);
		spawnedObject.tag = string.Empty;
		fireTimer = spawnedObject.GetComponent<Timer>();
		fireTimer.SetTimeDuration(fireInterval);

		playerMovement = GameObject.FindGameObjectWithTag("newPlayer").GetComponent<MovementDecision>();
		playerGUI = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerGUI>();
	}

	void Update () {
		if (isFiring && !GameConstants.isGameOver && fireTimer.Toggle()) {
			StartCoroutine(FlashMuzzle());
			if (playerMovement.isHealthDemageEnable) {
				playerGUI.DecreaseHealth(damage);
			}
		}
	}

	IEnumerator FlashMuzzle () {
		muzzleFlash.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		muzzleFlash.SetActive(false);
	}

	public void Begin () {
		isFiring = true;
		fireTimer.StartTimer();
	}

	public void StopFire () {
		isFiring = false;
		fireTimer.Stop();
		muzzleFlash.SetActive(false);
	}

	public void StopTimers () {
		fireTimer.Stop();
	}

	public void PauseTimers () {
		fireTimer.pause();
	}

	public void ResumeTimers () {
		fireTimer.resume();
	}
}
