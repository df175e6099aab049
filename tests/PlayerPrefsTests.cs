/*
 * Checks that the preferences object seeds five rows named player0 to player4 with score 0 on its
 * first frame when no file exists, and that a later start from the saved file keeps an edited
 * score.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerPrefsTests
{
	[Fact]
	public void FirstStartSeedsFiveRowsAndALaterStartLeavesThemAlone()
	{
		string file = Path.GetTempFileName();
		File.Delete(file);
		Engine.Reset();
		PlayerPrefs.UseFile(file);
		new GameObject("PlayerPrefs").AddComponent<PlayerPrefsClass>();
		Engine.Frame();
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal("player" + i, PlayerPrefs.GetString("PlayerName" + i));
			Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore" + i));
		}
		PlayerPrefs.SetInt("PlayerScore2", 500);
		PlayerPrefs.Save();

		Engine.Reset();
		PlayerPrefs.UseFile(file);
		new GameObject("PlayerPrefs").AddComponent<PlayerPrefsClass>();
		Engine.Frame();
		Assert.Equal(500, PlayerPrefs.GetInt("PlayerScore2"));
		File.Delete(file);
	}
}
