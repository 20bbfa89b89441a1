// Stand-in for the engine (Unity): the frame loop, time, input, raycasts and the application,
// with only the members that the scripts, the example and the tests use. PlayerLoop is what the
// host calls to run the scene; it is not the engine's own class of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Empties the scene and lets go of every key, for a new scene.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            Input.held.Clear();
            Application.quitting = false;
        }

        /// <summary>
        /// One frame: Awake for every new script on an active object (again while Awake switches
        /// more on), then Start for each, then one FixedUpdate and one Update. Returns false once
        /// Application.Quit was called.
        /// </summary>
        public static bool Step()
        {
            bool woke = true;
            while (woke)
            {
                woke = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
                {
                    b.awoken = woke = true;
                    Call(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                {
                    Call(b, method);
                }
            }
            Time.frameCount++;
            return !Application.quitting;
        }

        // Taken one by one, so that what a script switches off or destroys is not called after.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray().Where(b => b.gameObject.activeInHierarchy);

        static void Call(MonoBehaviour b, string method)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")");
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Space = 32, A = 97, C = 99, X = 120, Y = 121, Z = 122, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324,
    }

    public static class Input
    {
        // Each held key, mouse buttons as Mouse0 and up, with the frame it went down in.
        internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

        /// <summary>In pixels from the bottom left.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);
        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out int frame) && frame == Time.frameCount;
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>Holds or lets go of a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else held.TryAdd(key, Time.frameCount);
        }
    }

    public static class Screen
    {
        public static int width => 1600;
        public static int height => 900;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = Vector3.From(N.Vector3.Normalize(direction.ToNumerics()));
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int bits) => new LayerMask { value = bits };
    }

    public static class Physics
    {
        /// <summary>The nearest sphere of an active object in the layer mask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            N.Vector3 d = ray.direction.ToNumerics();
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
            {
                foreach (SphereCollider c in g.components.OfType<SphereCollider>())
                {
                    N.Vector3 oc = (ray.origin - c.transform.position).ToNumerics();
                    float b = N.Vector3.Dot(oc, d), disc = b * b - oc.LengthSquared() + c.radius * c.radius;
                    float t = disc < 0 ? -1 : -b - MathF.Sqrt(disc);
                    if (t >= 0 && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    {
                        hitInfo = new RaycastHit { collider = c, distance = t };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Debug
    {
        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        internal static bool quitting;

        /// <summary>The running program's folder; StreamingAssets is copied beside it.</summary>
        public static string dataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

        /// <summary>The host stops after this frame.</summary>
        public static void Quit() => quitting = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static bool enabled { get; set; }
    }
}

// Named by parts_behaviour's using; no script calls into it.
namespace UnityEngine.SceneManagement
{
}
