/*
 * Trigger volume that, when an object tagged newPlayer enters, writes "right" or "left" into the
 * player's MovementDecision.playerNextPosition, with each forward variant giving the same string
 * as its side. While the player stays inside, the mesh is hidden and the capsule radius is set to
 * 0, and exit restores visibility with radius 0.5. Start resets Time.timeScale to 1.
 */
using UnityEngine;

public class checkTrigger : MonoBehaviour {
	public enum CubeType{right,
		left,
		forwardRight,
		forwardLeft};
	public CubeType cubetype;
	public GameObject player;
	public int positionLayerNo;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider Other) {
		if(Other.collider.tag == "newPlayer"){
			if(cubetype == CubeType.right){
				player.transform.GetComponent<MovementDecision>().playerNextPosition = "right";
			}
			if(cubetype == CubeType.left){
				player.transform.GetComponent<MovementDecision>().playerNextPosition = "left";
			}
			if(cubetype == CubeType.forwardLeft){
				player.transform.GetComponent<MovementDecision>().playerNextPosition = "left";
			}
			if(cubetype == CubeType.forwardRight){
				player.transform.GetComponent<MovementDecision>().playerNextPosition = "right";
			}
		}
	}

	void OnTriggerStay (Collider Other) {
		if(Other.collider.tag == "newPlayer"){
			this.transform.GetComponent<MeshRenderer>().enabled = false;
			this.transform.GetComponent<CapsuleCollider>().radius = 0;
		}
	}
	void OnTriggerExit (Collider Other) {
		if(Other.collider.tag == "newPlayer"){
			this.transform.GetComponent<MeshRenderer>().enabled = true;
			this.transform.GetComponent<CapsuleCollider>().radius = .5F;
		}
	}	
}
