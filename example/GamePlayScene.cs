/*
 * Builds the mission scene in code for the host: timers and helpers, HUD buttons and texts, the
 * pause, game-over, begin and objective dialogs, both camera rigs, the player with its weapons and
 * move spots, and an inactive level whose area holds two soldiers. Creation order is kept on
 * purpose: dialogs before the player, spot groups before the Area component, and Layer0 before
 * Layer1 so the GetChild indices line up. Components are linked by assigning fields here, and the
 * rate-us dialog is built last as an inactive object and registered with the host as a prefab.
 */
using UnityEngine;

/// <summary>
/// The mission scene: HUD, dialogs, cameras, the player in cover with its move spots, and one level with
/// an area of two soldiers (one near enough to be alerted at once). Also registers the rate-us prefab.
/// Screen = world.xy * 100 + (400, 240): spots sit low in the middle, HUD buttons at the sides, dialog
/// buttons above, so no button covers a spot.
/// </summary>
public static class GamePlayScene
{
	/// <summary>
	/// Clip names added to the player model's Animation; each is a blank clip carrying only its
	/// name.
	/// </summary>
	static readonly string[] PlayerClips = {
		"Sit_Stand_L_R", "Sit_Stand_R_L", "Left_Forward_run", "Right_forward_run", "Run",
		"Right_sit_idle", "Right_Stand_sit", "Right_Sit_stand", "Right_cover",
		"Left_Sit_Idle", "Left_Stand_Sit", "Left_Sit_Stand", "Left_cover"
	};

