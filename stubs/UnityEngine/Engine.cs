// Stand-in for the Unity player loop: what the engine does between the game's scripts.
// The example and the tests drive it: Step advances one frame, Reset clears everything between runs,
// Prefab makes an object outside the scene, and Wire does what a scene file does for unset fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static double fixedTime;

        internal class Call
        {
            public MonoBehaviour target; public string method; public double due; public float repeat; public int frame;
            public Call(MonoBehaviour target, string method, float delay, float repeat)
            {
                this.target = target; this.method = method; this.repeat = repeat;
                due = Time.now + delay; frame = Time.frameCount;
            }
        }

        /// <summary>Clears objects, prefs, time, input, scenes and the ad stand-ins.</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear(); loads.Clear();
            fixedTime = 0;
            Time.Reset();
            Input.Reset();
            Handheld.vibrations = 0;
            PlayerPrefs.DeleteAll();
            SceneManager.active = new Scene("", 0);
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            GoogleMobileAds.Api.InterstitialAd.shown = 0;
            GoogleMobileAds.Api.InterstitialAd.last = null;
            GoogleMobileAds.Api.BannerView.last = null;
            ChartboostSDK.Chartboost.Reset();
            Advertisements.Advertisement.Reset();
        }

        /// <summary>A GameObject outside the scene, as a prefab asset is: finds see only its copies.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Gives the component's unset public object fields fresh objects of their types, as a scene file
        /// would hold them: GameObjects inactive, components on active objects, strings empty.
        /// </summary>
        public static T Wire<T>(T component) where T : Component
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(component) as Object) continue;
                if (f.FieldType == typeof(string) && f.GetValue(component) == null)
                    f.SetValue(component, "");
                else if (f.FieldType == typeof(GameObject))
                {
                    var go = new GameObject(f.Name);
                    go.SetActive(false);
                    f.SetValue(component, go);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                {
                    var go = new GameObject(f.Name);
                    f.SetValue(component, go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType));
                }
                else if (typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(component, Activator.CreateInstance(f.FieldType));
            }
            return component;
        }

        /// <summary>Runs frames of dt seconds each.</summary>
        public static void Step(float dt = 0.02f, int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame(dt);
        }

        static void Frame(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (Component c in ActiveComponents().Where(c => !c.started).ToList())
            {
                c.started = true;
                if (c.gameObject.Live && !pendingDestroy.Contains(c.gameObject)) Send(c, "Start");
            }
            // Every owed fixed step runs, however long dt is, whereas Unity caps a frame's
            // catch-up at Time.maximumDeltaTime.
            while (fixedTime + Time.fixedDeltaTime <= Time.now + 1e-7)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                foreach (Rigidbody rb in ActiveComponents().OfType<Rigidbody>().ToList())
                    rb.transform.position += rb.velocity * Time.fixedDeltaTime;
            }
            Time.deltaTime = dt * Time.timeScale;
            Broadcast("Update");
            foreach (Coroutine run in coroutines.ToList())
            {
                // Coroutines of deactivated objects still resume here, whereas Unity stops them
                // when their GameObject is deactivated.
                if (coroutines.Contains(run) && run.frame < Time.frameCount && Time.now + 1e-7 >= run.until) Resume(run);
            }
            foreach (Call call in invokes.OrderBy(c => c.due).ToList())
            {
                if (call.frame >= Time.frameCount || call.due > Time.now + 1e-7) continue;
                if (call.target.destroyed) { invokes.Remove(call); continue; }
                if (call.repeat < 0) invokes.Remove(call);
                else { call.due += call.repeat; call.frame = Time.frameCount; }
                Send(call.target, call.method);
            }
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            foreach (AsyncOperation load in loads.ToList()) load.Advance();
            foreach (Object o in pendingDestroy.ToList()) Finish(o);
            pendingDestroy.Clear();
            Input.EndFrame();
        }

        static void Finish(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                foreach (Component c in go.components.ToList()) Finish(c);
                objects.Remove(go);
            }
            else
            {
                Component c = (Component)o;
                // Only OnDisable is sent here, whereas Unity also calls OnDestroy on each
                // destroyed component.
                if (c.gameObject.Live && c.awoken) Send(c, "OnDisable");
                c.gameObject.components.Remove(c);
                coroutines.RemoveAll(r => r.owner == c);
                invokes.RemoveAll(r => r.target == c);
            }
            o.destroyed = true;
        }

        internal static void LoadScene(Scene scene)
        {
            SceneManager.active = scene;
            foreach (GameObject go in objects.Where(g => !g.keepOnLoad).ToList()) Finish(go);
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(o => o.Live).SelectMany(o => o.components).ToList();
        }

        static void Broadcast(string message)
        {
            foreach (Component c in ActiveComponents())
            {
                if (c.started && c.gameObject.Live && !c.destroyed) Send(c, message);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a message by name, whatever its access, in base classes too.</summary>
        internal static void Send(Component c, string name, object value = null)
        {
            if (!found.TryGetValue((c.GetType(), name), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                found[(c.GetType(), name)] = m;
            }
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // A script exception stops the whole run here, whereas Unity logs it and goes on
                // with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Resume(Coroutine run)
        {
            if (!run.routine.MoveNext())
            {
                coroutines.Remove(run);
                return;
            }
            run.frame = Time.frameCount;
            // Any yield other than WaitForSeconds resumes on the next frame, so yielding a nested
            // coroutine or IEnumerator does not wait for it to finish, as it does in Unity.
            run.until = run.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double until;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
