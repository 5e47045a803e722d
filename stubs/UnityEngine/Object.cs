// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour).
// Not Unity: only the members that the game's scripts call, with the engine behaviour they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keepOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            // Only a GameObject original works here: a component original leaves go null and the
            // call throws, unlike Unity, which clones the component's object and returns the
            // cloned component.
            return go.CopyIntoScene(go.transform.position, go.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ((GameObject)original).CopyIntoScene(position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)(Object)Engine.ActiveComponents().FirstOrDefault(c => c is T);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool keepOnLoad;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        internal bool Live { get { return inScene && active && !destroyed; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (Live) c.Wake();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            if (!inScene || destroyed) return;
            foreach (Component c in components.ToList())
            {
                if (value) c.Wake();
                else
                {
                    Engine.Send(c, "OnDisable");
                    Engine.coroutines.RemoveAll(r => r.owner == c);
                }
            }
        }

        /// <summary>Delivers a message, such as a contact that a physics engine would report.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!Live) return;
            foreach (Component c in components.ToList()) Engine.Send(c, methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.Live && o.tag == tag).ToArray();
        }

        internal GameObject CopyIntoScene(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)", false) { tag = tag, active = active };
            copy.components.Clear();
            var map = new Dictionary<object, object> { { this, copy } };
            foreach (Component c in components)
            {
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            copy.transform = (Transform)map[transform];
            foreach (Component k in copy.components) k.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.inScene = true;
            Engine.objects.Add(copy);
            if (copy.active) foreach (Component k in copy.components.ToList()) k.Wake();
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>Awake on first activation, OnEnable on every one.</summary>
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            if (gameObject.activeSelf && !destroyed) Engine.Send(this, "OnEnable");
        }

        internal Component Copy()
        {
            Component k = (Component)MemberwiseClone();
            k.awoken = k.started = k.destroyed = false;
            return k;
        }

        internal virtual void Remap(Dictionary<object, object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Engine.AnyInstance | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v != null && map.TryGetValue(v, out object to)) f.SetValue(this, to);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it false sends no OnDisable and stops nothing,
        /// unlike Unity, where disabling a Behaviour calls OnDisable and stops its Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        /// <summary>Runs in scaled time; a zero delay runs on a later frame.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, time, repeatRate));
        }

        public void CancelInvoke() { Engine.invokes.RemoveAll(c => c.target == this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var run = new Coroutine { owner = this, routine = routine };
            // On an inactive object the coroutine is returned but never run, with no message,
            // unlike Unity, which logs an error and does not start it.
            if (gameObject.Live)
            {
                Engine.coroutines.Add(run);
                Engine.Resume(run);
            }
            return run;
        }

        public void StopAllCoroutines() { Engine.coroutines.RemoveAll(r => r.owner == this); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Only the one-type form exists in this stub; Unity's attribute also takes two or three
        /// types.
        /// </summary>
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