	public static void Build ()
	{
		SceneKit.Tagged("Timer", "Timer", null).AddComponent<Timer>();
		SceneKit.Tagged("UnscaledTimer", "UnscaledTimer", null).AddComponent<UnscaledTimer>();
		SceneKit.Obj("buttonsoundobject", null).AddComponent<AudioSource>();
		SceneKit.Obj("XMLParser", null).AddComponent<XMLParser>();
		GameObject objectives = SceneKit.Obj("Objectives", null);
		// The bound is inclusive, so TOTAL_KILLZONE_MISSIONS + 1 inactive children are made,
		// numbered from MissionLevel0. They exist before Objectives is added to their parent.
		for (int i = 0; i <= GameConstants.TOTAL_KILLZONE_MISSIONS; i++) {
			SceneKit.Obj("MissionLevel" + i, objectives).SetActive(false);
		}
		objectives.AddComponent<Objectives>();
		GameObject logo = SceneKit.Obj("MultiresolutionLogo", null);
		logo.AddComponent<GUITexture>().pixelInset = new Rect(10, 10, 64, 64);
		logo.AddComponent<MultiresolutionObject>();

		// HUD controls; pausing hides every child of Controllers.
		GameObject controllers = SceneKit.Tagged("Controllers", "Controllers", null, 0, 0, -5);
		// Positions follow the mapping in the class summary: PauseButton at (3.5, 2.0) lands at
		// (750, 440) and StandSitButton at (-3.3, -1.9) at (70, 50). Controllers is at 0 in x and
		// y, so local and world x, y agree.
		DialogButton pauseButton = SceneKit.Button("PauseButton", controllers, 3.5f, 2.0f);
		DialogButton fireButton = SceneKit.Button("FireButton", controllers, 3.3f, -1.9f);
		DialogButton zoomButton = SceneKit.Button("ZoomButton", controllers, 3.3f, -1.2f);
		DialogButton weaponSwitchButton = SceneKit.Button("WeaponSwitchButton", controllers, 3.3f, -0.5f);
		DialogButton standSitButton = SceneKit.Button("StandSitButton", controllers, -3.3f, -1.9f);
		DialogButton moveLeftButton = SceneKit.Button("MoveLeftButton", controllers, -3.3f, -1.2f);
		DialogButton moveRightButton = SceneKit.Button("MoveRightButton", controllers, -3.3f, -0.5f);

		GameObject hud = SceneKit.Obj("Hud", null, 0, 0, -5);
		TextMesh objectiveText = SceneKit.Text("ObjectiveText", hud, -1.5f, 2.2f);
		TextMesh gameTimeText = SceneKit.Text("GameTimeText", hud, 1.5f, 2.2f);
		GameObject healthBar = SceneKit.Tagged("UserHealthBar", "UserHealthBar", hud, -3.0f, 2.2f);
		SceneKit.SpriteOn(SceneKit.Obj("Health", healthBar));
		SceneKit.Text("HeadshotText", hud, 0, 1.8f, "HEADSHOT");
		GameObject hints = SceneKit.Obj("TutorialHints", hud);
		// The six hints share the position (0, 1.4) and all start inactive. Their names run from 0
		// to 5 while their texts count from 1 to 6, and GamePlay receives the array in this order.
		GameObject[] tutorialButtons = new GameObject[6];
		for (int i = 0; i < tutorialButtons.Length; i++) {
			tutorialButtons[i] = SceneKit.Text("TutorialHint" + i, hints, 0, 1.4f, "Tutorial hint " + (i + 1)).gameObject;
			tutorialButtons[i].SetActive(false);
		}

		// Dialogs, created before the player so their Start runs before PlayerGUI hides them.
		GameObject pause = SceneKit.Obj("PauseDialog", null, 0, 0, -8);
		SceneKit.SpriteOn(SceneKit.Obj("Bg", pause));
		PauseDialog pauseDialog = pause.AddComponent<PauseDialog>();
		// ResumeButton at (0, 1.4) maps to (400, 380), well above the move spots, which sit
		// between y 120 and 160 on screen.
		pauseDialog.ResumeButton = SceneKit.Button("ResumeButton", pause, 0, 1.4f);
		pauseDialog.HomeButton = SceneKit.Button("HomeButton", pause, -1.0f, 0.6f);
		pauseDialog.RestartButton = SceneKit.Button("RestartButton", pause, 1.0f, 0.6f);

		GameObject gameOver = SceneKit.Obj("GameOverDialog", null, 0, 0, -8);
		gameOver.AddComponent<AudioSource>();
		GameOverDialog gameOverDialog = gameOver.AddComponent<GameOverDialog>();
		// The success and failed backgrounds and the time-up text all start inactive and are held
		// in the dialog's fields.
		gameOverDialog.SuccessBg = SceneKit.Obj("SuccessBg", gameOver);
		SceneKit.SpriteOn(gameOverDialog.SuccessBg);
		gameOverDialog.SuccessBg.SetActive(false);
		gameOverDialog.FailedBg = SceneKit.Obj("FailedBg", gameOver);
		SceneKit.SpriteOn(gameOverDialog.FailedBg);
		gameOverDialog.FailedBg.SetActive(false);
		gameOverDialog.timeupObject = SceneKit.Text("TimeUpText", gameOver, 0, 2.0f, "TIME UP").gameObject;
		gameOverDialog.timeupObject.SetActive(false);
		// The three cash texts and the total sit at x 1.0, stacked 0.3 apart from y 1.8 down to
		// 0.9, and each starts at "0".
		gameOverDialog.objectiveCashText = SceneKit.Text("ObjectiveCashText", gameOver, 1.0f, 1.8f, "0");
		gameOverDialog.headshotCashText = SceneKit.Text("HeadshotCashText", gameOver, 1.0f, 1.5f, "0");
		gameOverDialog.otherBonusCashText = SceneKit.Text("OtherBonusCashText", gameOver, 1.0f, 1.2f, "0");
		gameOverDialog.objectiveTotalMissionCashText = SceneKit.Text("TotalCashText", gameOver, 1.0f, 0.9f, "0");
		gameOverDialog.HomeButton = SceneKit.Button("HomeButton", gameOver, -1.5f, 0.5f);
		gameOverDialog.RestartButton = SceneKit.Button("RestartButton", gameOver, 0, 0.5f);
		gameOverDialog.NextButton = SceneKit.Button("NextButton", gameOver, 1.5f, 0.5f);

		GameObject begin = SceneKit.Obj("BeginScreen", null, 0, 0, -8);
		SceneKit.SpriteOn(SceneKit.Obj("Bg", begin));
		BeginScreen beginScreen = begin.AddComponent<BeginScreen>();
		beginScreen.BeginButton = SceneKit.Button("BeginButton", begin, 0, 0.8f);

		GameObject objective = SceneKit.Obj("ObjectiveDialog", null, 0, 0, -8);
		// CrossButton is 0.3 square, smaller than the default 0.8 by 0.4, and is not stored in any
		// field here.
		SceneKit.Button("CrossButton", objective, 2.5f, 1.9f, 0.3f, 0.3f);
		SceneKit.Text("text_objective", objective, 0, 1.9f);
		objective.AddComponent<ObjectiveDialog>();

		// Cameras: the first-person rig with the main and weapon cameras and the weapon, and the
		// third-person follow rig with the player camera.
		GameObject fpsCamera = SceneKit.Tagged("FPSCamera", "FPSCamera", null, 0, 1.7f, 0);
		fpsCamera.AddComponent<SmoothMouseLook>();
		Camera mainCamera = SceneKit.Tagged("MainCamera", "MainCamera", fpsCamera).AddComponent<Camera>();
		Camera weaponCamera = SceneKit.Obj("WeaponCamera", fpsCamera).AddComponent<Camera>();
		GameObject weapons = SceneKit.Obj("Weapons", fpsCamera, 0.3f, -0.3f, 0.5f);
		GameObject fpsWeapon = SceneKit.Obj("FPSWeapon", weapons);
		// The first-person weapon's renderer starts disabled. Its WeaponBehavior is the one
		// PlayerWeapons receives as the current weapon.
		fpsWeapon.AddComponent<MeshRenderer>().enabled = false;
		WeaponBehavior weaponBehavior = fpsWeapon.AddComponent<WeaponBehavior>();
		fpsWeapon.AddComponent<InputControl>();
		weapons.AddComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent = weaponBehavior;

		// newPlayer starts at (-2.0, -0.8), above MoveSpot_L0_Left at (-2.0, -1.2). The follow rig
		// starts at the same x and follows newPlayer with an offset of (0, 1.5, -3.0).
		GameObject newPlayer = SceneKit.Tagged("newPlayer", "newPlayer", null, -2.0f, -0.8f, 0);
		GameObject follow = SceneKit.Obj("PlayerFollow", null, -2.0f, 0.7f, -3.0f);
		SmoothFollowCSharp smoothFollow = follow.AddComponent<SmoothFollowCSharp>();
		smoothFollow.target = newPlayer.transform;
		smoothFollow.offset = new Vector3(0, 1.5f, -3.0f);
		Camera playerCamera = SceneKit.Obj("PlayerCamera", follow, 0, 0, -1.17f).AddComponent<Camera>();

		// The player: GamePlay, PlayerGUI and FPSPlayer on "Player".
		GameObject player = SceneKit.Tagged("Player", "Player", null);
		// GamePlay gets the same six hint objects that were built under Hud.
		player.AddComponent<GamePlay>().TutorialButtons = tutorialButtons;
		PlayerGUI playerGUI = player.AddComponent<PlayerGUI>();
		playerGUI.ObjectiveMessageText = objectiveText;
		playerGUI.GamePlayTimeText = gameTimeText;
		playerGUI.pauseDialog = pauseDialog;
		playerGUI.gameoverDialog = gameOverDialog;
		playerGUI.pauseButton = pauseButton;
		playerGUI.beginScreen = beginScreen;
		playerGUI.MoveRightButton = moveRightButton.transform;
		playerGUI.MoveLeftButton = moveLeftButton.transform;
		playerGUI.FireButton = fireButton.gameObject;
		playerGUI.ZoomButton = zoomButton.gameObject;
		playerGUI.WeaponSwitchButton = weaponSwitchButton.gameObject;
		playerGUI.StandSitButton = standSitButton.gameObject;
		// FPSPlayer is added after PlayerGUI on the same object and is handed to MovementDecision
		// below.
		FPSPlayer fpsPlayer = player.AddComponent<FPSPlayer>();

		// The player in cover: child 0 the model holding the third-person weapons.
		newPlayer.AddComponent<BoxCollider>().size = new Vector3(0.6f, 2.0f, 0.6f);
		GameObject model = SceneKit.Obj("PlayerModel", newPlayer);
		SceneKit.Animated(model, PlayerClips);
		// The three third-person weapons share one offset under the model and start inactive.
		// Index 0 is AK47, which is why movement.AK47 is allWeapon[0].
		GameObject[] allWeapon = new GameObject[3];
		string[] weaponNames = { "AK47", "SniperRifle", "Shotgun" };
		for (int i = 0; i < allWeapon.Length; i++) {
			allWeapon[i] = SceneKit.Obj(weaponNames[i], model, 0.3f, 0.5f, 0.3f);
			allWeapon[i].AddComponent<MeshRenderer>();
			allWeapon[i].SetActive(false);
		}

		// Move spots per layer: the player starts on MovePoint[0]; forward spots lead on.
		GameObject moveSpots = SceneKit.Obj("MoveSpots", null);
		// Two spots per layer, with depth following the layer: layer 0 at z 0, layer 1 at z 6,
		// layer 2 at z 12. Indices 0 to 5 keep this order, so MovePoint[0] is MoveSpot_L0_Left.
		// The spots span x -3.0 to 2.0, i.e. screen x 100 to 600.
		Transform[] movePoints = {
			MoveSpot("MoveSpot_L0_Left", moveSpots, newPlayer, -2.0f, -1.2f, 0, 0, checkTrigger.CubeType.left),
			MoveSpot("MoveSpot_L0_Right", moveSpots, newPlayer, 2.0f, -1.2f, 0, 0, checkTrigger.CubeType.right),
			MoveSpot("MoveSpot_L1_ForwardLeft", moveSpots, newPlayer, -1.0f, -1.0f, 6, 1, checkTrigger.CubeType.forwardLeft),
			MoveSpot("MoveSpot_L1_ForwardRight", moveSpots, newPlayer, 1.0f, -1.0f, 6, 1, checkTrigger.CubeType.forwardRight),
			MoveSpot("MoveSpot_L2_ForwardLeft", moveSpots, newPlayer, -3.0f, -0.8f, 12, 2, checkTrigger.CubeType.forwardLeft),
			MoveSpot("MoveSpot_L2_ForwardRight", moveSpots, newPlayer, 0, -0.8f, 12, 2, checkTrigger.CubeType.forwardRight)
		};

		// The level, inactive until the begin screen starts it.
		GameObject game = SceneKit.Obj("Game", null);
		game.AddComponent<GameLevelManager>();
		GameObject level = SceneKit.Obj("Level1", game);
		// Everything under Level1, including the Area and both soldiers, stays inactive until the
		// level object is enabled.
		level.SetActive(false);
		GameObject areaObject = SceneKit.Tagged("Area", "Area", level);
		// The spots come before the area: their Start frees them, so it must run before the area's Start
		// sets the soldiers walking to spots they occupy.
		GameObject[] walking = Spots("WalkingSpots", areaObject, 10, 0, 50, -10, 0, 55, 0, 0, 65);
		// Each triple is one spot: WalkingSpots gets three (WalkingSpots_0 to WalkingSpots_2),
		// HidingSpots two and RunoutSpots one.
		GameObject[] hiding = Spots("HidingSpots", areaObject, -4, 0, 22, 4, 0, 24);
		GameObject[] runout = Spots("RunoutSpots", areaObject, 0, 0, 45);
		GameObject firing = SceneKit.Obj("FiringSpots", areaObject);
		// Layer0 (z 18) is created before Layer1 (z 14), so GetChild(0) and GetChild(1) below pick
		// them in that order.
		Spots("Layer0", firing, -3, 0, 18, 3, 0, 18);
		Spots("Layer1", firing, -2, 0, 14, 2, 0, 14);
		Area area = areaObject.AddComponent<Area>();
		area.enemyWalkingSpots = walking;
		area.enemyHidingSpots = hiding;
		area.enemyRunoutSpots = runout;
		area.enemyFiringSpotLayers = new[] { firing.transform.GetChild(0), firing.transform.GetChild(1) };
		// With alertDistance 30, Soldier1 at (0, 0, 20) is about 20 from newPlayer's start, while
		// Soldier2 at (10, 0, 60) is about 61. That puts one inside that distance and one outside.
		// All their parents sit at the origin, so these are world positions.
		Soldier("Soldier1", areaObject, 0, 0, 20);
		Soldier("Soldier2", areaObject, 10, 0, 60);

		// MovementDecision is added last on newPlayer, once every object it references exists.
		MovementDecision movement = newPlayer.AddComponent<MovementDecision>();
		movement.WeaponCamera = weaponCamera;
		movement.MainCamera = mainCamera;
		movement.PlayerCamera = playerCamera;
		movement.FpsCameraObj = fpsCamera;
		movement.WeaponObj = weapons;
		movement.playerSmoothFollow = follow;
		movement.fpsPlayer = fpsPlayer;
		movement.allWeapon = allWeapon;
		movement.AK47 = allWeapon[0];
		movement.MovePoint = movePoints;
		movement.area = area;

		// Registered under a resource-style path; the dialog object itself stays in the scene,
		// inactive.
		Host.RegisterPrefab("Prefabs/RateUsDialogPrefab", RateUsDialogPrefab());
	}

