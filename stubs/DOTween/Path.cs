// Stand-in for the DOTween plug-in's path tweens (DG.Tweening.Plugins.Core.PathCore, DG.Tweening.Plugins.Options):
// a path through waypoints, straight or Catmull-Rom, walked at constant speed by its length.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// Empty in this stub, unlike DOTween's PathOptions, which holds a path tween's settings such
    /// as its orientation and locked axes.
    /// </summary>
    public struct PathOptions { }
    /// <summary>
    /// Internal in this stub, while DOTween's NoOptions is public.
    /// </summary>
    internal struct NoOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        readonly Vector3[] pts;
        readonly float[] lengths;   // length of the polyline up to each sample
        internal readonly float length;

        internal Path(PathType type, Vector3[] wps, int resolution)
        {
            var list = new List<Vector3> { wps[0] };
            int steps = type == PathType.CatmullRom ? Math.Max(resolution, 1) : 1;
            for (int i = 0; i + 1 < wps.Length; i++)
            {
                Vector3 p0 = wps[Math.Max(i - 1, 0)], p1 = wps[i], p2 = wps[i + 1], p3 = wps[Math.Min(i + 2, wps.Length - 1)];
                for (int s = 1; s <= steps; s++)
                    list.Add(steps == 1 ? p2 : CatmullRom(p0, p1, p2, p3, (float)s / steps));
            }
            pts = list.ToArray();
            lengths = new float[pts.Length];
            for (int i = 1; i < pts.Length; i++) lengths[i] = lengths[i - 1] + (pts[i] - pts[i - 1]).magnitude;
            length = lengths[lengths.Length - 1];
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t, t3 = t2 * t;
            return ((p1 * 2f) + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
        }

        // The point at a fraction (0..1) of the path's length.
        internal Vector3 GetPoint(float perc)
        {
            if (length <= 0) return pts[0];
            float d = Mathf.Clamp01(perc) * length;
            int i = Array.BinarySearch(lengths, d);
            if (i >= 0) return pts[i];
            i = ~i;
            if (i >= pts.Length) return pts[pts.Length - 1];
            float seg = lengths[i] - lengths[i - 1];
            return Vector3.Lerp(pts[i - 1], pts[i], seg > 0 ? (d - lengths[i - 1]) / seg : 0);
        }
    }
}
