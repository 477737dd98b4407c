// Stand-in for the DOTween plug-in's extension methods (DG.Tweening): tween settings, tween control,
// and the DO* shortcuts on transforms and UI that the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        // Turns the target to face the point lookAhead (a path fraction) further along the path.
        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t,
            float lookAhead, Vector3? forwardDirection = null, Vector3? up = null)
        {
            // In this stub forwardDirection and up are ignored, and only pitch and yaw are set,
            // with roll held at 0. DOTween uses both to orient the target along the path.
            var tr = (Transform)t.target;
            t.applied = e =>
            {
                Vector3 here = t.endValue.GetPoint(e), dir = t.endValue.GetPoint(e + lookAhead) - here;
                if (dir.magnitude < 1e-4f) dir = here - t.endValue.GetPoint(e - lookAhead);
                if (dir.magnitude < 1e-4f) return;
                float flat = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
                tr.localEulerAngles = new Vector3(-(float)Math.Atan2(dir.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, 0);
            };
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.isPlaying = false; return t; }
        public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
        public static void Kill(this Tween t, bool complete = false) { t.Kill(complete); }

        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (!t.active) return;
            t.elapsedDelay = t.delay;
            bool end = t.SetFull(to);
            t.isPlaying = andPlay;
            if (end) t.Kill(false);
        }

        public static float ElapsedDirectionalPercentage(this Tween t)
        {
            return t.duration > 0 ? t.position / t.duration : 1;
        }

        public static Vector3 PathGetPoint(this Tween t, float pathPercentage)
        {
            var p = t as TweenerCore<Vector3, Path, PathOptions>;
            return p == null ? Vector3.zero : p.endValue.GetPoint(pathPercentage);
        }
    }

    public static class ShortcutExtensions
    {
        internal static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        internal static float Dist(float a, float b) { return Math.Abs(b - a); }
        internal static float Dist(Vector3 a, Vector3 b) { return (b - a).magnitude; }

        internal static Tweener Fl(Component target, Func<float> get, Action<float> set, float end, float duration)
        {
            return DOTween.To(target, get, set, end, duration, Lerp, Dist);
        }

        internal static Tweener V3(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return DOTween.To(target, get, set, end, duration, Vector3.Lerp, Dist);
        }

        /// <summary>
        /// snapping is ignored here and in the other shortcuts of this stub. DOTween rounds the
        /// tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(t, () => t.position, v => t.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Fl(t, () => t.localPosition.x, x => { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Fl(t, () => t.localPosition.y, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return V3(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return Fl(t, () => t.localScale.x, x => { Vector3 s = t.localScale; s.x = x; t.localScale = s; }, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return Fl(t, () => t.localScale.y, y => { Vector3 s = t.localScale; s.y = y; t.localScale = s; }, endValue, duration);
        }

        // Fast: each angle turns the short way round.
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration,
                (a, b, e) => new Vector3(a.x + Turn(a.x, b.x) * e, a.y + Turn(a.y, b.y) * e, a.z + Turn(a.z, b.z) * e), null);
        }

        static float Turn(float from, float to)
        {
            float d = ((to - from) % 360 + 360) % 360;
            return d > 180 ? d - 360 : d;
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform t, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            var p = new Path(pathType, path, resolution);
            var tw = new TweenerCore<Vector3, Path, PathOptions>
            {
                target = t, getter = () => t.localPosition, setter = v => t.localPosition = v, endValue = p,
                duration = duration, lerp = (a, b, e) => b.GetPoint(e), distance = (a, b) => b.length
            };
            DOTween.Add(tw);
            return tw;
        }

        // Moves straight to endValue while hopping numJumps times, jumpPower high, along y.
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            int n = Math.Max(numJumps, 1);
            Tweener move = DOTween.To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration, (a, b, e) =>
            {
                float f = e * n % 1f;
                return Vector3.Lerp(a, b, e) + new Vector3(0, jumpPower * 4 * f * (1 - f), 0);
            }, null).SetEase(Ease.Linear);
            return DOTween.Sequence().Append(move);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Fl(t, () => t.anchoredPosition.x, x => { Vector2 p = t.anchoredPosition; p.x = x; t.anchoredPosition = p; }, endValue, duration);
        }

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Fl(t, () => t.anchoredPosition.y, y => { Vector2 p = t.anchoredPosition; p.y = y; t.anchoredPosition = p; }, endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(t, () => t.sizeDelta, v => t.sizeDelta = v, endValue, duration, Vector2.Lerp, null);
        }

        public static Tweener DOColor(this Text t, Color endValue, float duration)
        {
            return DOTween.To(t, () => t.color, c => t.color = c, endValue, duration, Color.Lerp, null);
        }

        public static Tweener DOColor(this Image t, Color endValue, float duration)
        {
            return DOTween.To(t, () => t.color, c => t.color = c, endValue, duration, Color.Lerp, null);
        }

        public static Tweener DOFillAmount(this Image t, float endValue, float duration)
        {
            // In this stub endValue is tweened as given, whereas DOTween first clamps it to the
            // range 0 to 1.
            return ShortcutExtensions.Fl(t, () => t.fillAmount, f => t.fillAmount = f, endValue, duration);
        }
    }
}
