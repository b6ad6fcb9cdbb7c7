/*
 * Moves a cover-shooter player between move points when a collider tagged movespot is clicked, and
 * switches between a third-person cover view and a first-person aiming view. Update casts the
 * click through PlayerCamera and reads the hit's checkTrigger cube type. It then starts an
 * animation cross-fade and an iTween move, and for forward spots it also advances the layer
 * counters and tells Area to enable the next enemy firing position. Each move tween ends by
 * calling checkPosition, which sets the cover pose from playerNextPosition and isForward. The
 * static side flag currentRightLeftPosition is shared by Update, cameraPosition and both view
 * switches, which choose right or left clips and a camera offset of -2 or +2 from it.
 * PlayerSittingStandingSwitching drives the view change through PlayerIsReadyToSwitch and two
 * coroutines that swap cameras, clip planes and model visibility.
 */
using UnityEngine;
using System.Collections;

public class MovementDecision : MonoBehaviour {
	
	/// <summary>
	/// Screen centre in pixels, read once when the component is created; Update casts
	/// playerCameraRay through this point.
	/// </summary>
	private int x = Screen.width/2;
	private int y = Screen.height/2;
	
	
	/// <summary>
	/// The cameras are switched as a set: third person has WeaponCamera off, MainCamera far clip 1
	/// and PlayerCamera on, while first person has WeaponCamera on, MainCamera far clip 200 and
	/// PlayerCamera off.
	/// </summary>
	public Camera WeaponCamera;
	public Camera MainCamera;
	public Camera PlayerCamera;
	public GameObject FpsCameraObj;
	public GameObject WeaponObj;
	public GameObject playerSmoothFollow;
	/// <summary>
	/// Fetched in Start from MainCamera's parent; PlayerIsReadyToSwitch uses it to aim the
	/// first-person look along the third-person camera's centre ray.
	/// </summary>
	SmoothMouseLook smoothMouseLookComponent;
    public FPSPlayer fpsPlayer;
	
	
	
	/// <summary>
	/// Only the element at GameConstants.SELECTED_WEAPON_INDEX is left active, both in Start and
	/// whenever checkWeaponSwitch is set.
	/// </summary>
	public GameObject[] allWeapon;
    /// <summary>
    /// Its position plus 1.2 on y is where PlayerCamera is tweened before the first-person cameras
    /// take over.
    /// </summary>
    public GameObject AK47;
	int current = 0;
	
	
	
	// number of points set in scene - blocks index on which player moves.
	// these indexes are used to get respective cube objects data.
	// cube objects define if player can move left on right or forward (to right or left)
	public Transform[] MovePoint;
	Ray mouseRay;
	RaycastHit mouseHit;

	
	/// <summary>
	/// Recomputed every frame in Update so it is current when PlayerIsReadyToSwitch reads it.
	/// </summary>
	Ray playerCameraRay;
	RaycastHit playerCameraHit;
	
	
	//define if player is moving to right or left
	public string playerNextPosition;
	
	// define is player is standing at right or left in 3rd person perspective
	public static bool currentRightLeftPosition = false;

	// layer of the move points the player has reached by forward moves
	int currentPositionLayer = 0;

	
	/// <summary>
	/// The last clicked move spot; afterAnimationCall turns the model toward it when the Run clip
	/// is requested.
	/// </summary>
	GameObject hitPointGameobject;
	
	// define if player is ready to move on way point or command received from mouse is to just turn towards left or right
	bool isForward = false;
	
	
	/////////////////////////////
	public bool checkWeaponSwitch = false;
	
	
	/// <summary>
	/// Written by the view switches: true after entering first person, false after returning to
	/// third person.
	/// </summary>
	public bool isHealthDemageEnable;
	
	
	// reference of Area.cs script
	public Area area;
	
	
	// defines running state.
	public bool isRunning = false;
	
	
	/// <summary>
	/// Set true when leaving first person and cleared by cameraPosition as soon as its camera tween
	/// has started.
	/// </summary>
	public bool isGoingToSit = false;
	
	
	
	/// <summary>
	/// Selects the branch in both view-switch coroutines; firstPersonToThirdPerson clears it in its
	/// zoom branch.
	/// </summary>
	public bool isZooming = false;
	
	
	
