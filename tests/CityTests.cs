/*
 * Drives the metropolis level through Scene commands and checks the results on GameController,
 * PlayerPrefs and the named UI labels and objects. The commands run the engine: "wait" for
 * seconds, "hold" and "press" for keys, "send" to call a method on a named object, plus "type" and
 * "click". Every new Scene resets the engine, so the static Scene.Game, Scene.Sound and
 * Scene.Player always refer to the most recently built scene. ShortGame and AgainstTable shorten
 * the five-minute clock so the end of the game and the score table come within a few seconds.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// metropolis: the clock, property damage, the high-score table, helicopters and fleeing creatures.
/// </summary>
public class CityTests
{
	/// <summary>The city with its clock set to the given seconds, as a scene may set it.</summary>
	static Scene ShortGame(int seconds, string prefsFile = null)
	{
		// The clock fields are set after loading and before any command runs, so the countdown the
		// commands see starts from these values rather than from five minutes.
		Scene scene = new Scene("metropolis", prefsFile);
		Scene.Game.minutes = 0;
		Scene.Game.seconds = seconds;
		return scene;
	}

	[Fact]
	public void ClockCountsDownFromFiveMinutesAndEndsTheGame()
	{
		// Both aliens are counted before the first frame, and 1.1 seconds gives exactly one tick
		// of the clock, from 5:00 to 4:59.
		Scene scene = new Scene("metropolis").Run("send GameController increaseAlienCount", "send GameController increaseAlienCount", "wait 1.1");
		Assert.Equal("4:59", scene.Text("Timer"));
		scene.Run("wait 298");
		Assert.Equal("0:01", scene.Text("Timer"));
		Assert.False(Scene.Game.gameover);
		scene.Run("wait 1");
		Assert.Equal("0:00", scene.Text("Timer"));
		Assert.True(Scene.Game.gameover);
		scene.Run("wait 3");
		Assert.True(scene.Get<UIPanel>("EndGamePanel").alpha > 0.9f);
		// Each alien is worth 100, so two aliens show as 2X100 = 200, and with no damage the final
		// score is the same 200.
		Assert.Equal("2X100 = 200", scene.Text("EndAbductions"));
		Assert.Equal("0", scene.Text("EndPropertyDamage"));
		Assert.Equal("200", scene.Text("EndFinalScore"));
		scene.Run("wait 6");
		// Ten seconds after the end no helicopter is left, because none respawns once the game is
		// over.
		Assert.Equal(0, scene.Count("helicopter"));

		// The training level keeps its Timer object inactive.
		Assert.False(new Scene("TrainingFacility").Run("wait 0.1").Object("Timer").activeSelf);
	}

	[Fact]
	public void ShotBuildingsAddTheirCostAndCountWhenDestroyed()
	{
		// A 12-second game: six seconds to land, then one second of cannon fire is enough to
		// destroy one building.
		Scene scene = ShortGame(12).Run("wait 6", "hold Space 1");
		// The damage total jumps to the building's full cost at once, while the label only counts
		// up toward it over the next seconds.
		Assert.Equal(1500, Scene.Game.PropertyDamage);
		Assert.Equal(1, Scene.Game.DestroyedBuildingCount);
		Assert.Equal(2, scene.Count("Building"));
		Assert.Equal(1, scene.Count("Fireball(Clone)"));
		Assert.InRange(int.Parse(scene.Text("PropertyDamage")), 1, 1499);
		scene.Run("wait 3");
		Assert.Equal("1500", scene.Text("PropertyDamage"));
		Assert.Equal(0, scene.Count("Fireball(Clone)"));
		scene.Run("wait 4");
		Assert.Equal("1500", scene.Text("EndPropertyDamage"));
		// The percentage is kept as a fraction: one destroyed building gives 1/50, that is 0.02.
		Assert.Equal(1 / 50f, Scene.Game.finalCityDestructionPercent);
	}

	[Fact]
	public void ARunThatBeatsTheFifthScoreIsSavedWithItsTypedName()
	{
		// The temporary file is deleted so the game starts with no stored preferences, as on a
		// first start.
		string file = Path.GetTempFileName();
		File.Delete(file);
		// Three aliens in a 3-second game score 300, which beats the freshly seeded rows; the top
		// row is opened for typing, and only that row's name blocker is disabled.
		Scene scene = ShortGame(3, file).Run("send GameController increaseAlienCount", "send GameController increaseAlienCount",
			"send GameController increaseAlienCount", "wait 4");
		Assert.Equal("your name", scene.Text("Name0"));
		Assert.Equal("300", scene.Text("Score0"));
		Assert.True(scene.Get<UILabel>("Score0").color == Color.red);
		Assert.False(scene.Get<BoxCollider>("NameBlocker0").enabled);
		Assert.True(scene.Get<BoxCollider>("NameBlocker1").enabled);
		Assert.True(scene.Get<UILabel>("SavedHighScore").alpha > 0.5f);
		scene.Run("type Name0 Zed", "send GameController SavePlayerName");
		// Writes the typed name to the file so the second scene, built from the same file, can
		// read it back.
		PlayerPrefs.Save();

		scene = new Scene("metropolis", file).Run("wait 1", "click HighScoresButton", "wait 3");
		Assert.True(scene.Get<UIPanel>("HighScoresPanel").alpha > 0.9f);
		Assert.Equal("Zed", scene.Text("Name0"));
		Assert.Equal("300", scene.Text("Score0"));
		File.Delete(file);
	}

	/// <summary>A short game whose stored table holds 500, 400, 300, 200 and 100.</summary>
	static Scene AgainstTable(int aliens)
	{
		// The short wait runs the first frame before the five rows are written, so the ranking at
		// the end of the game reads these values.
		Scene scene = ShortGame(3).Run("wait 0.1");
		for (int i = 0; i < 5; i++)
			PlayerPrefs.SetInt("PlayerScore" + i, 500 - 100 * i);
		for (int i = 0; i < aliens; i++)
			scene.Run("send GameController increaseAlienCount");
		return scene.Run("wait 4");
	}

	[Fact]
	public void ARunIsSortedIntoItsPlaceAndATieWithTheFifthIsLeftOut()
	{
		// Four aliens give 400, which ties the second row and goes below it, at index 2; the old
		// 100 drops off the end.
		Scene scene = AgainstTable(4);
		Assert.Equal(new[] { "500", "400", "400", "300", "200" }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => scene.Text("Score" + i)));
		Assert.Equal("your name", scene.Text("Name2"));
		Assert.False(scene.Get<BoxCollider>("NameBlocker2").enabled);
		Assert.Equal(2, Scene.Game.playerPositionInScoreList);

		// One alien gives 100, which only ties the fifth row, so it is left out and row 4 keeps
		// its stored name.
		scene = AgainstTable(1);
		Assert.Equal("100", scene.Text("Score4"));
		Assert.Equal("player4", scene.Text("Name4"));
		// Six is the position reported for a run that did not make the table.
		Assert.Equal(6, Scene.Game.playerPositionInScoreList);
		Assert.True(scene.Get<BoxCollider>("NameBlocker4").enabled);
	}

	[Fact]
	public void EachPointKeepsOneHelicopterUntilTheGameIsOver()
	{
		// The helicopters first appear between 4.9 and 5.1 seconds, one at each of the two points.
		Scene scene = new Scene("metropolis").Run("wait 4.9");
		Assert.Equal(0, scene.Count("helicopter"));
		scene.Run("wait 0.2");
		Assert.Equal(2, scene.Count("helicopter"));
		Quaternion rotor = scene.Object("Rotor").transform.localRotation;
		scene.Run("wait 0.1");
		Assert.NotEqual(rotor.y, scene.Object("Rotor").transform.localRotation.y);

		// After a removal the points are refilled about 5.5 seconds later; after
		// RemovehelicoptersGameIsOver nothing comes back even in ten seconds.
		scene.Run("send GameController Removehelicopters", "wait 1");
		Assert.Equal(0, scene.Count("helicopter"));
		scene.Run("wait 4.5");
		Assert.Equal(2, scene.Count("helicopter"));

		scene.Run("send GameController Removehelicopters", "wait 1", "send GameController RemovehelicoptersGameIsOver", "wait 10");
		Assert.Equal(0, scene.Count("helicopter"));
	}

	[Fact]
	public void AliensFleeNodeByNodeToASafeHouseAndVanishUncounted()
	{
		Scene slow = new Scene("metropolis");
		// The same alien at a fixed 30 frames per second gives the reference position that the
		// later run must match within 0.1.
		Time.captureFramerate = 30;
		Vector3 atThirtyFrames = slow.Run("wait 6").Object("Alien1").transform.position;
		Scene scene = new Scene("metropolis").Run("wait 1");
		collectibleItem alien = scene.Get<collectibleItem>("Alien1");
		// The alien's first target node is one of these two.
		Assert.Contains(alien.NodeNameTomoveTowards, new[] { "B3", "C2" });
		Vector3 start = alien.transform.position;
		scene.Run("wait 5");
		Assert.True(Vector3.Distance(alien.transform.position, Vector3.zero) > Vector3.Distance(start, Vector3.zero));
		Assert.True(Vector3.Distance(alien.transform.position, atThirtyFrames) < 0.1f);
		// After 61 seconds all three aliens have reached a safe house and gone; the human stays,
		// and no vanished alien counts as collected.
		scene.Run("wait 55");
		Assert.Null(scene.Object("Alien1"));
		Assert.Null(scene.Object("Alien2"));
		Assert.Null(scene.Object("Alien3"));
		Assert.NotNull(scene.Object("Human1"));
		Assert.Equal(0, Scene.Game.collectedAlienCount);
	}
}
