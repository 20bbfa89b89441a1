// Stand-in for the engine (Unity): objects, components and the transform tree, with only the
// members that the scripts, the example and the tests use. Nothing is drawn: renderer parts only
// hold what is set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A missing or destroyed object is false.</summary>
        public static implicit operator bool(Object o) => o != null && !((o as Component)?.gameObject ?? o).destroyed;

        /// <summary>Removes the object with its children at once.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj == null) return;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.IsChildOf(obj.transform)).ToArray())
            {
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
        }

        /// <summary>The components of type T on active objects, in the order they were added.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Position and rotation relative to the parent; world values follow it.</summary>
    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Turns in local space.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>Turns about a world axis through point, moving the position with it.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);

        public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    /// <summary>The collider that Physics.Raycast hits: a sphere about the object's position.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Camera : Component
    {
        const float fieldOfView = 60;

        /// <summary>The camera on the active object "Main Camera".</summary>
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

        /// <summary>From the camera through that pixel, counted from the bottom left.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
            var local = new Vector3((2 * pos.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * pos.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        /// <summary>The pixel that a world point falls on; z is its depth before the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            float tan = MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3((local.x / local.z / tan * Screen.height / Screen.width + 1) * Screen.width / 2,
                (local.y / local.z / tan + 1) * Screen.height / 2, local.z);
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}
