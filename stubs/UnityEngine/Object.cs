// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call. Unity is not on this
// machine; every GameObject made joins the one open scene that FrameLoop runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }

        /// <summary>The first T on an active object of the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in FrameLoop.scene)
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            FrameLoop.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>A Transform added before the object gets a parent or children replaces its
        /// Transform, as RectTransform does on a UI object.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        /// <summary>An active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return FrameLoop.scene.Find(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>Calls the named method, private too, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return FrameLoop.StartCoroutine(this, routine);
        }
    }

    /// <summary>Positions are world positions: a parent does not carry its children along.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 position;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parent_; }
            set
            {
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>Turns a local direction by the object's yaw.</summary>
        public Vector3 TransformDirection(Vector3 direction)
        {
            double yaw = localEulerAngles.y * Math.PI / 180;
            return new Vector3((float)(direction.x * Math.Cos(yaw) + direction.z * Math.Sin(yaw)), direction.y,
                (float)(direction.z * Math.Cos(yaw) - direction.x * Math.Sin(yaw)));
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }
}
