/*
 * Drives the player's cover moves in a started mission: the constructor loads the gameplay scene,
 * taps Begin and keeps the MovementDecision and the model's Animation for the checks. Tapping a
 * side spot plays Sit_Stand_L_R and moves the player sideways into cover. Tapping a forward spot
 * runs ahead, advances GameConstants.currentLayer and changes the types of that layer's move
 * spots. The stand-sit button switches between the first-person weapon camera with damage on and
 * the third-person view.
 */
using UnityEngine;
using Xunit;

public class MovementDecisionTests
{
	readonly MovementDecision movement;
	readonly Animation model;

	public MovementDecisionTests ()
	{
		TestKit.Fresh();
		TestKit.Load("GamePlay");
		TestKit.Tap("BeginButton");
		movement = TestKit.Find("newPlayer").GetComponent<MovementDecision>();
		model = TestKit.Find("PlayerModel").GetComponent<Animation>();
	}

	/// <summary>
	/// Reads the cube type a move spot currently has.
	/// </summary>
	static checkTrigger.CubeType Type (string spot) => TestKit.Find(spot).GetComponent<checkTrigger>().cubetype;

	[Fact]
	public void TappedSpotsTakeThePlayerIntoCoverAndForwardOnesAdvanceTheLayer ()
	{
		GameConstants.IS_TUTORIAL_ENABLED = true;
		// Tutorial tag 15 is set so that the first side move advances it to 16.
		GameConstants.TUTORIAL_TAG = 15;
		TestKit.Tap("MoveSpot_L0_Right");
		Assert.True(model.IsPlaying("Sit_Stand_L_R"));
		Assert.Equal(16, GameConstants.TUTORIAL_TAG);
		// After 1.5 seconds the side move has brought x to 2 and the player is in Right_cover.
		Host.Run(1.5f);
		Assert.Equal(2, movement.transform.position.x, 2);
		Assert.Equal("right", movement.playerNextPosition);
		Assert.True(model.IsPlaying("Right_cover"));

		TestKit.Tap("MoveSpot_L1_ForwardLeft");
		Assert.True(model.IsPlaying("Right_forward_run"));
		// Two seconds after the forward run, z is 6, the player is in left cover and the layer is
		// 1. Layer 1's forward spots now act as left and right, layer 2's stays forward, and the
		// area's firing spots start with Layer1_0.
		Host.Run(2);
		Assert.Equal(6, movement.transform.position.z, 2);
		Assert.Equal("left", movement.playerNextPosition);
		Assert.True(model.IsPlaying("Left_cover"));
		Assert.Equal(1, GameConstants.currentLayer);
		Assert.Equal(checkTrigger.CubeType.left, Type("MoveSpot_L1_ForwardLeft"));
		Assert.Equal(checkTrigger.CubeType.right, Type("MoveSpot_L1_ForwardRight"));
		Assert.Equal(checkTrigger.CubeType.forwardRight, Type("MoveSpot_L2_ForwardRight"));
		Assert.Equal("Layer1_0", movement.area.enemyFiringSpots[0].name);

		TestKit.Tap("MoveSpot_L1_ForwardRight");
		Assert.True(model.IsPlaying("Sit_Stand_L_R"));
		Host.Run(1.5f);
		TestKit.Tap("MoveSpot_L2_ForwardRight");
		Host.Run(2);
		// The second forward run reaches z 12 and layer 2, and changes L2_ForwardLeft to left.
		Assert.Equal(12, movement.transform.position.z, 2);
		Assert.Equal(2, GameConstants.currentLayer);
		Assert.Equal(checkTrigger.CubeType.left, Type("MoveSpot_L2_ForwardLeft"));
	}

	[Fact]
	public void StandingUpGoesFirstPersonAndSittingBackThirdPerson ()
	{
		// Sending afterAnimationCall with Left_Sit_Idle puts the player in the left sitting pose
		// before the stand-up tap.
		movement.SendMessage("afterAnimationCall", "Left_Sit_Idle");
		TestKit.Tap("StandSitButton");
		Host.Run(1);
		Assert.True(model.IsPlaying("Left_Sit_Stand"));
		Assert.True(movement.WeaponCamera.enabled && movement.isHealthDemageEnable);
		Assert.False(movement.PlayerCamera.enabled || model.gameObject.activeSelf);
		Assert.True(TestKit.Find("FPSWeapon").GetComponent<MeshRenderer>().enabled);

		TestKit.Tap("StandSitButton");
		Host.Run(1);
		Assert.True(model.IsPlaying("Left_Stand_Sit"));
		Assert.False(movement.WeaponCamera.enabled || movement.isHealthDemageEnable);
		Assert.True(movement.PlayerCamera.enabled && model.gameObject.activeSelf);
	}
}
