/*
 * Drags this object sideways by touch. On each Moved phase, the object is placed at the world
 * point under the finger's x, and the touch's speed and left/right direction are recorded.
 * deltaTouch keeps the previous touch position between events, and move becomes true only when a
 * touch ends.
 */
using UnityEngine;


public class ScrollerTest : MonoBehaviour {
	public float                smoothTime = 0.3f;
	private Vector3             velocity = Vector3.zero;
	private Vector3				targetPosition;
	public Transform            target;
	private Vector3				dir;
	private float				speed;
	private float				startTime;
	public float				minimum = 10.0F;
	public float				maximum = 20.0F;
	public float                duration = 1.0F;
	private int					direction;
	private bool				move;
	Vector2						deltaTouch;


	void Start () {
		startTime = Time.time;
	}

	void Update () {

		Time.timeScale = 1f;
		float t = (Time.time - startTime) / duration;

		for ( int i = 0; i < Input.touchCount; i++ ) 
		{
			Touch touch = Input.GetTouch( i );
			if ( touch.phase == TouchPhase.Began)
			{
				startTime = Time.time;
				move = false;
				deltaTouch =  touch.position;
			}
			
			else if (touch.phase == TouchPhase.Moved) 
			{
				// Screen y and depth are fixed, so only the finger's x changes where the object
				// lands.
				transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,102f,1.6f));
				Debug.Log(transform.position + "   "+ transform.localPosition);

				speed = touch.deltaPosition.magnitude / touch.deltaTime * 0.001f;

				// Subtracts the last recorded position. For example, x going from 300 to 280 gives
				// -20 and direction -1.
				deltaTouch = touch.position -    deltaTouch;
				Debug.Log(deltaTouch);

				if(deltaTouch.x < 0.0f)
				{
					direction = -1;
                }
                else if(deltaTouch.x > 0.0f)
				{
					direction = 1;

				}else
				{
					direction = 0;
				}
				
				deltaTouch = touch.position;
				move = false;
			}
			else if (touch.phase == TouchPhase.Ended) 
			{
				move = true;
			}
		}
	}

}
