// Stands in for the Unity engine (headless): cameras, canvases, renderers, sound, animation, lights and physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (var go in Host.AllActive())
                    if (go.CompareTag("MainCamera"))
                        foreach (var c in go.components) if (c is Camera cam && !cam.destroyed && cam.enabled) return cam;
                return null;
            }
        }

        // Orthographic: the screen maps onto the view rectangle around the camera, turned as the camera is.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Every camera is treated as orthographic here, unlike Unity, where a perspective
            // camera maps through its field of view.
            return transform.position + transform.rotation * new Vector3((p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               (p.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            return new Vector3((l.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                               (l.y / (2 * orthographicSize) + 0.5f) * Screen.height, l.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The camera is ignored and the result is always true, unlike Unity, which returns
            // false when the point misses the rectangle's plane.
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material _material;
        Material[] _materials;
        public Material material { get { return _material ?? (_material = new Material { name = name }); } }
        public Material[] materials { get { return _materials ?? (_materials = new[] { material }); } }
        /// <summary>
        /// sharedMaterials returns the same array as materials, unlike Unity, where material and
        /// materials give per-renderer copies and sharedMaterials gives the shared assets.
        /// </summary>
        public Material[] sharedMaterials { get { return materials; } }
    }

    public sealed class SpriteRenderer : Renderer { public Sprite sprite; }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SkinnedMeshRenderer : Renderer { }

    public sealed class LineRenderer : Renderer
    {
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[0];
        public int numPositions { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPositions(Vector3[] points) { Array.Copy(points, positions, Math.Min(points.Length, positions.Length)); }
    }

    public enum LightShadows { None, Hard, Soft }
    public sealed class Light : Behaviour { public LightShadows shadows; }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public float pitch = 1f;
        bool playing;
        float endsAt;
        public bool isPlaying { get { return playing && (loop || Time.realtimeSinceStartup < endsAt); } }
        public void Play() { playing = true; endsAt = Time.realtimeSinceStartup + (clip == null ? 0f : clip.length); }
        public void Stop() { playing = false; }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetInteger(string name, int value) { values[name] = value; }
        public void SetBool(string name, bool value) { values[name] = value; }
    }

    public sealed class AnimationState { public float speed = 1f; }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState(); return s; }
        }
        /// <summary>
        /// Play always returns true and plays nothing, unlike Unity, which returns false when there
        /// is no clip to play.
        /// </summary>
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
        public void Stop() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            // The box's rotation is ignored, so a turned box is still tested along the world axes,
            // unlike Unity's oriented BoxCollider.
            var c = transform.TransformPoint(center);
            var s = Vector3.Scale(size, transform.lossyScale);
            var h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            min = c - h; max = c + h;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    // Axis-aligned boxes only: enough for the shells, the fish and the map's edges.
    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Live()
        {
            var list = new List<BoxCollider>();
            foreach (var go in Host.AllActive())
                foreach (var c in go.components)
                    if (c is BoxCollider b && b.enabled && !b.destroyed) list.Add(b);
            return list;
        }

        // Each frame, pairs that begin to overlap send OnTriggerEnter to both sides.
        internal static void Step()
        {
            var list = Live();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var min = new Vector3[list.Count];
            var max = new Vector3[list.Count];
            for (int i = 0; i < list.Count; i++) list[i].Bounds(out min[i], out max[i]);
            var enter = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[i].gameObject == list[j].gameObject) continue;
                    if (min[i].x > max[j].x || min[j].x > max[i].x || min[i].y > max[j].y || min[j].y > max[i].y
                        || min[i].z > max[j].z || min[j].z > max[i].z) continue;
                    var pair = (list[i], list[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair)) enter.Add(pair);
                }
            touching = now;
            // Only entry is sent: there is no OnTriggerStay or OnTriggerExit, and isTrigger and
            // rigidbodies are never checked, unlike Unity.
            foreach (var (a, b) in enter)
            {
                Trigger(a, b);
                Trigger(b, a);
            }
        }

        static void Trigger(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            foreach (var c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Host.Send(mb, "OnTriggerEnter", other);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool hit = false;
            foreach (var b in Live())
            {
                b.Bounds(out var min, out var max);
                if (Slab(ray, min, max, out float d) && d <= best)
                {
                    best = d; hit = true;
                    hitInfo = new RaycastHit { collider = b, distance = d, point = ray.origin + ray.direction * d };
                }
            }
            return hit;
        }

        static bool Slab(Ray r, Vector3 min, Vector3 max, out float dist)
        {
            double t0 = 0, t1 = double.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            dist = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
                double a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                if (a > b) { var t = a; a = b; b = t; }
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                if (t0 > t1) return false;
            }
            dist = (float)t0;
            return true;
        }

        internal static void Clear() { touching.Clear(); }
    }
}
