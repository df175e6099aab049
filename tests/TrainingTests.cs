/*
 * Drives the training level: the tutorial messages, the room and material colours, the virtual
 * buildings, the training spheres and the attack capsules. ToThermalBlastStep plays the tutorial
 * through the thermal blast step, after which three attack capsules appear. Message reads the
 * typewriter's current text, so each step is checked by how the new message starts.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// TrainingFacility: the tutorial, the room's colours, virtual buildings, training spheres and
/// attack capsules.
/// </summary>
public class TrainingTests
{
	/// <summary>The tutorial played up to the thermal blast step, where the enemies come.</summary>
	static readonly string[] ToThermalBlastStep = {
		"wait 11.5", "hold UpArrow+DownArrow+LeftArrow+RightArrow 0.1", "hold A+D 0.1", "hold Q+Z 0.1", "wait 20.5",
		"hold Space 0.1", "press Alpha2", "hold Space 0.1",
	};

	static string Message()
	{
		return Scene.Game.typeWriterEffectClass.mText;
	}

	[Fact]
	public void TutorialWelcomesThenTakesTheStepsInOrder()
	{
		// The welcome is not yet being typed at 0.5 seconds, but is by 2.5 seconds.
		Scene scene = new Scene("TrainingFacility").Run("wait 0.5");
		Assert.Null(Message());
		scene.Run("wait 2");
		Assert.StartsWith("Welcome to the X19 training facility", Message());
		Assert.StartsWith("Welcome to", scene.Text("ShipStatus"));
		string[] steps = { "Let's begin", "You can Rotate", "You can also adjust", "Next we will go over your Arsenal",
			"The First weapon", "The Second tool", null, "The Third Tool" };
		for (int i = 0; i < ToThermalBlastStep.Length; i++)
		{
			// No capsule exists before the last step is done.
			Assert.Equal(0, scene.Count("trainingAttackCapsule"));
			scene.Run(ToThermalBlastStep[i]);
			if (steps[i] != null)
				Assert.StartsWith(steps[i], Message());
		}
		Assert.Equal(3, scene.Count("trainingAttackCapsule"));
		scene.Run("press Alpha3", "hold Space 0.1");
		Assert.StartsWith("The final Tool", Message());
		scene.Run("press Alpha4", "hold Space 0.1");
		Assert.StartsWith("Now that you have been exposed", Message());
		// The closing message stays for 19.5 seconds and is gone one second later.
		scene.Run("wait 19.5");
		Assert.StartsWith("Now that you have been exposed", Message());
		scene.Run("wait 1");
		Assert.Equal("\n\n    ", Message());
	}

	static readonly Color[] Palette = { Color.blue, Color.cyan, Color.green, Color.magenta };

	[Fact]
	public void RoomColourChangesEveryMinuteAndMaterialsGetRandomColours()
	{
		// Every ball material and every saved initial building colour comes from the palette, and
		// the room colour is never white.
		Scene scene = new Scene("TrainingFacility").Run("wait 1.1");
		GameController game = Scene.Game;
		foreach (Material ball in game.ballMaterials)
			Assert.Contains(ball.color, Palette);
		foreach (Color initial in game.initialMatColors)
			Assert.Contains(initial, Palette);
		Color room = game.trainingRoomColor;
		Assert.NotEqual(Color.white, room);
		Material wall = scene.Object("Wall1").renderer.material;
		scene.Run("wait 10");
		Color dimmed = game.initialMatColors[1];
		// Ten seconds later building material 1 has dimmed to 0.6 of its initial colour: an
		// initial blue of 1 becomes 0.6, within 0.01.
		Assert.InRange(game.VirtualBuildingMaterials[1].color.b - dimmed.b * 0.6f, -0.01f, 0.01f);
		Assert.InRange(game.VirtualBuildingMaterials[1].color.g - dimmed.g * 0.6f, -0.01f, 0.01f);
		Assert.InRange(wall.color.r - room.r, -0.1f, 0.1f);
		Assert.InRange(wall.color.g - room.g, -0.1f, 0.1f);
		// The room colour holds until about 59 seconds and has changed by about 61, so it changes
		// once a minute.
		scene.Run("wait 48");
		Assert.Equal(room, game.trainingRoomColor);
		scene.Run("wait 2");
		Assert.NotEqual(room, game.trainingRoomColor);
	}

	[Fact]
	public void VirtualBuildingsExplodeAfterThreeHitsAndComeBack()
	{
		// No virtual building exists at 4.9 seconds; two are standing by 6.2, when one second of
		// fire destroys one.
		Scene scene = new Scene("TrainingFacility").Run("wait 4.9");
		Assert.Equal(0, scene.Count("Virtualbuilding"));
		scene.Run("wait 1.3", "hold Space 1");
		// The destroyed building still counts while its parts fly loose with rigid bodies and 2 to
		// 7 training spheres spawn.
		Assert.Equal(2, scene.Count("Virtualbuilding"));
		GameObject part = scene.Object("Part1");
		Assert.Null(part.transform.parent);
		Assert.NotNull(part.rigidbody);
		Assert.InRange(scene.Count("TrainingSphere(Clone)"), 2, 7);
		Assert.Equal(1, scene.Count("VirtualExplosion(Clone)"));
		scene.Run("wait 6.5");
		Assert.Equal(2, scene.Count("Virtualbuilding"));
		// About seven seconds after the blast the parts and the destroyed building are removed,
		// and some five seconds later a new building has taken its place.
		scene.Run("wait 0.5");
		Assert.True(part == null);
		Assert.Equal(1, scene.Count("Virtualbuilding"));
		scene.Run("wait 5.1");
		Assert.Equal(2, scene.Count("Virtualbuilding"));
	}

	[Fact]
	public void SomethingTouchingABuildingPointHoldsItsBuildingBack()
	{
		Scene scene = new Scene("TrainingFacility");
		// The crate's collider sits on a building point before the first frame, so only one
		// building appears; once it is destroyed the second appears within 5.5 seconds.
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<BoxCollider>();
		crate.transform.position = new Vector3(0, 0, 8);
		scene.Run("wait 6");
		Assert.Equal(1, scene.Count("Virtualbuilding"));
		UnityEngine.Object.Destroy(crate);
		scene.Run("wait 5.5");
		Assert.Equal(2, scene.Count("Virtualbuilding"));
	}

	[Fact]
	public void TrainingSpheresFadeBetweenBallColoursAndCanBeAbducted()
	{
		Scene scene = new Scene("TrainingFacility").Run("wait 6.2", "hold Space 1");
		int spheres = scene.Count("TrainingSphere(Clone)");
		// Each sphere has its own copy of a material, never one of the shared ball materials.
		Material ball = scene.Object("TrainingSphere(Clone)").renderer.material;
		Assert.DoesNotContain(ball, Scene.Game.ballMaterials);
		scene.Run("wait 3");
		Assert.Contains("changing color", scene.Output.ToString());
		foreach (Material shared in Scene.Game.ballMaterials)
			Assert.Contains(shared.color, Palette);
		// Flying forward 2.2 seconds and beaming for one second abducts every sphere, one particle
		// each.
		scene.Run("hold UpArrow 2.2", "press Alpha2", "hold Space 1");
		Assert.Equal(0, scene.Count("TrainingSphere(Clone)"));
		Assert.Equal(spheres, scene.Count("AbductionParticle(Clone)"));
		Assert.True(Scene.Sound.AudioSource_AbductionComplete.isPlaying);
	}

	[Fact]
	public void AttackCapsulesChaseTheShipDieAfterThreeHitsAndAreRefilledEachInterval()
	{
		Scene scene = new Scene("TrainingFacility").Run(ToThermalBlastStep);
		Assert.Equal(3, scene.Count("trainingAttackCapsule"));
		GameObject capsule = scene.Object("trainingAttackCapsule");
		float distance = Vector3.Distance(capsule.transform.position, Scene.Game.currentPlayerShip.transform.position);
		scene.Run("wait 1");
		// In one second a capsule closes at least 0.9 units on the ship.
		Assert.True(Vector3.Distance(capsule.transform.position, Scene.Game.currentPlayerShip.transform.position) < distance - 0.9f);
		for (int round = 0; round < 2; round++)
		{
			// Two hits leave all three capsules; the third hit removes one, and the next interval
			// refills the set to three, which the second round checks again.
			scene.Run("send trainingAttackCapsule ApplyDamage 1", "send trainingAttackCapsule ApplyDamage 1", "wait 0.1");
			Assert.Equal(3, scene.Count("trainingAttackCapsule"));
			scene.Run("send trainingAttackCapsule ApplyDamage 1", "wait 0.1");
			Assert.Equal(2, scene.Count("trainingAttackCapsule"));
			scene.Run("wait 15");
			Assert.Equal(3, scene.Count("trainingAttackCapsule"));
		}
	}
}
