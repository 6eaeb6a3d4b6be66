// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// a plain host for the scripts, not the engine. Messages are found by name as Unity finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> all = new List<Object>();
        internal bool destroyed;
        internal bool keepOnLoad;
        private string myName = string.Empty;

        public Object()
        {
            all.Add(this);
        }

        public virtual string name
        {
            get { return myName; }
            set { myName = value; }
        }

        internal static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB) return aliveA == aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && !Alive(this));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            Host.DestroyNow(obj);
        }

        public static void Destroy(Object obj, float seconds)
        {
            if (seconds <= 0) Host.DestroyNow(obj);
            else Host.DestroyLater(obj, Time.time + seconds);
        }

        /// <summary>
        /// Unlike Unity, which keeps only root objects and warns for a child, this stub flags any
        /// live object, whether or not it has a parent.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj is Component c) obj = c.gameObject;
            if (Alive(obj)) obj.keepOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            return Host.Copy(original);
        }

        /// <summary>
        /// Components on inactive GameObjects are left out as in Unity. A GameObject asked for as T
        /// is returned even when inactive, which Unity never does.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in all.ToArray())
            {
                if (o is T t && Alive(o) && (!(o is Component c) || c.gameObject.activeInHierarchy)) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public int layer;
        private readonly Transform myTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            myTransform = (Transform)Host.Attach(this, typeof(Transform));
        }

        public Transform transform
        {
            get { return myTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (myTransform.parent == null || myTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                if (value) Host.Wake(this);
                else Host.Sleep(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Host.Attach(this, typeof(T));
            if (activeInHierarchy) Host.WakeComponent(c);
            return (T)c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Host.Send(this, methodName, null, false, options);
        }

        public void SendMessage(string methodName, object value)
        {
            Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Host.Send(this, methodName, value, true, options);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public Camera camera
        {
            get { return owner.GetComponent<Camera>(); }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && owner.activeInHierarchy)
                {
                    if (value) Host.Enable(this);
                    else Host.Disable(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName, 0);
            return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutines(this, methodName);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object waitingFor;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
