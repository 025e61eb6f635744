// Stand-in for the DOTween animation library (DG.Tweening): tweens and sequences that play on their
// own by default, run once per frame, kill themselves when complete (autoKill), and the shortcuts the
// scripts call (DOFade, DOScale, DOLocalMoveY, DOOffset, DOTween.To, DOVirtual).
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate void TweenCallback<T>(T value);
	/// <summary>
	/// Only part of DOTween's eases exist here: the quart, quint, elastic, back, bounce and flash
	/// eases have no value.
	/// </summary>
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc }
	public enum LoopType { Restart, Yoyo, Incremental }

	public abstract partial class Tween
	{
		internal float duration, delay, position;
		internal bool playing = true, autoKill = true, killed, complete, started;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal Sequence parent;
		internal TweenCallback onComplete, onKill, onUpdate, onStart;
		public object target;

		protected Tween() { DOTween.Add(this); }

		/// <summary>
		/// With infinite loops (loops below zero) this gives one loop's duration, where DOTween
		/// gives infinity.
		/// </summary>
		public float Duration(bool includeLoops = true) { return includeLoops && loops > 0 ? duration * loops : duration; }
		public float Elapsed(bool includeLoops = true) { return includeLoops ? completedLoops * duration + position : position; }
		public bool IsPlaying() { return playing && !killed && !complete; }

		internal abstract void Startup();
		internal abstract void Apply(float t);

		/// Moves the tween to a time within one loop and applies it.
		internal void Goto(float to)
		{
			if (!started) { started = true; Startup(); onStart?.Invoke(); }
			float from = position;
			position = Mathf.Clamp(to, 0, duration);
			float p = duration <= 0 ? 1f : position / duration;
			// Only Yoyo is handled, so LoopType.Incremental plays like Restart here; DOTween adds
			// the start-to-end change again on each loop.
			if (loopType == LoopType.Yoyo && completedLoops % 2 == 1) p = 1f - p;
			Apply(Evaluate(ease, p));
			Passed(from, position);
			onUpdate?.Invoke();
		}
		internal virtual void Passed(float from, float to) { }

		/// Advances by dt; answers whether it completed.
		internal void Advance(float dt)
		{
			if (killed || complete || !playing) return;
			if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
			float t = position + dt;
			while (true)
			{
				if (t < duration) { Goto(t); return; }
				Goto(duration);
				completedLoops++;
				if (loops >= 0 && completedLoops >= loops) { Finish(); return; }
				t -= duration;
				position = 0;
				if (duration <= 0) { Finish(); return; }
			}
		}

		void Finish()
		{
			complete = true;
			onComplete?.Invoke();
			if (autoKill && parent == null) Kill();
		}

		public void Kill(bool complete = false)
		{
			if (killed) return;
			if (complete && !this.complete) Complete();
			killed = true;
			onKill?.Invoke();
		}
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void Complete()
		{
			if (killed || complete) return;
			if (loops < 0) { Goto(duration); return; }
			completedLoops = loops - 1;
			Advance(float.MaxValue / 4);
		}

		internal static float Evaluate(Ease e, float t)
		{
			switch (e)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
				case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2);
				case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: case Ease.Unset: return -t * (t - 2);
				case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: { float u = t - 1; return u * u * u + 1; }
				case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
				case Ease.InExpo: return t <= 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
				case Ease.OutExpo: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
				case Ease.InOutExpo: return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : (2 - Mathf.Pow(2, -20 * t + 10)) / 2;
				case Ease.InCirc: return 1 - Mathf.Sqrt(1 - t * t);
				case Ease.OutCirc: return Mathf.Sqrt(1 - (t - 1) * (t - 1));
				case Ease.InOutCirc: return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (Mathf.Sqrt(1 - (-2 * t + 2) * (-2 * t + 2)) + 1) / 2;
			}
			return t;
		}
	}

	public abstract partial class Tweener : Tween { }

	public sealed partial class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
		readonly List<(float at, TweenCallback cb)> callbacks = new List<(float, TweenCallback)>();
		float lastAppendAt;

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(float at, Tween t)
		{
			DOTween.Remove(t);
			t.parent = this;
			t.playing = true;
			items.Add((at, t));
			duration = Mathf.Max(duration, at + t.delay + t.Duration());
		}
		public Sequence Append(Tween t) { lastAppendAt = duration; Add(duration, t); return this; }
		public Sequence Join(Tween t) { Add(lastAppendAt, t); return this; }
		public Sequence Insert(float at, Tween t) { Add(at, t); return this; }
		public Sequence AppendInterval(float interval) { lastAppendAt = duration; duration += interval; return this; }
		public Sequence AppendCallback(TweenCallback cb) { callbacks.Add((duration, cb)); return this; }

		internal override void Startup() { }
		internal override void Apply(float t)
		{
			float now = t * duration;
			foreach (var i in items)
			{
				if (now < i.at) continue;
				float local = now - i.at - i.tween.delay;
				if (local < 0) continue;
				float d = i.tween.duration;
				int loop = d <= 0 ? 0 : Math.Min((int)(local / d), Math.Max(i.tween.loops, 1) - 1);
				i.tween.completedLoops = loop;
				i.tween.Goto(local - loop * d);
				if (!i.tween.complete && local >= i.tween.Duration())
				{
					i.tween.complete = true;
					i.tween.onComplete?.Invoke();
				}
			}
		}
		internal override void Passed(float from, float to)
		{
			foreach (var c in callbacks)
				if ((c.at > from || (from == 0 && c.at == 0 && !firedZero)) && c.at <= to) { if (c.at == 0) firedZero = true; c.cb(); }
		}
		bool firedZero;
	}

	public static partial class DOTween
	{
		static readonly List<Tween> active = new List<Tween>();
		static bool hooked;
		internal static void Add(Tween t)
		{
			if (!hooked) { hooked = true; Engine.TweenUpdate += Update; }
			if (!active.Contains(t)) active.Add(t);
		}
		internal static void Remove(Tween t) { active.Remove(t); }
		static void Update()
		{
			foreach (Tween t in active.ToList())
			{
				if (t.target is UnityEngine.Object o && !o) { t.Kill(); }
				if (!t.killed) t.Advance(Time.deltaTime);
			}
			active.RemoveAll(t => t.killed);
		}

		public static Sequence Sequence() { return new Sequence(); }
		public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) { return new TweenerCore<float>(getter, setter, endValue, duration, Mathf.LerpUnclamped); }
		public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) { return new TweenerCore<Vector3>(getter, setter, endValue, duration, Vector3.LerpUnclamped); }
		public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) { return new TweenerCore<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t); }
	}

	public static partial class DOVirtual
	{
		public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
		{
			float v = from;
			var t = DOTween.To(() => v, x => { v = x; onVirtualUpdate(x); }, to, duration);
			t.ease = Ease.Linear;
			return t;
		}
		/// <summary>
		/// ignoreTimeScale is ignored, so the delay runs on the scaled frame time of
		/// DOTween.Update; DOTween runs it on unscaled time when the flag is true.
		/// </summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			Sequence s = DOTween.Sequence();
			s.AppendInterval(delay).AppendCallback(callback);
			return s;
		}
	}

	public static partial class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween { t.autoKill = autoKill; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		/// <summary>
		/// The snapping flag is ignored, so values are not rounded to whole numbers as DOTween does
		/// when it is true.
		/// </summary>
		public static T SetOptions<T>(this T t, bool snapping) where T : Tween { return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
		/// A yield instruction that waits until the tween completes or is killed.
		public static CustomYieldInstruction WaitForCompletion(this Tween t) { return new WaitUntil(() => t.complete || t.killed); }
	}

	public static partial class ShortcutExtensions
	{
		public static TweenerCore<float> DOFade(this CanvasGroup g, float endValue, float duration) { return DOTween.To(() => g.alpha, x => g.alpha = x, endValue, duration).SetTarget(g); }
		public static TweenerCore<float> DOFade(this Graphic g, float endValue, float duration) { return DOTween.To(() => g.color.a, x => { Color c = g.color; c.a = x; g.color = c; }, endValue, duration).SetTarget(g); }
		public static TweenerCore<Vector3> DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
		public static TweenerCore<Vector3> DOScale(this Transform t, Vector3 endValue, float duration) { return DOTween.To(() => t.localScale, x => t.localScale = x, endValue, duration).SetTarget(t); }
		public static TweenerCore<float> DOScaleX(this Transform t, float endValue, float duration) { return DOTween.To(() => t.localScale.x, x => t.localScale = new Vector3(x, t.localScale.y, t.localScale.z), endValue, duration).SetTarget(t); }
		public static TweenerCore<float> DOLocalMoveY(this Transform t, float endValue, float duration) { return DOTween.To(() => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration).SetTarget(t); }
		public static TweenerCore<Vector2> DOOffset(this Material m, Vector2 endValue, float duration) { return DOTween.To(() => m.mainTextureOffset, x => m.mainTextureOffset = x, endValue, duration).SetTarget(m); }
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);

	/// A tween from a start value (read when it starts, or set by ChangeStartValue) to an end value.
	public partial class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		T startValue, endValue;
		bool startSet;

		internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
		}
		public TweenerCore<T> ChangeStartValue(T v, float newDuration = -1) { startValue = v; startSet = true; if (newDuration >= 0) duration = newDuration; return this; }
		internal override void Startup() { if (!startSet) { startValue = getter(); startSet = true; } }
		internal override void Apply(float t) { setter(lerp(startValue, endValue, t)); }
	}
}
