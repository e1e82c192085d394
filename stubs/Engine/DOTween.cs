// Stands in for DOTween (DG.Tweening): tweens run over the simulated frames, set their value each
// frame and call their completion callbacks at the end; sequences place tweens and callbacks in time.
// As in DOTween's safe mode, a tween whose target is missing is killed with a warning.
using System;
using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

	public abstract partial class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal int loops = 1;
		internal bool killed, complete, started, nested;
		internal TweenCallback onComplete, onUpdate;
		internal abstract void Apply(float t);
		public bool IsActive() { return !killed && !complete; }
		public bool IsPlaying() { return IsActive(); }

		/// <summary>Moves the tween to time `at` (seconds from its start); true once finished.</summary>
		internal virtual bool Seek(float at)
		{
			if (killed || complete) return true;
			float local = at - delay;
			if (local < 0) return false;
			started = true;
			if (loops < 0)
			{
				float phase = duration <= 0 ? 1f : (local % duration) / duration;
				Apply(phase);
				onUpdate?.Invoke();
				return false;
			}
			float total = duration * loops;
			if (local >= total)
			{
				Apply(loops % 2 == 0 && this is Tweener tw && tw.yoyo ? 0f : 1f);
				onUpdate?.Invoke();
				complete = true;
				onComplete?.Invoke();
				return true;
			}
			Apply(duration <= 0 ? 1f : (local % duration) / duration);
			onUpdate?.Invoke();
			return false;
		}

		/// <summary>As DOTween's safe mode, an error in a tween's callback (its target gone) is
		/// logged and the game goes on.</summary>
		internal void Tick()
		{
			elapsed += Time.deltaTime;
			try
			{
				if (Seek(elapsed)) DOTween.running.Remove(this);
			}
			catch (Exception e)
			{
				// DOTween's safe mode: a tween whose target is missing, or whose callback fails, is
				// killed with a warning.
				Debug.LogWarning("DOTween safe mode: " + e.Message + "; the tween is killed");
				Kill();
			}
		}

		public void Kill(bool complete = false)
		{
			if (killed) return;
			if (complete && !this.complete) { Apply(1f); this.complete = true; onComplete?.Invoke(); }
			killed = true;
			DOTween.running.Remove(this);
		}
		public void Complete() { Kill(true); }
	}

	public partial class Tweener : Tween
	{
		internal Action<float> setter;
		internal bool yoyo;
		internal override void Apply(float t) { setter(t); }
	}

	public sealed partial class Sequence : Tween
	{
		readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
		float end;

		void Place(float at, Tween t, TweenCallback c)
		{
			if (t != null) { t.nested = true; DOTween.running.Remove(t); end = Math.Max(end, at + t.delay + t.duration * Math.Max(1, t.loops)); }
			else end = Math.Max(end, at);
			items.Add((at, t, c));
			duration = end;
		}
		public Sequence Append(Tween t) { Place(end, t, null); return this; }
		public Sequence Join(Tween t) { Place(items.Count > 0 ? items.Last().at : 0, t, null); return this; }
		public Sequence Insert(float atPosition, Tween t) { Place(atPosition, t, null); return this; }
		public Sequence AppendInterval(float interval) { end += interval; duration = end; return this; }
		public Sequence PrependInterval(float interval) { delay += interval; return this; }
		public Sequence AppendCallback(TweenCallback callback) { Place(end, null, callback); return this; }
		public Sequence InsertCallback(float atPosition, TweenCallback callback) { Place(atPosition, null, callback); return this; }

		readonly HashSet<int> fired = new HashSet<int>();
		internal override void Apply(float t)
		{
			float now = t * duration;
			for (int i = 0; i < items.Count; i++)
			{
				var item = items[i];
				if (item.tween != null) item.tween.Seek(now - item.at);
				else if (now >= item.at && fired.Add(i)) item.callback();
			}
		}
		/// <summary>
		/// A sequence here ignores its loops and never calls onUpdate, whereas DOTween loops
		/// sequences and calls their OnUpdate on each update.
		/// </summary>
		internal override bool Seek(float at)
		{
			if (killed || complete) return true;
			float local = at - delay;
			if (local < 0) return false;
			if (local >= duration)
			{
				Apply(1f);
				complete = true;
				onComplete?.Invoke();
				return true;
			}
			Apply(duration <= 0 ? 1f : local / duration);
			return false;
		}
	}

	public static partial class DOTween
	{
		internal static readonly List<Tween> running = new List<Tween>();
		static bool hooked;

		public static void Init()
		{
			if (hooked) return;
			hooked = true;
			Player.OnFrame(() => { foreach (Tween t in running.ToList()) if (!t.nested) t.Tick(); });
		}

		internal static T Add<T>(T t) where T : Tween { Init(); running.Add(t); return t; }

		public static Sequence Sequence() { return Add(new Sequence()); }

		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			float start = float.NaN;
			return Make(null, duration, t => { if (float.IsNaN(start)) start = getter(); setter(start + (endValue - start) * t); });
		}

		internal static Tweener Make(object target, float duration, Action<float> setter)
		{
			return Add(new Tweener { target = target, duration = duration, setter = setter });
		}

		internal static Tweener Lerp<TV>(object target, float duration, Func<TV> getter, Action<TV> setter, TV end, Func<TV, TV, float, TV> lerp)
		{
			bool have = false;
			TV start = default(TV);
			return Make(target, duration, t =>
			{
				if (!have) { start = getter(); have = true; }
				setter(lerp(start, end, t));
			});
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			var found = running.Where(t => ReferenceEquals(t.target, targetOrId)).ToList();
			foreach (Tween t in found) t.Kill(complete);
			return found.Count;
		}
		public static int KillAll(bool complete = false)
		{
			var all = running.ToList();
			foreach (Tween t in all) t.Kill(complete);
			return all.Count;
		}
	}

	public static partial class TweenSettingsExtensions
	{
		/// <summary>
		/// The ease is ignored, so every tween in this stub moves linearly. DOTween instead shapes
		/// the progress by the ease, which is OutQuad when none is set.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
		/// <summary>
		/// LoopType.Incremental is treated as Restart in this stub, whereas DOTween adds the
		/// start-to-end change again on each loop.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			if (t is Tweener tw && loopType == LoopType.Yoyo)
			{
				Action<float> inner = tw.setter;
				int pass = 0; float last = 0;
				tw.setter = x => { if (x < last) pass++; last = x; inner(pass % 2 == 0 ? x : 1 - x); };
				tw.yoyo = true;
			}
			return t;
		}
		/// <summary>
		/// Ignored: tweens here always advance by Time.deltaTime, while DOTween, given true, runs
		/// them independently of Time.timeScale.
		/// </summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { return t; }
		/// <summary>
		/// The id is dropped, so DOTween.Kill given that id finds nothing here, whereas DOTween
		/// kills tweens by id as well as by target.
		/// </summary>
		public static T SetId<T>(this T t, object id) where T : Tween { return t; }
		/// <summary>
		/// Ignored: the end value stays absolute here, whereas DOTween treats it as an offset from
		/// the start value.
		/// </summary>
		public static T SetRelative<T>(this T t) where T : Tween { return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		/// <summary>The steps of a looping tween are not told apart: called once, at its end.</summary>
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete += action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static Sequence Append(this Sequence s, Tween t) { return s.Append(t); }
	}

	public static partial class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween { return t; }
		public static void Kill(this Tween t) { t.Kill(false); }
	}

	public static partial class ShortcutExtensions
	{
		static Vector3 V3(Vector3 a, Vector3 b, float t) { return Vector3.Lerp(a, b, t); }
		static float F(float a, float b, float t) { return a + (b - a) * t; }

		public static Tweener DOScale(this Transform tf, Vector3 endValue, float duration)
		{
			return DOTween.Lerp(tf, duration, () => tf.localScale, v => tf.localScale = v, endValue, V3);
		}
		public static Tweener DOScale(this Transform tf, float endValue, float duration) { return tf.DOScale(new Vector3(endValue, endValue, endValue), duration); }
		public static Tweener DOScaleY(this Transform tf, float endValue, float duration)
		{
			return DOTween.Lerp(tf, duration, () => tf.localScale.y, v => tf.localScale = new Vector3(tf.localScale.x, v, tf.localScale.z), endValue, F);
		}
		/// <summary>
		/// snapping is ignored here and in the other shortcuts, while DOTween rounds the tweened
		/// values to whole numbers when it is true.
		/// </summary>
		public static Tweener DOMove(this Transform tf, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.position, v => tf.position = v, endValue, V3);
		}
		public static Tweener DOMoveY(this Transform tf, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.position.y, v => tf.position = new Vector3(tf.position.x, v, tf.position.z), endValue, F);
		}
		public static Tweener DOLocalMove(this Transform tf, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.localPosition, v => tf.localPosition = v, endValue, V3);
		}
		public static Tweener DOLocalMoveY(this Transform tf, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.localPosition.y, v => tf.localPosition = new Vector3(tf.localPosition.x, v, tf.localPosition.z), endValue, F);
		}
		public static Tweener DOBlendableMoveBy(this Transform tf, Vector3 byValue, float duration, bool snapping = false)
		{
			Vector3 done = Vector3.zero;
			return DOTween.Make(tf, duration, t => { Vector3 want = byValue * t; tf.position += want - done; done = want; });
		}
		/// <summary>
		/// vibrato and elasticity are ignored: the scale rises and falls once along a sine arc,
		/// while DOTween oscillates it about vibrato times.
		/// </summary>
		public static Tweener DOPunchScale(this Transform tf, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			Vector3 start = tf.localScale;
			return DOTween.Make(tf, duration, t => tf.localScale = t >= 1f ? start : start + punch * (float)Math.Sin(t * Math.PI));
		}
		/// <summary>
		/// pathType, resolution and gizmoColor are ignored: the object moves along straight
		/// segments between the points even for PathType.CatmullRom, which DOTween turns into a
		/// curve.
		/// </summary>
		public static Tweener DOLocalPath(this Transform tf, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return DOTween.Make(tf, duration, t =>
			{
				if (path.Length == 0) return;
				float pos = t * (path.Length - 1);
				int i = Math.Min((int)pos, path.Length - 1);
				tf.localPosition = i >= path.Length - 1 ? path[path.Length - 1] : Vector3.Lerp(path[i], path[i + 1], pos - i);
			});
		}
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

		static Color Fade(Color c, float a) { return new Color(c.r, c.g, c.b, a); }
		public static Tweener DOFade(this Graphic g, float endValue, float duration)
		{
			return DOTween.Lerp(g, duration, () => g.color.a, a => g.color = Fade(g.color, a), endValue, F);
		}
		public static Tweener DOColor(this Graphic g, Color endValue, float duration)
		{
			return DOTween.Lerp(g, duration, () => g.color, c => g.color = c, endValue, Color.Lerp);
		}
		public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
		{
			return DOTween.Lerp(g, duration, () => g.alpha, a => g.alpha = a, endValue, F);
		}
		public static Tweener DOFillAmount(this Image image, float endValue, float duration)
		{
			return DOTween.Lerp(image, duration, () => image.fillAmount, v => image.fillAmount = v, endValue, F);
		}
	}

	public static partial class ShortcutExtensions46
	{
		public static Tweener DOAnchorPos(this RectTransform tf, Vector2 endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.anchoredPosition, v => tf.anchoredPosition = v, endValue, Vector2.Lerp);
		}
		public static Tweener DOAnchorPos3D(this RectTransform tf, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Lerp(tf, duration, () => tf.anchoredPosition3D, v => tf.anchoredPosition3D = v, endValue, Vector3.Lerp);
		}
	}
}

// Namespaces of DOTween's path plugin that the game names in using lines.
namespace DG.Tweening.Plugins.Core.PathCore
{
	public partial class Path { }
}

namespace DG.Tweening.Plugins.Options
{
	public partial struct PathOptions { }
}
