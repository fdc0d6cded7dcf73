// A plain stand-in for the Unity engine, not Unity: the members the game's scripts call, and a
// small step loop (Scene) that plays the engine's part, so the scripts build and run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        // A zero vector has no direction, so it stays zero.
        public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f < 0 ? -1 : 1;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is exclusive, as for Unity's int overload.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode
    {
        W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        // The keys held now; the example sets them in place of a keyboard.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public class Object
    {
        // Removal waits for the end of the step in which the delay runs out.
        public static void Destroy(GameObject obj, float t)
        {
            obj.destroyTime = Math.Min(obj.destroyTime, Time.time + t);
        }

        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.gameObject.tag);
            copy.components.Clear();
            foreach (Component component in original.gameObject.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            Scene.add(copy);
            return copy.transform;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal readonly List<Component> components = new List<Component>();
        internal float destroyTime = float.PositiveInfinity;

        public GameObject(string tag)
        {
            this.tag = tag;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1: the force changes the velocity over one step.
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Scene.stepTime;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The engine's part: the objects in play, run in fixed steps of game time. No gravity, no
    /// bounce, no rendering.
    /// </summary>
    public static class Scene
    {
        public const float stepTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static void add(GameObject obj) => objects.Add(obj);

        public static void clear()
        {
            objects.Clear();
            touching.Clear();
            Input.held.Clear();
            Time.time = 0;
        }

        public static void run(float seconds)
        {
            // Half a step of slack keeps float error from adding or losing a step.
            float end = Time.time + seconds - stepTime / 2;
            while (Time.time < end)
                step();
        }

        public static void step()
        {
            List<GameObject> inPlay = objects.ToList();
            foreach (Component component in inPlay.SelectMany(o => o.components).Where(c => !c.started).ToList())
            {
                component.started = true;
                send(component, "Start");
            }
            foreach (GameObject obj in inPlay)
                send(obj, "FixedUpdate");
            foreach (GameObject obj in inPlay)
                if (body(obj) != null)
                    obj.transform.position += body(obj).velocity * stepTime;

            // Only a pair that begins to overlap in this step makes contact.
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < inPlay.Count; i++)
            {
                for (int j = i + 1; j < inPlay.Count; j++)
                {
                    GameObject a = inPlay[i];
                    GameObject b = inPlay[j];
                    if ((body(a) == null && body(b) == null) || !overlap(a.transform, b.transform))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    send(a, "OnCollisionEnter", new Collision { gameObject = b, rigidbody = body(b) });
                    send(b, "OnCollisionEnter", new Collision { gameObject = a, rigidbody = body(a) });
                }
            }
            touching = now;

            Time.time += stepTime;
            foreach (GameObject obj in inPlay)
                send(obj, "Update");
            objects.RemoveAll(o => o.destroyTime <= Time.time);
        }

        private static Rigidbody body(GameObject obj) => (Rigidbody)obj.transform.GetComponent(typeof(Rigidbody));

        private static bool overlap(Transform a, Transform b)
        {
            Vector3 size = a.localScale + b.localScale;
            return Math.Abs(a.position.x - b.position.x) * 2 < size.x
                && Math.Abs(a.position.y - b.position.y) * 2 < size.y
                && Math.Abs(a.position.z - b.position.z) * 2 < size.z;
        }

        // As in Unity, a message goes by name to every component that declares it.
        private static void send(GameObject obj, string message, params object[] args)
        {
            foreach (Component component in obj.components.ToList())
                send(component, message, args);
        }

        private static void send(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, args);
        }
    }
}
