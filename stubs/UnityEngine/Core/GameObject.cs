// Stands in for the Unity engine (headless): GameObject, with activation and component lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool keep;      // DontDestroyOnLoad (on a root)
        internal bool prefab;    // a loaded placeholder asset: never in the world
        internal bool auto;      // placeholder: missing children and components are made on demand
        Transform _transform;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { }
        internal GameObject(string name, bool rect, bool root)
        {
            this.name = name;
            _transform = rect ? new RectTransform() : new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (root) Host.AddRoot(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when setting a tag that is not defined.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value; } }
        public bool CompareTag(string t) { return _tag == t; }
        public bool activeSelf { get { return activeSelf_; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (var t = _transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelf_) return false;
                    if (t.parent == null && t.gameObject.prefab) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            // Only Awake is sent on activation here, and nothing on deactivation; Unity also sends
            // OnEnable and OnDisable to the behaviours affected.
            if (!was && activeInHierarchy) ActivateTree();
            else if (was && !activeInHierarchy) DeactivateTree();
        }

        // Awake for every component in the subtree that is now active and has not had it, parents first.
        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) mb.DoAwake();
            foreach (var child in _transform.children.ToArray()) child.gameObject.ActivateTree();
        }

        internal void DeactivateTree()
        {
            foreach (var c in components)
                if (c is MonoBehaviour mb) Host.StopCoroutines(mb);
            foreach (var child in _transform.children) if (child.gameObject.activeSelf_) child.gameObject.DeactivateTree();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return _transform;
            if (!(_transform is RectTransform) && (type == typeof(RectTransform) || type == typeof(Canvas) || type.Namespace == "UnityEngine.UI"))
                SwapToRect();
            if (type == typeof(RectTransform)) return _transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Host.Track(mb);
                if (activeInHierarchy) mb.DoAwake();
            }
            return c;
        }

        void SwapToRect()
        {
            var old = _transform;
            var rt = new RectTransform();
            rt.gameObject = this;
            rt.CopyLocal(old);
            rt.TakePlaceOf(old);
            _transform = rt;
            components[components.IndexOf(old)] = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>() { return (T)Get(typeof(T)); }

        internal object Get(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            // On a placeholder this adds the missing component instead of giving null, as Unity's
            // GetComponent would.
            if (auto && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                return AddComponent(type);
            return null;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int i = path.IndexOf('/');
                foreach (var r in Host.Roots)
                    if (r.name == path.Substring(0, i) && r.activeInHierarchy)
                    {
                        var t = r.transform.Lookup(path.Substring(i + 1), false);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in Host.AllActive()) if (go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here, unlike Unity, which throws for a tag not in its
            // tag list.
            foreach (var go in Host.AllActive()) if (go._tag == tag) return go;
            return null;
        }
    }
}
