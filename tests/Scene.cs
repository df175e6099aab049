using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds a scene with the example's code and drives it with the example's commands.
/// </summary>
public class Scene
{
	public readonly StringWriter Output = new StringWriter();
	readonly Game game;

	public Scene(string name, string prefsFile = null)
	{
		Engine.Reset();
		PlayerPrefs.UseFile(prefsFile);
		game = new Game(Output);
		game.Load(name);
	}

	/// <summary>Runs the commands; no script may have logged an error or thrown.</summary>
	public Scene Run(params string[] lines)
	{
		foreach (string line in lines)
			game.Run(line);
		Assert.Empty(Engine.Errors);
		return this;
	}

	public GameObject Object(string name)
	{
		return Engine.Objects().Find(o => o.name == name);
	}

	public int Count(string name)
	{
		return Engine.Objects().FindAll(o => o.name == name).Count;
	}

	public T Get<T>(string name) where T : class
	{
		return Object(name).GetComponent<T>();
	}

	public string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static GameController Game { get { return GameController.instance; } }
	public static SoundController Sound { get { return GameController.instance.soundControl; } }
	public static PlayerController Player { get { return Game.currentPlayerShip.GetComponent<PlayerController>(); } }
}
