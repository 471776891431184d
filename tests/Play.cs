using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the player's levels and commands, as the start command does, and keeps what it prints.
/// </summary>
public abstract class Play
{
	protected const string Story = "click PlayBtn\nwait 1.1\n";
	protected const string Grill = "click NextBtn\nwait 0.8\n";
	protected const string Burger = "click NextBtn\nwait 1.8\n";
	protected const string Sides = "send Scene_3 Creat_Burger 1\nsend Scene_3 Creat_Sauces 1\nclick NextBtn\nwait 1.5\n";
	protected const string Eating = "send Scene_4 Creat_Fries 1\nsend Scene_4 Creat_Glass 2\nclick NextBtn\nwait 1.9\n";
	protected const string ToGrill = Story + Grill;
	protected const string ToBurger = ToGrill + Burger;
	protected const string ToSides = ToBurger + Sides;
	protected const string ToEating = ToSides + Eating;

	static StringWriter output;

	/// <summary>
	/// A new game from the title, then the commands; returns all that was printed.
	/// </summary>
	protected static string Start (string commands)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Program.Start ();
		More (commands);
		return output.ToString ();
	}

	/// <summary>
	/// The game goes on with the commands; returns what they printed.
	/// </summary>
	protected static string More (string commands)
	{
		int from = output.GetStringBuilder ().Length;
		Program.Play (new StringReader (commands));
		return output.ToString ().Substring (from);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static void At (string name, float x, float y, float tolerance = 0.01f)
	{
		At (Find (name).transform, x, y, tolerance);
	}

	protected static void At (Transform t, float x, float y, float tolerance = 0.01f)
	{
		Vector3 p = t.position;
		Assert.True (Math.Abs (p.x - x) <= tolerance && Math.Abs (p.y - y) <= tolerance, t.name + " is at " + p + ", not at (" + x + ", " + y + ")");
	}

	protected static string Sprite (string name)
	{
		return Find (name).GetComponent<tk2dSprite> ().spriteName;
	}

	protected static string[] Children (string name)
	{
		Transform t = Find (name).transform;
		return Enumerable.Range (0, t.childCount).Select (i => t.GetChild (i).name).ToArray ();
	}
}
