// Stand-in for DOTween (DG.Tweening): the transform tweens that the scripts start. Its runner, which the iTween
// stand-in shares, moves one value of a transform on game time, once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuint,
		OutBounce,
		OutElastic
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public class Tweener
	{
		static readonly List<Tweener> running = new List<Tweener> ();

		readonly Transform target;
		readonly string kind;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly Func<Vector3, float, Vector3> value;
		internal float duration, delay, speed;
		internal string ease = "Linear";
		internal bool blend, yoyo;
		internal int loops = 1;
		float elapsed;
		bool started;
		Vector3 start, last;

		/// <summary>
		/// value gives the tween's value from its start value and its eased progress, 0 to 1.
		/// </summary>
		internal Tweener (Transform target, string kind, Func<Vector3> get, Action<Vector3> set, Func<Vector3, float, Vector3> value, float duration)
		{
			this.target = target;
			this.kind = kind;
			this.get = get;
			this.set = set;
			this.value = value;
			this.duration = duration;
			running.Add (this);
		}

		public Tweener SetEase (Ease ease)
		{
			this.ease = ease.ToString ();
			return this;
		}

		/// <summary>
		/// -1 loops for ever.
		/// </summary>
		public Tweener SetLoops (int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			yoyo = loopType == LoopType.Yoyo;
			return this;
		}

		internal static void Step ()
		{
			foreach (Tweener tween in running.ToArray ())
				if (tween.target.destroyed || tween.Advance ())
					running.Remove (tween);
		}

		/// <summary>
		/// Ends the target's tweens of one kind, or all of them where kind is null.
		/// </summary>
		internal static void Stop (Transform target, string kind)
		{
			running.RemoveAll (t => t.target == target && (kind == null || string.Equals (t.kind, kind, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>
		/// One frame of the tween; true when it has ended. The start value is read once the delay is over; a
		/// blending tween starts from nothing and adds its change of each frame.
		/// </summary>
		bool Advance ()
		{
			elapsed += Time.deltaTime;
			if (elapsed < delay)
				return false;
			if (!started)
			{
				started = true;
				start = blend ? new Vector3 () : get ();
				Vector3 way = value (start, 1) - start;
				if (speed > 0)
					duration = (float)Math.Sqrt (way.x * way.x + way.y * way.y + way.z * way.z) / speed;
			}
			float t = duration > 0 ? (elapsed - delay) / duration : 1;
			int cycle = (int)t;
			bool done = loops >= 0 && cycle >= loops;
			if (done)
			{
				cycle = loops - 1;
				t = 1;
			}
			else
				t -= cycle;
			if (yoyo && cycle % 2 == 1)
				t = 1 - t;
			Vector3 v = value (start, Curve (ease, t));
			set (blend ? get () + v - last : v);
			last = v;
			return done;
		}

		static float Curve (string ease, float t)
		{
			switch (ease.ToLowerInvariant ())
			{
			case "outquint":
				return 1 - (float)Math.Pow (1 - t, 5);
			case "outbounce":
			case "easeoutbounce":
				return Bounce (t);
			case "easeinoutbounce":
				return t < 0.5f ? (1 - Bounce (1 - 2 * t)) / 2 : (1 + Bounce (2 * t - 1)) / 2;
			case "outelastic":
				return t >= 1 ? 1 : (float)(Math.Pow (2, -10 * t) * Math.Sin ((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
			case "spring":
				return (float)(1 - Math.Cos (t * Math.PI * 2.5) * (1 - t) * (1 - t));
			case "easeoutback":
				return 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);
			case "easeinback":
				return 2.70158f * t * t * t - 1.70158f * t * t;
			default:
				return t;
			}
		}

		static float Bounce (float t)
		{
			if (t < 1 / 2.75f)
				return 7.5625f * t * t;
			if (t < 2 / 2.75f)
				return 7.5625f * (t - 1.5f / 2.75f) * (t - 1.5f / 2.75f) + 0.75f;
			if (t < 2.5f / 2.75f)
				return 7.5625f * (t - 2.25f / 2.75f) * (t - 2.25f / 2.75f) + 0.9375f;
			return 7.5625f * (t - 2.625f / 2.75f) * (t - 2.625f / 2.75f) + 0.984375f;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove (this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener (t, "DOMove", () => t.position, v => t.position = v, (s, e) => Vector3.LerpUnclamped (s, endValue, e), duration);
		}

		public static Tweener DOLocalMove (this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener (t, "DOLocalMove", () => t.localPosition, v => t.localPosition = v, (s, e) => Vector3.LerpUnclamped (s, endValue, e), duration);
		}

		public static Tweener DOScale (this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener (t, "DOScale", () => t.localScale, v => t.localScale = v, (s, e) => Vector3.LerpUnclamped (s, endValue, e), duration);
		}

		/// <summary>
		/// Reaches the end while rising and falling numJumps times, each arc peaking jumpPower above the line.
		/// </summary>
		public static Tweener DOJump (this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			return new Tweener (t, "DOJump", () => t.position, v => t.position = v, (s, e) =>
			{
				float arc = e * numJumps % 1;
				return Vector3.LerpUnclamped (s, endValue, e) + new Vector3 (0, jumpPower * 4 * arc * (1 - arc), 0);
			}, duration);
		}

		public static Tweener DOBlendableMoveBy (this Transform t, Vector3 byValue, float duration)
		{
			Tweener tween = new Tweener (t, "DOBlendableMoveBy", () => t.position, v => t.position = v, (s, e) => Vector3.LerpUnclamped (s, byValue, e), duration);
			tween.blend = true;
			return tween;
		}

		/// <summary>
		/// Ends every tween of the target where it stands.
		/// </summary>
		public static void DOKill (this Component target)
		{
			Tweener.Stop (target.transform, null);
		}

		public static Tweener DOShakeScale (this Transform t, float duration, float strength, int vibrato, float randomness)
		{
			return Swing (t, "DOShakeScale", () => t.localScale, v => t.localScale = v, new Vector3 (strength, strength, 0), duration, vibrato);
		}

		public static Tweener DOPunchRotation (this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			return Swing (t, "DOPunchRotation", () => t.localEulerAngles, v => t.localEulerAngles = v, punch, duration, vibrato);
		}

		/// <summary>
		/// Swings vibrato times around the start value, by amount at first and less each time, and ends on it.
		/// </summary>
		static Tweener Swing (Transform t, string kind, Func<Vector3> get, Action<Vector3> set, Vector3 amount, float duration, int vibrato)
		{
			return new Tweener (t, kind, get, set, (s, e) => Vector3.LerpUnclamped (s, s + amount, (1 - e) * (float)Math.Sin (e * vibrato * 2 * Math.PI)), duration);
		}
	}
}
