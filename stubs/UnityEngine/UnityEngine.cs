// A plain stand-in for the Unity engine: only what the scripts in src/ call and a run of them needs.
// Its scene and clock are statics; it has no physics and no rendering.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.scene.Where(go => go.activeSelf).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found != null);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new();
        readonly List<Component> components = new();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject()
        {
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity's SetActive would also run OnEnable or OnDisable on
        /// the scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Nothing runs on the new script here, unlike Unity, which calls Awake as soon as
            // AddComponent adds a script.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method on each script of the object, as Unity's messages do.
        public void SendMessage(string methodName, object value = null)
        {
            // A script with no method of that name is skipped silently, unlike Unity, whose
            // SendMessage by default logs an error when no script receives the message.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new();

        public Transform parent
        {
            get;
            set
            {
                field?.children.Remove(this);
                field = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Time.invokes.Add((Time.time + time, this, methodName));

        internal void Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public static class Time
    {
        internal static readonly List<(float due, MonoBehaviour script, string methodName)> invokes = new();
        internal static float time;

        public static float deltaTime { get; private set; }

        // Moves the clock on by one frame and runs the Invoke calls that have come due.
        public static void Advance(float frameTime)
        {
            time += frameTime;
            deltaTime = frameTime;
            var due = invokes.Where(call => call.due <= time).ToList();
            invokes.RemoveAll(call => call.due <= time);
            foreach (var call in due)
            {
                call.script.Call(call.methodName, null);
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();

        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    [System.Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezeRotation = 112 }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool useGravity = true;
        public Vector3 velocity;

        public bool freezeRotation
        {
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        // Unit mass: an impulse changes the velocity by itself.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Collision { }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class MeshRenderer : Behaviour { }
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }
}
