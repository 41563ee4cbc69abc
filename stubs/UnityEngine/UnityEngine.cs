// Stands in for the Unity engine, which can't be had here: only the members the game's scripts and
// the start call. A frame starts new behaviours, moves bodies, sends trigger enters, runs Update and
// removes what was destroyed; there is no rendering and no other physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The base of what a scene holds; Instantiate and Destroy change the running scene.
    /// </summary>
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Engine.dead.Add(obj);
        }
    }

    /// <summary>
    /// A tagged thing in the scene made of components, a Transform first; a new one joins the scene.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";

        public List<Component> components = new List<Component>();

        public GameObject()
        {
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Where an object stands and how it is scaled.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;

        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// A body that moves its object by its velocity every frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => new Vector2(transform.position.x, transform.position.y);
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position) => this.position = position;
    }

    /// <summary>
    /// A trigger box: its size times its object's localScale, centred on the object.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position, scale = transform.localScale, otherScale = other.transform.localScale;
            return Math.Abs(a.x - b.x) * 2 < size.x * scale.x + other.size.x * otherScale.x
                && Math.Abs(a.y - b.y) * 2 < size.y * scale.y + other.size.y * otherScale.y;
        }
    }

    /// <summary>
    /// A script; its Start, Update and OnTriggerEnter2D are found by name, private or not.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    /// <summary>
    /// A point or direction in the plane.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    /// <summary>
    /// A point in space.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    /// <summary>
    /// A rotation; the scripts only ask for none.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity;
    }

    /// <summary>
    /// The keys held and axis values set for the frames to come.
    /// </summary>
    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();

        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(string name) => keys.Contains(name);

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    }

    /// <summary>
    /// The scene's clock, going on by a fixed step each frame.
    /// </summary>
    public static class Time
    {
        public static float time;

        public static float deltaTime = 0.02f;
    }

    /// <summary>
    /// Random numbers for the spawns.
    /// </summary>
    public static class Random
    {
        static System.Random generator = new System.Random();

        // From a toward b, b left out, either way round: Range(-15, -20) gives -19 to -15.
        public static int Range(int a, int b) => a + (int)(generator.NextDouble() * (b - a));

        public static float Range(float a, float b) => a + (float)generator.NextDouble() * (b - a);
    }

    /// <summary>
    /// Holds the running scene and plays it a frame at a time, as the engine's loop does for these scripts.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        internal static HashSet<GameObject> dead = new HashSet<GameObject>();

        static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();

        public static void Clear()
        {
            objects.Clear();
            overlapping.Clear();
            Time.time = 0;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var live = objects.ToList();
            var behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                var position = body.position;
                position.x += body.velocity.x * Time.deltaTime;
                position.y += body.velocity.y * Time.deltaTime;
                body.position = position;
            }
            var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (colliders[i].Overlaps(colliders[j]) && now.Add(pair) && !overlapping.Contains(pair))
                    {
                        Enter(colliders[i], colliders[j]);
                        Enter(colliders[j], colliders[i]);
                    }
                }
            }
            overlapping = now;
            foreach (var behaviour in behaviours)
            {
                behaviour.Send("Update");
            }
            objects.RemoveAll(dead.Contains);
            dead.Clear();
        }

        static void Enter(Collider2D collider, Collider2D other)
        {
            foreach (var behaviour in collider.gameObject.components.OfType<MonoBehaviour>())
            {
                behaviour.Send("OnTriggerEnter2D", other);
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A line of text on screen; here only its string.
    /// </summary>
    public class Text : Component
    {
        public string text;
    }
}