	/// <summary>
	/// Each move spot is a trigger capsule of radius 0.5 and height 1, tagged "movespot". Its
	/// checkTrigger is given the spot's kind, its layer number and the player object.
	/// </summary>
	static Transform MoveSpot (string name, GameObject parent, GameObject player, float x, float y, float z, int layer, checkTrigger.CubeType type)
	{
		GameObject spot = SceneKit.Tagged(name, "movespot", parent, x, y, z);
		spot.AddComponent<MeshRenderer>();
		CapsuleCollider capsule = spot.AddComponent<CapsuleCollider>();
		capsule.isTrigger = true;
		capsule.radius = 0.5f;
		capsule.height = 1.0f;
		checkTrigger trigger = spot.AddComponent<checkTrigger>();
		trigger.cubetype = type;
		trigger.player = player;
		trigger.positionLayerNo = layer;
		return spot.transform;
	}

	/// <summary>
	/// A group object whose children are Spots, one per (x, y, z) triple.
	/// </summary>
	static GameObject[] Spots (string name, GameObject parent, params float[] xyz)
	{
		GameObject group = SceneKit.Obj(name, parent);
		// Steps three at a time, so xyz.Length must be a multiple of three or an index runs past
		// the end. i / 3 gives the suffixes 0, 1, 2.
		for (int i = 0; i < xyz.Length; i += 3) {
			SceneKit.Obj(name + "_" + (i / 3), group, xyz[i], xyz[i + 1], xyz[i + 2]).AddComponent<Spot>();
		}
		// Children returns the spots in creation order, matching the order of the triples.
		return SceneKit.Children(group);
	}

