// Stands in for the Unity engine (headless): Transform and RectTransform (hierarchy, sibling order, TRS).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A placeholder's GetChild pads the list with blank children named by their index, unlike
    /// Unity, which throws for an index past the end.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        Vector3 _pos, _euler, _scale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            // On a placeholder, children past the end are made blank, like missing paths.
            while (gameObject.auto && !destroyed && index >= children.Count) Make(children.Count.ToString());
            return children[index];
        }
        internal Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }

        public Transform FindChild(string name) { return Lookup(name, true); }
        public Transform Find(string name) { return Lookup(name, true); }

        // A `/` path of direct children, inactive ones included; on a placeholder a missing step is made.
        internal Transform Lookup(string path, bool make)
        {
            var t = this;
            foreach (var seg in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.gameObject.name == seg) { next = c; break; }
                if (next == null)
                {
                    if (!make || !t.gameObject.auto || t.gameObject.destroyed) return null;
                    next = t.Make(seg);
                }
                t = next;
            }
            return t;
        }

        Transform Make(string childName)
        {
            var go = new GameObject(childName, true, false) { auto = true };
            go.transform.AttachTo(this);
            if (go.activeInHierarchy) go.ActivateTree();
            return go.transform;
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            if (_parent == null) Host.RemoveRoot(gameObject); else _parent.children.Remove(this);
            _parent = null;
            if (p is null || p.destroyed) Host.AddRoot(gameObject);
            else AttachTo(p);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = _parent == null ? Vector3.one : _parent.lossyScale;
                _scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            bool now = gameObject.activeInHierarchy;
            if (!was && now) gameObject.ActivateTree();
            else if (was && !now) gameObject.DeactivateTree();
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        internal void AttachTo(Transform p) { _parent = p; p.children.Add(this); }

        internal void TakePlaceOf(Transform old)
        {
            _parent = old._parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var c in children) c._parent = this;
            old.children.Clear();
        }

        internal virtual void CopyLocal(Transform src) { _pos = src._pos; _euler = src._euler; _scale = src._scale; }

        public void SetSiblingIndex(int index)
        {
            // A root object returns here without moving, unlike Unity, where SetSiblingIndex on a
            // root also reorders the scene's roots.
            if (_parent == null) return;
            var list = _parent.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public Vector3 localPosition { get { return _pos; } set { _pos = value; } }
        public Vector3 localScale { get { return _scale; } set { _scale = value; } }
        public Vector3 localEulerAngles
        {
            get { return _euler; }
            set { _euler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
        }
        internal Quaternion localRotation { get { return Quaternion.Euler(_euler); } set { _euler = value.eulerAngles; } }

        internal Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 eulerAngles
        {
            get { return _parent == null ? _euler : rotation.eulerAngles; }
            set { if (_parent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
        }
        internal Vector3 lossyScale { get { return _parent == null ? _scale : Vector3.Scale(_parent.lossyScale, _scale); } }

        public Vector3 position
        {
            get { return _parent == null ? _pos : _parent.TransformPoint(_pos); }
            set { _pos = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            var n = axis.normalized;
            if (n.x == 0 && n.y == 0 && _euler.x == 0 && _euler.y == 0) localEulerAngles = _euler + new Vector3(0, 0, angle * n.z);
            else localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 _size = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get { return _size; } set { _size = value; } }
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        /// <summary>
        /// Anchors are stored but never read, so rect, the offsets and anchoredPosition come from
        /// sizeDelta, pivot and localPosition alone, unlike Unity, where stretched anchors add the
        /// parent's size and anchoredPosition is measured from the anchor point.
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * _size.x, -pivot.y * _size.y, _size.x, _size.y); } }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - new Vector2(_size.x * pivot.x, _size.y * pivot.y); }
            set
            {
                var d = value - offsetMin;
                _size = _size - d;
                anchoredPosition = anchoredPosition + new Vector2(d.x * (1 - pivot.x), d.y * (1 - pivot.y));
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + new Vector2(_size.x * (1 - pivot.x), _size.y * (1 - pivot.y)); }
            set
            {
                var d = value - offsetMax;
                _size = _size + d;
                anchoredPosition = anchoredPosition + new Vector2(d.x * pivot.x, d.y * pivot.y);
            }
        }

        internal override void CopyLocal(Transform src)
        {
            base.CopyLocal(src);
            if (src is RectTransform r) { _size = r._size; anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; }
        }
    }
}