	// when player is sitting and want to stand - or want to goto 3rd person
	public bool isStand = false;
	/////////////////////////////


	
	
    void Start () {

        // Activates the move point at GameConstants.currentLayer and the selected weapon; both
        // indexes must lie within their arrays or Start throws.
        MovePoint[GameConstants.currentLayer].gameObject.SetActive(true);
        allWeapon[GameConstants.SELECTED_WEAPON_INDEX].SetActive(true);
        // The side flag is static, so a value left by an earlier instance is reset here to false,
        // meaning left.
        Time.timeScale = 1f;
        currentRightLeftPosition = false;
		
		
		// set curren't position in world
        transform.position = new Vector3(MovePoint[0].position.x,transform.position.y + 0.2f,MovePoint[0].position.z);
		
		
		// third person
		WeaponCamera.enabled = false;
		// A far clip of 1 keeps MainCamera from drawing the world, and depth 1 puts PlayerCamera
		// in front of cameras with lower depth.
		MainCamera.farClipPlane = 1f;
		PlayerCamera.depth = 1f;
		// SmoothMouseLook is read from MainCamera's parent, so MainCamera must have a parent
		// object carrying that component.
		smoothMouseLookComponent = MainCamera.transform.parent.transform.GetComponent<SmoothMouseLook>();
		
		// With the flag just set to false, this tweens PlayerCamera to local x +2 after 0.6 s.
		StartCoroutine(cameraPosition());
    }

 
 
 
    /// <summary>
    /// Waits 0.6 s, then tweens PlayerCamera's local x over 0.5 s, to -2 when the player is on the
    /// right side and +2 on the left. It is restarted after every move and on every return to third
    /// person.
    /// </summary>
    IEnumerator cameraPosition(){
		
		
		// tune PlayerCamera - 3rd person camera - switch it from left to right
        yield return new WaitForSeconds(0.6f);
        if(currentRightLeftPosition) {
            iTween.MoveTo(PlayerCamera.gameObject, iTween.Hash("x", -2f, "time", 0.5f, "easetype", iTween.EaseType.linear,"islocal",true));
        }
        else
        {
            iTween.MoveTo(PlayerCamera.gameObject, iTween.Hash("x", 2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
		// Cleared right after the tween is started, not when it ends.
		isGoingToSit = false;
    }
	
	
	/// <summary>
	/// Each frame applies any pending weapon switch, refreshes the centre ray and, on left-button
	/// release, handles a click on a move spot.
	/// </summary>
	void Update()
	{
		// Turns every weapon off, then turns only the selected one back on; setting
		// checkWeaponSwitch is how a new SELECTED_WEAPON_INDEX takes effect.
		if(checkWeaponSwitch)
		{
			for(int i = 0; i < allWeapon.Length; i++)
			{
				allWeapon[i].SetActive(false);
			}
			
			allWeapon[GameConstants.SELECTED_WEAPON_INDEX].SetActive(true);
			checkWeaponSwitch = false;
		}
		
		// Only PlayerIsReadyToSwitch reads this ray.
		playerCameraRay = PlayerCamera.ScreenPointToRay(new Vector3(x,y,0));

        

        // Acts on release, not press. A click whose ray hits nothing, or hits a collider not
        // tagged movespot, is ignored. The hit must carry a checkTrigger component, because every
        // branch below reads it.
        if (Input.GetMouseButtonUp(0))
        {
            mouseRay = PlayerCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(mouseRay,out mouseHit) && mouseHit.collider.tag == "movespot")
            {
                // Set on every accepted click; the running coroutine clears it only after
                // afterAnimationCall receives a sit-idle callback.
                isRunning = true;
                // The first accepted move advances the tutorial from step 15 to 16 and notifies
                // the PlayerGUI on the FPSPlayer object.
                if (GameConstants.TUTORIAL_TAG == 15)
                {
                    GameConstants.TUTORIAL_TAG = 16;
                    fpsPlayer.transform.GetComponent<PlayerGUI>().ButtonClickEventsForTutorial();
                }


                // right and left spots each set the side flag: true means right, false means left.
                if (mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.right)
                {
                    // The first child is the animated model, and its clips are found by exact
                    // name, so the differing capitalisation of the names must match the clips.
                    transform.GetChild(0).animation.CrossFade("Sit_Stand_L_R", 0.1f);
                    StartCoroutine(moveToRightSpot(mouseHit));
                    currentRightLeftPosition = true;
                    hitPointGameobject = mouseHit.collider.transform.gameObject;
                }

                if (mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.left)
                {
                    // The left clip plays at double speed; the right clip keeps its own speed.
                    transform.GetChild(0).animation["Sit_Stand_R_L"].speed = 2f;
                    transform.GetChild(0).animation.CrossFade("Sit_Stand_R_L", 0.1f);
                    StartCoroutine(moveToLeftSpot(mouseHit));
                    currentRightLeftPosition = false;
                    hitPointGameobject = mouseHit.collider.transform.gameObject;

                }
                // A forward spot means a run to the next layer. The run direction is chosen from
                // the side the player stands on before the click, and the flag is updated only
                // afterwards.
                if (mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardLeft ||
                    mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardRight)
                {
                    
					
					if (!currentRightLeftPosition)
                    {
                        transform.GetChild(0).animation["Left_Forward_run"].speed = 2f;
                        transform.GetChild(0).animation.CrossFade("Left_Forward_run", 0.15f);
                        // From the left side x is tweened by -3.5 over 0.6 s, and 0.258 s later
                        // runForwardFromLeft starts a second tween to the spot itself.
                        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - 3.5f, "time", 0.6f, "easetype", iTween.EaseType.linear));

                        StartCoroutine(runForwardFromLeft(mouseHit));
                        hitPointGameobject = mouseHit.collider.transform.gameObject;
                    }
                    else if (currentRightLeftPosition)
                    {
                        transform.GetChild(0).animation["Right_forward_run"].speed = 2f;
                        transform.GetChild(0).animation.CrossFade("Right_forward_run", 0.1f);
                        // From the right side the sideways step is +4 instead of -3.5, over the
                        // same 0.6 s.
                        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + 4f, "time", 0.6f, "easetype", iTween.EaseType.linear));

                        StartCoroutine(runForwardFromRight(mouseHit));
                        hitPointGameobject = mouseHit.collider.transform.gameObject;
                    }
                    // The new side comes from the spot type: forwardLeft leaves the player on the
                    // left, forwardRight on the right.
                    if (mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardLeft)
                    {
                        currentRightLeftPosition = false;
                    }
                    else if (mouseHit.collider.transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardRight)
                    {
                        currentRightLeftPosition = true;
                    }


                    // Stops at Length - 1, so the last move point is never retyped. This runs only
                    // when the clicked spot is in layer currentPositionLayer + 1. Forward spots in that
                    // layer become plain left or right spots.
                    for (int i = 0; i < MovePoint.Length - 1; i++)
                    {
                        // Example: at layer 0, clicking a layer-1 forwardRight spot turns every
                        // forwardLeft or forwardRight point tagged layer 1 into left or right,
                        // except the last array entry. If the clicked spot is in another layer
                        // nothing is retyped, but the counters below still rise by one.
                        if (mouseHit.collider.transform.GetComponent<checkTrigger>().positionLayerNo == (currentPositionLayer + 1) && MovePoint[i].transform.GetComponent<checkTrigger>().positionLayerNo == (currentPositionLayer + 1))
                        {
                            if (MovePoint[i].transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardLeft)
                            {
                                MovePoint[i].transform.GetComponent<checkTrigger>().cubetype = checkTrigger.CubeType.left;
                            }

                            if (MovePoint[i].transform.GetComponent<checkTrigger>().cubetype == checkTrigger.CubeType.forwardRight)
                            {
                                MovePoint[i].transform.GetComponent<checkTrigger>().cubetype = checkTrigger.CubeType.right;
                            }
                        }

                    }

                    // Each forward move raises both counters by one; GameConstants.currentLayer is
                    // the copy Start reads to choose which MovePoint to activate.
                    GameConstants.currentLayer += 1;
                    currentPositionLayer += 1;
					
                    // Each forward move, whatever its layer, asks Area to enable the next enemy
                    // firing position.
                    area.EnableNextEnemyFiringPosition();
                }

            }
        }
	}
	
	
    /// <summary>
    /// Waits 0 s, then tweens to the spot over 1 s with checkPosition as the iTween oncomplete on
    /// this GameObject. The camera slide is started at the same time as the move.
    /// </summary>
    IEnumerator moveToRightSpot(RaycastHit mouseHit)
    {
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", mouseHit.collider.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "checkPosition"));
		StartCoroutine(cameraPosition());
    }
 
	/// <summary>
	/// Same as moveToRightSpot, but it starts after 0.1 s.
	/// </summary>
	IEnumerator moveToLeftSpot( RaycastHit mouseHit){
		yield return new WaitForSeconds (0.1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", mouseHit.collider.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "checkPosition"));
		StartCoroutine(cameraPosition());
	}
 
	/// <summary>
	/// The forward run takes 1.5s here and 1s in runForwardFromRight.
	/// </summary>
	IEnumerator runForwardFromLeft(RaycastHit mouseHit){
		yield return new WaitForSeconds (0.258f);
        iTween.MoveTo(gameObject, iTween.Hash("position", mouseHit.collider.gameObject.transform.position, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "checkPosition"));
		StartCoroutine(cameraPosition());
	}
 
	/// <summary>
	/// Uses the same 0.258 s delay as the left run, then a 1 s tween; checkPosition runs on
	/// completion and cameraPosition is restarted.
	/// </summary>
	IEnumerator runForwardFromRight(RaycastHit mouseHit){
		yield return new WaitForSeconds (0.258f);
        iTween.MoveTo(gameObject, iTween.Hash("position", mouseHit.collider.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "checkPosition"));
		StartCoroutine(cameraPosition());
	}

    
    






////////////
	public void PlayerSittingStandingSwitching(bool readyToSwitch)
	{
		// true goes from third to first person and false from first back to third. The true branch
		// starts the switch only if a sit clip for either side is playing; otherwise only isStand
		// changes.
		if(readyToSwitch)
		{
			////////////
			// switch back to sitting from 1st person to 3rd person
			if(transform.GetChild(0).animation.IsPlaying("Right_sit_idle") || transform.GetChild(0).animation.IsPlaying("Right_Stand_sit"))
			{
				transform.GetChild(0).animation.CrossFade("Right_Sit_stand", 0.1f);
				PlayerIsReadyToSwitch(true);
			}
			else if(transform.GetChild(0).animation.IsPlaying("Left_Sit_Idle") || transform.GetChild(0).animation.IsPlaying("Left_Stand_Sit"))
			{
				transform.GetChild(0).animation.CrossFade("Left_Sit_Stand", 0.1f);
				PlayerIsReadyToSwitch(true);
			}
			////////////
			
			
			isStand = true;
		}
		
		else if(!readyToSwitch)
		{
			////////////
			// switch to 1st person from 3rd person
			if(currentRightLeftPosition)
			{
				// The false branch chooses the stand-to-sit clip from the side flag and always
				// starts the return to third person.
				transform.GetChild(0).animation.CrossFade("Right_Stand_sit", 0.1f);
				PlayerIsReadyToSwitch(false);
			}
			else if(!currentRightLeftPosition)
			{
				transform.GetChild(0).animation.CrossFade("Left_Stand_Sit", 0.1f);
				PlayerIsReadyToSwitch(false);
			}
			////////////
			
			isStand = false;
		}
	}









	// 3rd person to 1st peron switching - called when animation switching is playing - prepare system for FPS
	void PlayerIsReadyToSwitch(bool thirdToFirst)
	{
		// true starts thirdPersonToFirstPerson, after first aiming the mouse look when the centre
		// ray hits any collider.
		if (thirdToFirst)    // move from 3rd to 1st
		{
            // set camera look at aim
            if(Physics.Raycast(playerCameraRay, out playerCameraHit))
            {
                // The look target is 1000 units along the centre ray, not the hit point.
                smoothMouseLookComponent.LookAtTarget(playerCameraRay.origin + playerCameraRay.direction * 1000);
            }
            
            
            // go to 1st person view
            StartCoroutine(thirdPersonToFirstPerson());
		}

		else    // move from 1st to 3rd
		{ 
            StartCoroutine(firstPersonToThirdPerson());
		}
	}








	// 3rd person to 1st peron switching - call after animation switching is playing - switch camera
	
	
	IEnumerator thirdPersonToFirstPerson()
	{
		isHealthDemageEnable = true;
		
		
		// if no zoom is on
		if(!isZooming){
			// Both branches disable the follow script, tween PlayerCamera to 1.2 above the AK47
			// over 0.5 s, and wait that long before swapping cameras.
			playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().enabled = false;

			Vector3 targetPosition = new Vector3(AK47.transform.position.x,AK47.transform.position.y + 1.2f,AK47.transform.position.z);
			
			iTween.MoveTo(PlayerCamera.gameObject,iTween.Hash("position",targetPosition,"time",.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);


            // Only the non-zoom branch shows the weapon renderer and calls StartWeapon; the zoom
            // branch sets zoomHold on the weapon's input component instead.
            WeaponObj.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent.SetRendererActive(true);
			
			
			
			// enable first person camera
			WeaponObj.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent.StartWeapon();
			// Raises the first-person camera 2.5 above this object's local position.
			FpsCameraObj.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2.5f, transform.localPosition.z);
			WeaponCamera.enabled = true;
			MainCamera.farClipPlane = 200f;	
			PlayerCamera.enabled = false;
			// Hiding the first child hides the third-person model while in first person.
			transform.GetChild(0).gameObject.SetActive(false);
		}
		
		
		// when zoom is on
		else{
			playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().enabled = false;

			Vector3 targetPosition = new Vector3(AK47.transform.position.x,AK47.transform.position.y + 1.2f,AK47.transform.position.z);
			
			iTween.MoveTo(PlayerCamera.gameObject,iTween.Hash("position",targetPosition,"time",.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);

            FpsCameraObj.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2.5f, transform.localPosition.z);

            MainCamera.farClipPlane = 200f;	
			WeaponCamera.enabled = true;
			WeaponObj.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent.GetInputComponent().zoomHold = true;
			PlayerCamera.enabled = false;
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	
	
	
	
	
	// 1st person to 3rd peron switching - call after animation switching is playing - switch camera
	IEnumerator firstPersonToThirdPerson()
	{
		// Both branches restore far clip 1, enable PlayerCamera, restart cameraPosition, show the
		// model again, re-enable SmoothFollowCSharp and replay the stand-to-sit clip for the
		// current side.
		isHealthDemageEnable = false;
		
		Debug.Log("Is Zooming: "+isZooming);
		
		if(!isZooming)	// while not zooming
		{
			Debug.Log("enter when No ZOOm");
			
			// The first-person camera returns to this object's local position, removing the 2.5
			// raise.
			FpsCameraObj.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			WeaponCamera.enabled = false;
			MainCamera.farClipPlane = 1f;	
			PlayerCamera.enabled = true;
			
			isGoingToSit = true;
			// change camera angles if required
			StartCoroutine(cameraPosition());
			
			
			// In this branch the 0.05 s wait comes after the camera swap; in the zoom branch it
			// comes before it.
			yield return new WaitForSeconds(0.05f);
			
			transform.GetChild(0).gameObject.SetActive(true);
			playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().enabled = true;
			
			// Puts PlayerCamera back at a fixed local offset with no rotation, undoing the tween
			// toward the AK47 made on entering first person, and then resets the follow script.
			PlayerCamera.transform.localPosition = new Vector3(0, 0, -1.17f);
			PlayerCamera.transform.localEulerAngles = Vector3.zero;
			playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().Reset();

            if (currentRightLeftPosition)
            {
                transform.GetChild(0).animation.Play("Right_Stand_sit");
            }
            else
            {
                transform.GetChild(0).animation.Play("Left_Stand_Sit");
            }
		}
		
		
		else	// while zooming
		{
			Debug.Log("Was Zoom: "+fpsPlayer.wasZoomed);
			// zoomHold is set again only if FPSPlayer reports the weapon was zoomed; isZooming is
			// cleared after the wait.
			if(fpsPlayer.wasZoomed){
				WeaponObj.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent.GetInputComponent().zoomHold = true;
			}
			yield return new WaitForSeconds(0.05f);
			
			isZooming = false;
			
			FpsCameraObj.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			MainCamera.farClipPlane = 1f;	
			WeaponCamera.enabled = false;
			PlayerCamera.enabled = true;
			
			isGoingToSit = true;
			StartCoroutine(cameraPosition());

			transform.GetChild(0).gameObject.SetActive(true);
			playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().enabled = true;
			
			PlayerCamera.transform.localPosition = new Vector3(0, 0, -1.17f);
			PlayerCamera.transform.localEulerAngles = Vector3.zero;
            playerSmoothFollow.transform.GetComponent<SmoothFollowCSharp>().Reset();
			
			if(currentRightLeftPosition)
			{
				transform.GetChild(0).animation.Play("Right_Stand_sit");
			}
			else
			{
				transform.GetChild(0).animation.Play("Left_Stand_Sit");
			}
		}
	}










    /// <summary>
    /// Cross-fades to the named clip. For any name except Run, the model's local yaw is reset to 0.
    /// For Run, the model faces the last clicked spot and isForward is set, so checkPosition then
    /// applies the -180 yaw.
    /// </summary>
    public void afterAnimationCall(string callBack)
    {
        if (callBack != "Run")
        {
            transform.GetChild(0).animation.CrossFade(callBack, 0.3f);

            transform.GetChild(0).localEulerAngles = new Vector3(transform.GetChild(0).localEulerAngles.x, 0, transform.GetChild(0).localEulerAngles.z);
        }
        else
        {
            // hitPointGameobject is set only by an accepted click, so a Run callback before any
            // click has nothing to look at.
            transform.GetChild(0).LookAt(hitPointGameobject.transform);
            transform.GetChild(0).animation.CrossFade(callBack, 0.25f);
            isForward = true;
        }

        if (callBack == "Right_sit_idle" || callBack == "Left_Sit_Idle")
        {
            if (isRunning)
            {
                // Started by name, which allows it to be stopped with StopCoroutine using the same
                // string.
                StartCoroutine("running");
            }
        }
    }


    /// <summary>
    /// Runs as the iTween oncomplete of every move. playerNextPosition is public and never assigned
    /// in this class; only the values right and left change anything, and any other value leaves
    /// pose and height as they are.
    /// </summary>
    void checkPosition()
    {
		
        if (playerNextPosition == "right")
        {

            if (isForward)
            {

                // After a forward run the model's yaw becomes -180, set as a world angle on the
                // right side and a local angle on the left. After a sideways move the local yaw
                // becomes 0. Either way isForward is then cleared.
                transform.GetChild(0).eulerAngles = new Vector3(transform.GetChild(0).eulerAngles.x, -180, transform.GetChild(0).eulerAngles.z);
            }

            transform.GetChild(0).GetComponent<Animation>().animation.CrossFade("Right_cover", 0.3f);

            if (!isForward)
            {
                transform.GetChild(0).localEulerAngles = new Vector3(transform.GetChild(0).localEulerAngles.x, 0, transform.GetChild(0).localEulerAngles.z);
            }
            isForward = false;

            // Lowers the player by 0.6 on each right or left arrival.
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
        }

        if (playerNextPosition == "left")
        {
            if (isForward)
            {

                transform.GetChild(0).localEulerAngles = new Vector3(transform.GetChild(0).localEulerAngles.x, -180, transform.GetChild(0).localEulerAngles.z);
            }


            transform.GetChild(0).GetComponent<Animation>().animation.CrossFade("Left_cover", 0.1f);

            if (!isForward)
            {
                transform.GetChild(0).localEulerAngles = new Vector3(transform.GetChild(0).localEulerAngles.x, 0, transform.GetChild(0).localEulerAngles.z);
            }
            isForward = false;

            transform.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
        }
    }




IEnumerator running() // clears the running state 0.1 second after the player reaches cover
	{
		yield return new WaitForSeconds(0.1f);
		
		isRunning = false;
	}
	
	
	
	



}