	/// <summary>
	/// Builds a soldier with named clips, a nav agent, a health bar 2.2 above it, Head and Body
	/// rigidbodies at 1.7 and 1.0, a hidden muzzle flash, a state preset and the EnemySoldier
	/// settings.
	/// </summary>
	static void Soldier (string name, GameObject parent, float x, float y, float z)
	{
		GameObject soldier = SceneKit.Obj(name, parent, x, y, z);
		SceneKit.Animated(soldier, "Walk", "Idle1", "Idle2", "Death", "Run", "Shoot", "Shoot2", "Alert");
		soldier.AddComponent<NavMeshAgent>();
		GameObject healthBar = SceneKit.Obj("HealthBar", soldier, 0, 2.2f, 0);
		SceneKit.SpriteOn(SceneKit.Obj("Health", healthBar));
		SceneKit.Obj("Head", soldier, 0, 1.7f, 0).AddComponent<Rigidbody>();
		SceneKit.Obj("Body", soldier, 0, 1.0f, 0).AddComponent<Rigidbody>();
		GameObject muzzleFlash = SceneKit.Obj("MuzzleFlash", soldier, 0.3f, 1.3f, 0.5f);
		SceneKit.SpriteOn(muzzleFlash);
		muzzleFlash.SetActive(false);
		soldier.AddComponent<EnemyFireManager>().muzzleFlash = muzzleFlash;
		StatePreset preset = soldier.AddComponent<StatePreset>();
		// states and stateTimes are parallel arrays of equal length; each of the three states gets
		// 6.
		preset.states = new[] { EnemySoldier.EnemyState.RunAndHide, EnemySoldier.EnemyState.RunAndFire, EnemySoldier.EnemyState.RunOut };
		preset.stateTimes = new[] { 6f, 6f, 6f };

		EnemySoldier enemy = soldier.AddComponent<EnemySoldier>();
		enemy.Health = 2;
		// Clip makes a new AnimationClip on every call, so these fields hold clips that share only
		// their names with the ones added to the Animation above.
		enemy.walkAnimation = SceneKit.Clip("Walk");
		enemy.idleAnimations = new[] { SceneKit.Clip("Idle1"), SceneKit.Clip("Idle2") };
		enemy.deathAnimation = SceneKit.Clip("Death");
		enemy.runAnimation = SceneKit.Clip("Run");
		enemy.shootAnimation = SceneKit.Clip("Shoot");
		enemy.shootAnimation2 = SceneKit.Clip("Shoot2");
		enemy.alertAnimations = new[] { SceneKit.Clip("Alert") };
		enemy.alertActionTimeDelay = 2;
		enemy.alertDistance = 30;
		enemy.hideTime = 3;
		enemy.walkSpeed = 1.5f;
		enemy.runSpeed = 5;
		enemy.walkAnimationSpeed = 1;
		enemy.runAnimationSpeed = 1.5f;
		enemy.HealthBar = healthBar.transform;
	}

	/// <summary>
	/// The inactive rate-us dialog that PlayerGUI instantiates; its buttons grow in when it shows.
	/// </summary>
	static GameObject RateUsDialogPrefab ()
	{
		// z -9 is one unit past the -8 used by the other dialogs.
		GameObject dialog = SceneKit.Obj("RateUsDialog", null, 0, 0, -9);
		RateUsDialog rateUs = dialog.AddComponent<RateUsDialog>();
		rateUs.RateUsButton = SceneKit.Button("RateNowButton", dialog, 0, 1.4f);
		rateUs.RateLaterButton = SceneKit.Button("RateLaterButton", dialog, 0, 0.8f);
		rateUs.CancelBUtton = SceneKit.Button("CancelButton", dialog, 1.8f, 1.9f, 0.3f, 0.3f);
		rateUs.Background = SceneKit.Obj("Bg", dialog);
		SceneKit.SpriteOn(rateUs.Background);
		// Deactivated last, after every field is set.
		dialog.SetActive(false);
		return dialog;
	}
}
