// Stand-in for DOTween (DG.Tweening), written from this project's callers: only the members the game
// calls, each doing its real work. Tweens run on the engine's simulated time (Time.deltaTime), driven as
// DOTween drives them: by a hidden updater component on a "[DOTween]" object kept with DontDestroyOnLoad,
// made on first use and forgotten by Host.Reset(). A tween captures its start value on its first step,
// reaches its end value exactly on its last step, then runs OnComplete once; a tween whose target has
// been destroyed stops silently; a killed tween runs no more callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween also has LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>The curves the project names, plus DOTween's default (OutQuad) and its neighbours.</summary>
    public enum Ease { Linear, InQuad, OutQuad, InOutQuad }

    /// <summary>
    /// DOTween also has a WorldAxisAdd mode, which this stub lacks.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    public enum PathType { Linear, CatmullRom }

    /// <summary>How a path tween orients its target; this project never asks for orientation, so it only selects.</summary>
    public enum PathMode { Full3D, Sidescroller2D }

    public abstract class Tween
    {
        const double Epsilon = 1e-6;

        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete, onStepComplete;
        internal bool active = true, started, completed, sequenced;
        internal double elapsed;
        int currentLoop, completedLoops;

        internal double FullDuration { get { return loops < 0 ? double.PositiveInfinity : (double)duration * loops; } }

        internal bool TargetAlive()
        {
            var unityTarget = target as UnityEngine.Object;
            return ReferenceEquals(unityTarget, null) || unityTarget != null;
        }

        /// <summary>Captures the start values, on the first step.</summary>
        internal abstract void Startup();

        /// <summary>Sets the state at the eased fraction of one loop: exactly 0 is the start, exactly 1 the end.</summary>
        internal abstract void Apply(float eased);

        /// <summary>Puts the tween at the given time since it started (loops included) and runs the callbacks passed.</summary>
        internal void Goto(double time)
        {
            if (!started) { started = true; Startup(); }
            bool end = time >= FullDuration - Epsilon;
            int loop;
            float f;
            if (end) { loop = loops - 1; f = 1f; }
            else if (duration <= 0f) { loop = 0; f = 1f; }
            else
            {
                loop = (int)Math.Floor(time / duration);
                f = (float)((time - (double)loop * duration) / duration);
            }
            if (loop > currentLoop)
            {
                // Finish the loop that was running before starting the next one, as DOTween does.
                Apply(Easing.Evaluate(ease, LoopEnd(currentLoop)));
                if (loopType == LoopType.Restart) Apply(Easing.Evaluate(ease, 0f));
            }
            currentLoop = loop;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1f - f;
            Apply(Easing.Evaluate(ease, f));

            int done = end ? loops : loop;
            if (done < completedLoops) { completedLoops = done; completed = false; }
            while (completedLoops < done && active)
            {
                completedLoops++;
                TweenManager.Fire(onStepComplete);
            }
            if (end && !completed && active)
            {
                completed = true;
                TweenManager.Fire(onComplete);
            }
        }

        float LoopEnd(int loop) { return loopType == LoopType.Yoyo && loop % 2 == 1 ? 0f : 1f; }
    }

    /// <summary>A tween of one value of one target; the value's getter and setter come from the DO… shortcut.</summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> build;
        Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> build)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.build = build;
        }

        internal override void Startup() { apply = build(); }
        internal override void Apply(float eased) { apply(eased); }
    }

    public sealed class Sequence : Tween
    {
        struct Child
        {
            public Tween tween;
            public double start, end;
        }

        readonly List<Child> children = new List<Child>();
        double lastTime;

        internal Sequence() { ease = Ease.Linear; }

        internal IEnumerable<Tween> Children { get { foreach (var c in children) yield return c.tween; } }

        /// <summary>Adds the tween at the end of the sequence; the sequence drives it from then on.</summary>
        public Sequence Append(Tween t)
        {
            if (t == null || !t.active || t.sequenced || t == this || started) return this;
            TweenManager.Detach(t);
            t.sequenced = true;
            if (t.loops < 0) t.loops = 1;
            children.Add(new Child { tween = t, start = duration, end = duration + t.FullDuration });
            duration = (float)(duration + t.FullDuration);
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float eased)
        {
            double time = eased * (double)duration;
            double from = lastTime;
            bool backward = time < from;
            lastTime = time;
            double low = backward ? time : from, high = backward ? from : time;
            for (int k = 0; k < children.Count; k++)
            {
                Child c = children[backward ? children.Count - 1 - k : k];
                if (c.end < low || c.start > high) continue;
                if (!c.tween.active || !c.tween.TargetAlive()) continue;
                c.tween.Goto(Math.Min(c.end - c.start, Math.Max(0.0, time - c.start)));
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        /// <summary>Kills the running tweens whose target is the given object (the object passed to the DO… shortcut).</summary>
        public static int Kill(object targetOrId)
        {
            // Matches only a tween's target, by reference, and takes no complete flag; DOTween's
            // Kill(targetOrId, complete) also matches ids set with SetId and can complete tweens
            // before killing them.
            int count = 0;
            foreach (var t in TweenManager.Running())
                if (t.active && ReferenceEquals(t.target, targetOrId)) { TweenManager.Kill(t, false); count++; }
            return count;
        }

        public static int KillAll()
        {
            // Takes no argument, unlike DOTween's KillAll(complete), which can complete each tween
            // before killing it.
            int count = 0;
            foreach (var t in TweenManager.Running())
                if (t.active) { TweenManager.Kill(t, false); count++; }
            return count;
        }

        /// <summary>Forgets every tween, no callbacks.</summary>
        public static void Clear() { KillAll(); }
    }

    /// <summary>The hidden updater: one per world, its Update advances every running tween.</summary>
    sealed class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Steps every tween by Time.deltaTime alone; DOTween also scales this by DOTween.timeScale
        /// and by each tween's own timeScale, neither of which exists in this stub.
        /// </summary>
        void Update() { TweenManager.Update(Time.deltaTime); }
    }

    static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent updater;

        static TweenManager() { Host.OnReset += Reset; }

        static void Reset()
        {
            foreach (var t in tweens) t.active = false;
            tweens.Clear();
            updater = null;
        }

        static void EnsureUpdater()
        {
            if (updater != null) return;
            var go = new GameObject("[DOTween]");
            updater = go.AddComponent<DOTweenComponent>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }

        internal static void Add(Tween t)
        {
            EnsureUpdater();
            tweens.Add(t);
        }

        internal static void Detach(Tween t) { tweens.Remove(t); }

        internal static Tween[] Running() { return tweens.ToArray(); }

        internal static void Update(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                if (!t.TargetAlive()) { Kill(t, false); continue; }
                t.elapsed += dt;
                t.Goto(t.elapsed);
                if (t.completed && t.active) Kill(t, false);
            }
        }

        internal static void Kill(Tween t, bool complete)
        {
            if (!t.active) return;
            if (complete && !t.completed && t.loops >= 0 && t.TargetAlive())
            {
                t.elapsed = t.FullDuration;
                t.Goto(t.elapsed);
            }
            Deactivate(t);
            tweens.Remove(t);
        }

        static void Deactivate(Tween t)
        {
            t.active = false;
            if (t is Sequence s) foreach (var child in s.Children) Deactivate(child);
        }

        /// <summary>Runs a callback; an exception in it is logged as Unity logs the game's errors and the tweens go on.</summary>
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e)
            {
                Host.Errors.Add(e);
                Host.Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }
    }

    static class Easing
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                default: return t;
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>loops -1 repeats for ever; Yoyo plays every other loop backwards.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || !t.active || t.started || t.sequenced) return t;
            t.loops = loops < -1 ? -1 : (loops == 0 ? 1 : loops);
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t == null || !t.active) return t;
            t.ease = ease;
            return t;
        }

        /// <summary>Runs once, when the tween has played all its loops.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t == null || !t.active) return t;
            t.onComplete = action;
            return t;
        }

        /// <summary>Runs at the end of every loop, before OnComplete.</summary>
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t == null || !t.active) return t;
            t.onStepComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete, it first jumps to its end and runs its callbacks.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.sequenced) return;
            TweenManager.Kill(t, complete);
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(UnityEngine.Object target, float duration, Func<Action<float>> build)
        {
            var t = new Tweener(target, duration, build);
            TweenManager.Add(t);
            return t;
        }

        static float Lerp(float a, float b, float e) { return e == 0f ? a : (e == 1f ? b : a + (b - a) * e); }
        static Vector3 Lerp(Vector3 a, Vector3 b, float e) { return e == 0f ? a : (e == 1f ? b : Vector3.LerpUnclamped(a, b, e)); }
        static Color Lerp(Color a, Color b, float e) { return e == 0f ? a : (e == 1f ? b : Color.LerpUnclamped(a, b, e)); }
        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }
        static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v; }

        // ---- Transform: move ----

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                Vector3 start = target.position;
                return e => target.position = Snap(Lerp(start, endValue, e), snapping);
            });
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                float start = target.position.x;
                return e => { Vector3 p = target.position; p.x = Snap(Lerp(start, endValue, e), snapping); target.position = p; };
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                float start = target.position.y;
                return e => { Vector3 p = target.position; p.y = Snap(Lerp(start, endValue, e), snapping); target.position = p; };
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                return e => target.localPosition = Snap(Lerp(start, endValue, e), snapping);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                float start = target.localPosition.x;
                return e => { Vector3 p = target.localPosition; p.x = Snap(Lerp(start, endValue, e), snapping); target.localPosition = p; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                float start = target.localPosition.y;
                return e => { Vector3 p = target.localPosition; p.y = Snap(Lerp(start, endValue, e), snapping); target.localPosition = p; };
            });
        }

        // ---- Transform: rotate and scale ----

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, false);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, true);
        }

        /// <summary>Fast takes the shortest way per axis, FastBeyond360 turns by end minus start,
        /// LocalAxisAdd turns by the given angles about the local axes (DOTween's QuaternionPlugin).</summary>
        static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            return Make(target, duration, () =>
            {
                Quaternion startRot = local ? target.localRotation : target.rotation;
                Vector3 start = startRot.eulerAngles;
                Vector3 change;
                if (mode == RotateMode.Fast)
                {
                    Vector3 end = endValue;
                    if (end.x > 360f) end.x %= 360f;
                    if (end.y > 360f) end.y %= 360f;
                    if (end.z > 360f) end.z %= 360f;
                    change = new Vector3(Shortest(end.x - start.x), Shortest(end.y - start.y), Shortest(end.z - start.z));
                }
                else if (mode == RotateMode.FastBeyond360) change = endValue - start;
                else change = endValue;

                if (mode == RotateMode.LocalAxisAdd)
                    return e =>
                    {
                        Quaternion q = e == 0f ? startRot : startRot * Quaternion.Euler(change * e);
                        if (local) target.localRotation = q; else target.rotation = q;
                    };
                return e =>
                {
                    if (e == 0f) { if (local) target.localRotation = startRot; else target.rotation = startRot; return; }
                    Vector3 v = e == 1f ? endValue : start + change * e;
                    if (local) target.localEulerAngles = v; else target.eulerAngles = v;
                };
            });
        }

        static float Shortest(float change)
        {
            float abs = change > 0f ? change : -change;
            if (abs > 180f) change = change > 0f ? -(360f - abs) : 360f - abs;
            return change;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return e => target.localScale = Lerp(start, endValue, e);
            });
        }

        // ---- Transform: paths ----

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
        {
            return FollowPath(target, path, duration, pathType, resolution, false);
        }

        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
        {
            return FollowPath(target, path, duration, pathType, resolution, true);
        }

        /// <summary>From the current position through the waypoints at constant speed; CatmullRom is sampled
        /// <paramref name="resolution"/> times per segment, its end control points mirrored.</summary>
        static Tweener FollowPath(Transform target, Vector3[] path, float duration, PathType pathType, int resolution, bool local)
        {
            Vector3[] waypoints = (Vector3[])(path ?? new Vector3[0]).Clone();
            return Make(target, duration, () =>
            {
                var wps = new List<Vector3> { local ? target.localPosition : target.position };
                wps.AddRange(waypoints);
                List<Vector3> points = pathType == PathType.CatmullRom && wps.Count > 2 ? CatmullRom(wps, Math.Max(1, resolution)) : wps;
                var lengths = new double[points.Count];
                for (int i = 1; i < points.Count; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
                double total = lengths[points.Count - 1];
                return e =>
                {
                    Vector3 p;
                    if (e == 0f) p = points[0];
                    else if (e == 1f || total <= 0.0) p = points[points.Count - 1];
                    else
                    {
                        double d = e * total;
                        int i = 1;
                        while (i < points.Count - 1 && lengths[i] < d) i++;
                        double seg = lengths[i] - lengths[i - 1];
                        p = seg <= 0.0 ? points[i] : Vector3.LerpUnclamped(points[i - 1], points[i], (float)((d - lengths[i - 1]) / seg));
                    }
                    if (local) target.localPosition = p; else target.position = p;
                };
            });
        }

        static List<Vector3> CatmullRom(List<Vector3> wps, int resolution)
        {
            int n = wps.Count;
            var points = new List<Vector3> { wps[0] };
            for (int i = 0; i < n - 1; i++)
            {
                Vector3 a = i == 0 ? wps[0] * 2f - wps[1] : wps[i - 1];
                Vector3 b = wps[i], c = wps[i + 1];
                Vector3 d = i + 2 < n ? wps[i + 2] : wps[n - 1] * 2f - wps[n - 2];
                for (int s = 1; s < resolution; s++)
                {
                    float u = (float)s / resolution;
                    points.Add(0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b));
                }
                points.Add(c);
            }
            return points;
        }

        // ---- Transform: shake ----

        /// <summary>Shakes the local position in the XY plane (DOTween ignores Z here): vibrato × duration
        /// random offsets, fading out, each leg longer than the last, back to the start position at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness)
        {
            Tweener tween = Make(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                int count = Math.Max(2, (int)(vibrato * duration));
                var offsets = new Vector3[count + 1];
                var times = new float[count + 1];
                float sum = 0f;
                for (int i = 1; i <= count; i++) { sum += i; times[i] = sum; }
                for (int i = 1; i <= count; i++) times[i] /= sum;
                times[count] = 1f;
                float angle = UnityEngine.Random.Range(0f, 360f);
                for (int i = 1; i < count; i++)
                {
                    if (i > 1) angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                    float magnitude = strength * (1f - (float)(i - 1) / count);
                    float rad = angle * Mathf.Deg2Rad;
                    offsets[i] = new Vector3((float)Math.Cos(rad) * magnitude, (float)Math.Sin(rad) * magnitude, 0f);
                }
                return e =>
                {
                    if (e <= 0f || e >= 1f) { target.localPosition = start; return; }
                    int i = 1;
                    while (i < count && times[i] < e) i++;
                    float u = (e - times[i - 1]) / (times[i] - times[i - 1]);
                    target.localPosition = start + Vector3.LerpUnclamped(offsets[i - 1], offsets[i], u);
                };
            });
            tween.ease = Ease.Linear;
            return tween;
        }

        // ---- SpriteRenderer, UI graphics, Outline ----

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float start = target.color.a;
                return e => { Color c = target.color; c.a = Lerp(start, endValue, e); target.color = c; };
            });
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Color start = target.color;
                return e => target.color = Lerp(start, endValue, e);
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float start = target.color.a;
                return e => { Color c = target.color; c.a = Lerp(start, endValue, e); target.color = c; };
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Color start = target.color;
                return e => target.color = Lerp(start, endValue, e);
            });
        }

        public static Tweener DOColor(this Outline target, Color endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Color start = target.effectColor;
                return e => target.effectColor = Lerp(start, endValue, e);
            });
        }
    }
}
