// Stand-in for iTween: MoveTo, ScaleTo, RotateTo and RotateBy of a GameObject, set up by a Hash of arguments whose
// keys are case-blind, and run on game time by the DOTween stand-in's runner.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear,
		easeOutBounce,
		spring,
		easeOutBack,
		easeInBack,
		easeInOutBounce
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i].ToString ().ToLowerInvariant ()] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves localPosition when "islocal" is true, else position.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = Equals (args["islocal"], true);
		Run (t, "MoveTo", () => local ? t.localPosition : t.position, v =>
		{
			if (local)
				t.localPosition = v;
			else
				t.position = v;
		}, args, s => Axes (s, args));
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Run (t, "ScaleTo", () => t.localScale, v => t.localScale = v, args, s => args.ContainsKey ("scale") ? (Vector3)args["scale"] : Axes (s, args));
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Run (t, "RotateTo", () => t.localEulerAngles, v => t.localEulerAngles = v, args, s => Axes (s, args));
	}

	/// <summary>
	/// Turns by the given degrees.
	/// </summary>
	public static void RotateBy (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Run (t, "RotateBy", () => t.localEulerAngles, v => t.localEulerAngles = v, args, s => s + Axes (new Vector3 (), args));
	}

	/// <summary>
	/// Ends the object's tweens of one kind, such as "ScaleTo".
	/// </summary>
	public static void Stop (GameObject target, string type)
	{
		Tweener.Stop (target.transform, type);
	}

	/// <summary>
	/// The value with the axes that the arguments name replaced.
	/// </summary>
	static Vector3 Axes (Vector3 v, Hashtable args)
	{
		return new Vector3 (Number (args, "x", v.x), Number (args, "y", v.y), Number (args, "z", v.z));
	}

	static float Number (Hashtable args, string key, float absent)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : absent;
	}

	static void Run (Transform t, string kind, Func<Vector3> get, Action<Vector3> set, Hashtable args, Func<Vector3, Vector3> end)
	{
		Tweener tween = new Tweener (t, kind, get, set, (s, e) => Vector3.LerpUnclamped (s, end (s), e), Number (args, "time", 1));
		tween.delay = Number (args, "delay", 0);
		tween.speed = Number (args, "speed", 0);
		if (args.ContainsKey ("easetype"))
			tween.ease = args["easetype"].ToString ();
		LoopType loop = args.ContainsKey ("looptype") ? (LoopType)Enum.Parse (typeof (LoopType), args["looptype"].ToString (), true) : LoopType.none;
		tween.loops = loop == LoopType.none ? 1 : -1;
		tween.yoyo = loop == LoopType.pingPong;
	}
}
