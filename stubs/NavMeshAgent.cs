// Stand-in for the engine's NavMeshAgent (no engine here): walks straight to its destination.
namespace UnityEngine;

/// <summary>
/// Each frame it moves toward the destination at speed (scaled time) and reports that motion as
/// velocity; velocity is zero once arrived or at speed 0.
/// </summary>
public class NavMeshAgent : Behaviour {
	public float speed = 3.5f;
	Vector3 destination;
	bool moving;

	public Vector3 velocity { get; private set; }
	public NavMeshPathStatus pathStatus { get; private set; }

	public bool SetDestination (Vector3 target) {
		destination = target;
		moving = true;
		pathStatus = NavMeshPathStatus.PathComplete;
		return true;
	}

	void Update () {
		Vector3 motion = Vector3.zero;
		if (moving && speed > 0 && Time.deltaTime > 0) {
			Vector3 d = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (d.magnitude <= step) {
				motion = d;
				moving = false;
			} else {
				motion = d.normalized * step;
			}
			transform.position += motion;
		}
		velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
	}
}
