// A plain stand-in for the Unity engine, written for this game: game objects with tag, activity,
// components, lookups and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined is
    /// set.
    /// </summary>
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool m_ActiveSelf = true;
        /// <summary>Set on a prefab's root: the object and its children stay outside the level.</summary>
        internal bool asset;

        public Transform transform { get; }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Of the component types passed, only RectTransform is looked at, to pick the
            // transform; the others are ignored, whereas Unity adds a component of each listed
            // type.
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>In the running level: not destroyed and not part of a prefab.</summary>
        internal bool IsLive { get { return !destroyed && !transform.root.gameObject.asset; } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (value && !was) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            var mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, new object[0]); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, new[] { value }); }

        public static GameObject Find(string name) { return Engine.Find(go => go.name == name); }
        public static GameObject FindWithTag(string tag) { return Engine.Find(go => go.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property, which does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public static void print(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }

        public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public void StopCoroutine(System.Collections.IEnumerator routine) { Engine.StopCoroutine(routine); }
    }
}
