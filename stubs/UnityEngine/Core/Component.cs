// Stands in for the Unity engine (headless): Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
        public Transform transform { get { return gameObject_.transform; } }
        public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }
        public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }
        public bool CompareTag(string t) { return gameObject_.CompareTag(t); }
        public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
        public void SendMessage(string methodName, object value)
        {
            // A message with no receiver passes silently here, unlike Unity, which by default logs
            // an error for it.
            foreach (var c in gameObject_.components.ToArray())
                if (c is MonoBehaviour mb) Host.Send(mb, methodName, value);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabled_ = true;
        public bool enabled { get { return enabled_; } set { enabled_ = value; } }
    }

    public class YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void DoAwake()
        {
            if (awoken) return;
            awoken = true;
            Host.Send(this, "Awake");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject_.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { Host.StopCoroutines(this); }
        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
    }
}
