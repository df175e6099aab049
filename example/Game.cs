/*
 * Drives the game from typed lines. Run splits each line into words and Command dispatches on the
 * first word. Any exception a command throws is printed as one error line and input goes on;
 * causes include a missing word, a bad number or key name, or an unknown command. Time moves only
 * inside Hold, which holds keys while stepping Engine.Frame and loads any scene Engine.SceneToLoad
 * names between frames. Show and Inspect print widget state and public script fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads a scene, runs its frames at 60 a second and answers the typed
/// commands (see README).
/// </summary>
public class Game
{
	readonly TextWriter output;

	public Game(TextWriter output)
	{
		this.output = output;
		Engine.Output = output;
	}

	public void Load(string scene)
	{
		// The current scene is cleared before the next is built, so Load also serves for scenes
		// asked for mid-run.
		Engine.ClearScene();
		Scenes.Build(scene);
		output.WriteLine("loaded scene " + scene);
	}

	public void Run(string line)
	{
		// Empty entries are dropped, so runs of spaces collapse: "hold  W  1" still gives three
		// words.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			Command(words);
		}
		catch (Exception e)
		{
			output.WriteLine("error: " + line.Trim() + ": " + e.Message);
		}
	}

	void Command(string[] words)
	{
		switch (words[0])
		{
		case "wait":
			// A wait holds no keys but still steps frames, so scripts keep running for that many
			// frames.
			Hold(new KeyCode[0], Seconds(words[1]));
			break;
		case "hold":
			// Keys joined by '+' are held together for the whole span, e.g. "hold W+A 0.5".
			Hold(Array.ConvertAll(words[1].Split('+'), Key), Seconds(words[2]));
			break;
		case "press":
			// A press lasts exactly one frame.
			Hold(new[] { Key(words[1]) }, 1);
			break;
		case "click":
			Click(Named(words[1], true));
			break;
		case "type":
			// Words from the third on are rejoined with single spaces; with nothing after the
			// name, Join takes zero words and the label becomes empty.
			Named(words[1], false).GetComponent<UILabel>().text = string.Join(" ", words, 2, words.Length - 2);
			break;
		case "send":
			// A fourth word is parsed with invariant culture, so "0.5" reads the same in any
			// locale, and the send fails if no script receives it.
			if (words.Length > 3)
				Named(words[1], false).SendMessage(words[2], float.Parse(words[3], CultureInfo.InvariantCulture), SendMessageOptions.RequireReceiver);
			else
				Named(words[1], false).SendMessage(words[2]);
			break;
		case "show":
			Show();
			break;
		case "inspect":
			Inspect(Named(words[1], false));
			break;
		case "where":
			output.WriteLine(words[1] + " at " + Named(words[1], false).transform.position);
			break;
		default:
			throw new ArgumentException("unknown command");
		}
	}

	static int Seconds(string text)
	{
		// Seconds become whole frames, rounded: at a capture rate of 60, "0.5" gives 30 frames and
		// "0.01" gives 0.6, rounded to 1.
		return (int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) * Time.captureFramerate);
	}

	static KeyCode Key(string name)
	{
		// Enum.Parse throws on a name that is not a KeyCode member, which Run reports.
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}

	void Hold(KeyCode[] keys, int frames)
	{
		// The keys stay held for every frame of the loop and are released with an empty set
		// afterwards.
		Input.Hold(keys);
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
			// A scene asked for during a frame is built before the next frame runs.
			if (Engine.SceneToLoad != null)
				Load(Engine.SceneToLoad);
		}
		Input.Hold(new KeyCode[0]);
	}

	/// <summary>
	/// The scene object of that name, the active one first.
	/// </summary>
	static GameObject Named(string name, bool activeOnly)
	{
		GameObject found = GameObject.Find(name);
		// Click passes activeOnly, so a hidden button is reported as missing; other commands fall
		// back to every object the engine lists.
		if (found == null && !activeOnly)
			found = Engine.Objects().Find(o => o.name == name);
		if (found == null)
			throw new ArgumentException("no " + (activeOnly ? "active " : string.Empty) + "object named " + name);
		return found;
	}

	/// <summary>
	/// NGUI's press and release, where the object's collider takes it.
	/// </summary>
	void Click(GameObject button)
	{
		// A button with no collider, or a disabled one, is reported rather than thrown, and no
		// press is sent.
		if (button.collider == null || !button.collider.enabled)
		{
			output.WriteLine("nothing was pressed: " + button.name + " takes no press now");
			return;
		}
		// Press then release, neither requiring a receiver, so an object without an OnPress
		// handler is clicked silently.
		button.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		output.WriteLine("clicked " + button.name);
	}

	void Show()
	{
		foreach (GameObject gameObject in Engine.Objects())
		{
			if (!gameObject.activeInHierarchy)
				continue;
			foreach (UILabel label in gameObject.GetComponents<UILabel>())
				output.WriteLine(gameObject.name + ": \"" + label.text.Replace("\n", "\\n") + "\"");
			foreach (UIPanel panel in gameObject.GetComponents<UIPanel>())
				output.WriteLine(gameObject.name + " panel alpha " + Number(panel.alpha));
			foreach (UITexture texture in gameObject.GetComponents<UITexture>())
				output.WriteLine(gameObject.name + " texture alpha " + Number(texture.alpha));
			foreach (UISprite sprite in gameObject.GetComponents<UISprite>())
				output.WriteLine(gameObject.name + " sprite " + sprite.spriteName + " alpha " + Number(sprite.alpha)
					+ (sprite is UIFilledSprite filled ? " fill " + Number(filled.fillAmount) : string.Empty));
		}
	}

	/// <summary>
	/// The public fields of the object's scripts, as Unity's inspector shows them.
	/// </summary>
	void Inspect(GameObject gameObject)
	{
		foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (!field.IsDefined(typeof(HideInInspector)))
					output.WriteLine(script.GetType().Name + "." + field.Name + " = " + Value(field.GetValue(script)));
		}
	}

	static string Value(object value)
	{
		// Unity objects are tested first and print by name, or "null" when the reference is empty.
		if (value is UnityEngine.Object obj)
			return obj == null ? "null" : obj.name;
		if (value is string text)
			return "\"" + text + "\"";
		// Lists and arrays print their items through Value in turn, e.g. ["a", 0.50].
		if (value is IList list)
		{
			List<string> items = new List<string>();
			foreach (object item in list)
				items.Add(Value(item));
			return "[" + string.Join(", ", items) + "]";
		}
		if (value is float number)
			return Number(number);
		return value == null ? "null" : value.ToString();
	}

	static string Number(float value)
	{
		// Two decimals in invariant culture: 0.5 prints "0.50" and 1 prints "1.00".
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
