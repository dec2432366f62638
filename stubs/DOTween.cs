// Small working replacement for DOTween's tweens (DOFade, DOFontSize, DOScale, DORotate, DOMove) and its
// DOTweenAnimation component, written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Moves a value linearly from what it was when the tween started to the end value over its
    /// duration, advanced once a frame by Time.deltaTime.
    /// </summary>
    public abstract class Tween
    {
        internal float duration, elapsed;
        internal bool started, backwards;
        internal UnityEngine.Object target;
        internal TweenCallback onStart, onUpdate, onComplete;

        public float Duration() => duration;

        internal abstract void Startup();
        internal abstract void Apply(float t);

        internal void Update(float dt)
        {
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            elapsed = Mathf.Clamp(elapsed + (backwards ? -dt : dt), 0, Math.Max(duration, 0));
            float t = duration > 0 ? elapsed / duration : backwards ? 0 : 1;
            Apply(t);
            onUpdate?.Invoke();
            if (backwards ? t <= 0 : t >= 1)
            {
                if (!backwards)
                {
                    onComplete?.Invoke();
                }
                TweenRunner.active.Remove(this);
            }
        }

        internal void Play(bool forward)
        {
            backwards = !forward;
            if (!TweenRunner.active.Contains(this))
            {
                TweenRunner.active.Add(this);
            }
        }

        internal void Kill() => TweenRunner.active.Remove(this);
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        Vector3 startValue, endValue;
        bool startGiven;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            Play(true);
        }

        internal override void Startup()
        {
            if (!startGiven)
            {
                startValue = getter();
            }
        }

        internal override void Apply(float t) => setter(Vector3.Lerp(startValue, endValue, t));

        public Tweener OnStart(TweenCallback action)
        {
            onStart = action;
            return this;
        }

        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Rewinds the tween to run from newStartValue to newEndValue over newDuration.
        /// </summary>
        public Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
        {
            startValue = ToVector(newStartValue);
            endValue = ToVector(newEndValue);
            startGiven = true;
            if (newDuration >= 0)
            {
                duration = newDuration;
            }
            elapsed = 0;
            return this;
        }

        static Vector3 ToVector(object value) => value is Vector3 v ? v : new Vector3(Convert.ToSingle(value), 0, 0);
    }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> active = new List<Tween>();

        internal static void Update(float dt)
        {
            foreach (Tween t in active.ToList())
            {
                if (t.target == null)
                {
                    active.Remove(t);
                }
                else if (active.Contains(t))
                {
                    Engine.Guard(() => t.Update(dt));
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.localScale, v => t.localScale = v, endValue, duration);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration) =>
            new Tweener(g, () => new Vector3(g.alpha, 0, 0), v => g.alpha = v.x, new Vector3(endValue, 0, 0), duration);

        public static Tweener DOFontSize(this TextMeshProUGUI text, float endValue, float duration) =>
            new Tweener(text, () => new Vector3(text.fontSize, 0, 0), v => text.fontSize = v.x, new Vector3(endValue, 0, 0), duration);
    }

    /// <summary>
    /// Tweens its transform's localPosition to endValue over duration.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endValue;
        public float duration = 1;
        public Tween tween;

        public void RecreateTweenAndPlay()
        {
            tween?.Kill();
            tween = transform.DOLocalMove(endValue, duration);
        }

        public void DOPlayForward() => tween?.Play(true);

        public void DOPlayBackwards() => tween?.Play(false);
    }
}
