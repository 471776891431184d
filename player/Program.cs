/*
 * Drives the game from a text script: the static constructor fills the levels, Start starts the
 * engine, and Play reads lines and passes each one, split into words, to Command. Command runs
 * wait and key on the engine itself. For the four object commands it finds the named GameObject
 * and passes it to Act. Act fakes mouse input by moving Input.mousePosition and running engine
 * frames that send mouse messages, or it sends a message, or it prints the object's state. Numbers
 * are parsed with the invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, in the engine's place: fills the build list, loads the title, then plays the commands read from
/// standard input, one a line, until it ends.
/// </summary>
public static class Program
{
	static Program ()
	{
		Levels.Fill ();
	}

	public static void Main ()
	{
		Start ();
		Play (Console.In);
	}

	public static void Start ()
	{
		Engine.Start ();
	}

	/// <summary>
	/// Lines starting with # are comments. A wrong command or an unknown object prints one line and play goes on.
	/// </summary>
	public static void Play (TextReader input)
	{
		string line;
		while ((line = input.ReadLine ()) != null)
		{
			// A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs
			// of spaces, so "click  PlayBtn" gives two words.
			string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith ("#"))
				continue;
			try
			{
				// A missing word raises IndexOutOfRangeException, a bad number FormatException,
				// and an unknown key name ArgumentException from Enum.Parse; Play catches all
				// three, so the script goes on.
				Command (words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Engine.Print ("cannot read: " + line);
			}
		}
	}

	static void Command (string[] words)
	{
		switch (words[0])
		{
		case "wait":
			Engine.Run (Number (words[1]));
			return;
		case "key":
			Engine.Frame (key: Enum.Parse<KeyCode> (words[1]));
			return;
		case "click":
		case "drag":
		case "send":
		case "show":
			GameObject target = GameObject.Find (words[1]);
			if (target == null)
				Engine.Print ("no object " + words[1]);
			else
				Act (target, words);
			return;
		default:
			Engine.Print ("unknown command " + words[0]);
			return;
		}
	}

	static void Act (GameObject target, string[] words)
	{
		switch (words[0])
		{
		case "click":
			// Given x and y (four words), the point is (x, y, 0); otherwise it is the object's own
			// position.
			Point (words.Length > 3 ? new Vector3 (Number (words[2]), Number (words[3]), 0) : target.transform.position);
			Engine.Frame (target, "OnMouseDown", true);
			Engine.Frame (target, "OnMouseUp");
			return;
		case "drag":
			Vector3 from = target.transform.position;
			Vector3 to = new Vector3 (Number (words[2]), Number (words[3]), 0);
			Point (from);
			Engine.Frame (target, "OnMouseDown", true);
			// Ten equal steps, e.g. (0,0) to (2,0) passes (0.2,0), (0.4,0) and so on, ending
			// exactly at the target, with one drag frame each.
			for (int i = 1; i <= 10; i++)
			{
				Point (Vector3.Lerp (from, to, i / 10f));
				Engine.Frame (target, "OnMouseDrag");
			}
			Engine.Frame (target, "OnMouseUp");
			return;
		case "send":
			// Every word after the message name goes as a string array, so "send Scene_3
			// Creat_Burger 1" passes ["1"].
			target.SendMessage (words[2], words[3..]);
			return;
		default:
			// Only "show" reaches here, because Command passes Act just the four object commands.
			Show (target);
			return;
		}
	}

	/// <summary>
	/// Puts the mouse on a world point.
	/// </summary>
	static void Point (Vector3 world)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint (world);
	}

	static void Show (GameObject o)
	{
		Transform t = o.transform;
		tk2dSprite sprite = o.GetComponent<tk2dSprite> ();
		string children = string.Join (" ", Enumerable.Range (0, t.childCount).Select (i => t.GetChild (i))
			.Select (c => c.gameObject.activeSelf ? c.name : c.name + "(inactive)"));
		Engine.Print (string.Format (CultureInfo.InvariantCulture, "{0} position {1} local {2} scale {3} rotation {4:0.00} active {5} parent {6} sprite {7} children [{8}]",
			o.name, t.position, t.localPosition, t.localScale, t.localEulerAngles.z, o.activeSelf,
			t.parent == null ? "-" : t.parent.name, sprite == null ? "-" : sprite.spriteName, children));
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}
}
