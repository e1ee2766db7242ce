// A plain stand-in for the Unity engine: input, camera and ray casts, animation, sound, rendering,
// 2D bodies, UI and scene loading, with the members that the game's scripts call. Nothing is
// simulated, drawn or heard: Animator.Play, PlayOneShot and LoadScene keep what they were given and
// print a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Space, Escape }

    /// <summary>What the host sets with PressKey and Click holds for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>();

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKeyDown => keys.Count + buttons.Count > 0;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);

        public static void PressKey(KeyCode key) => keys.Add(key);

        public static void Click(int button, Vector3 position)
        {
            buttons.Add(button);
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
        }
    }

    public record struct Ray(Vector3 origin, Vector3 direction);

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A plain orthographic mapping: a screen unit is a world unit, the screen's origin at the camera, looking along +z.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, pos.y, 0), Vector3.forward);
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest box collider of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var box in Host.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                var low = box.transform.position - box.size * 0.5f;
                var high = low + box.size;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { low.x, low.y, low.z }, hi = { high.x, high.y, high.z };
                float near = 0, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * near };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animator : Component
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
            Debug.Log(gameObject.name + " plays " + stateName);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>The clip last played.</summary>
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            this.clip = clip;
            Debug.Log(gameObject.name + " sounds " + clip.name);
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Rigidbody2D : Component
    {
        /// <summary>The forces added up.</summary>
        public Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The name of the scene last loaded.</summary>
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            Debug.Log("Scene " + sceneName + " loads");
        }
    }
}
