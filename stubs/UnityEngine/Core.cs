// A plain stand-in for the Unity engine: objects, components, messages and the frame loop that the
// engine runs for a scene. Only what the game's scripts call, plus Host, the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;

        /// <summary>Copies the object with all its components; a component's copy is the same component on the copied object.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.components.Clear();
            copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
            return original is Component c ? copy.components[source.components.IndexOf(c)] as T : copy as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var t = (copy as GameObject ?? (copy as Component).gameObject).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame, its pending Invokes with it.</summary>
        public static void Destroy(GameObject obj) => Host.destroyed.Add(obj);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method of that name on each MonoBehaviour of the object, with value where it takes a parameter.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                received |= b.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => gameObject.SendMessage(methodName, value, options);

        internal Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour b) b.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the method of that name after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        internal bool Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Turns forward onto the target by the shortest arc (Unity also keeps the up axis upright).</summary>
        public void LookAt(Vector3 worldPosition)
        {
            var d = (worldPosition - position).normalized;
            var c = Vector3.Cross(Vector3.forward, d);
            rotation = d.z < -0.9999f ? new Quaternion(0, 1, 0, 0) : new Quaternion(c.x, c.y, c.z, 1 + d.z).normalized;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>The host's part, which Unity does itself: the scene and its frame loop.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>An empty scene at time zero.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            destroyed.Clear();
            Time.time = 0;
            Input.EndFrame();
            SceneManagement.SceneManager.loadedScene = null;
        }

        /// <summary>An object that is not in the scene, such as a prefab, to be copied with Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>One frame of deltaTime seconds: Start once, Update, due Invokes, LateUpdate, then destroyed objects leave.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b.gameObject.activeSelf)) b.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                i.target.Call(i.method);
            }
            foreach (var b in live.Where(b => b.gameObject.activeSelf)) b.Call("LateUpdate");
            foreach (var g in destroyed)
            {
                objects.Remove(g);
                invokes.RemoveAll(i => i.target.gameObject == g);
            }
            destroyed.Clear();
            Input.EndFrame();
        }
    }
}
