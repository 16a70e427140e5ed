// Stand-in for the Unity engine (namespace UnityEngine), which can't run on these machines. It holds
// only the members that the game's scripts call, with Unity's meaning, and Host, the few calls the
// start needs to play frames and build the scene that LoadScene names. It prints, as they happen,
// what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        // As in Unity, vectors closer than 1e-5 count as equal.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;

        public override int GetHashCode() => (x, y, z).GetHashCode();

        /// <summary>
        /// Moves current at most maxDistanceDelta toward target, and returns target itself once
        /// within that step.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Hiding an object stops the coroutines of its behaviours, as in Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Host.Log(name + (value ? " shown" : " hidden"));
            if (!value)
                Host.routines.RemoveAll(r => r.owner.gameObject == this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on != value)
                    Host.Log(gameObject.name + " " + GetType().Name.ToLower() + (value ? " on" : " off"));
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the named IEnumerator method of this behaviour to its first yield at once; the host
        /// resumes it once the WaitForSeconds it yielded has passed in frame time.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var routine = new Host.Routine { owner = this, steps = (IEnumerator)method.Invoke(this, null) };
            Host.routines.Add(routine);
            routine.Step();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Host.Log(gameObject.name + " plays " + stateName);
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Host.Log(gameObject.name + " sounds");

        public void Stop() => Host.Log(gameObject.name + " stops");
    }

    public class Collider2D : Behaviour { }

    /// <summary>
    /// Art is a blank placeholder: a sprite is only its name.
    /// </summary>
    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set { shown = value; Host.Log(gameObject.name + " sprite " + value?.name); }
        }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// The stand-in camera maps screen to world one to one.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host from the player's pointer.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        /// <summary>
        /// The stand-in plays a steady 60 frames a second.
        /// </summary>
        public static float deltaTime => 1f / 60f;

        /// <summary>
        /// The physics step, Unity's default: trigger callbacks run once a step.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => a > b ? a : b;
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>
        /// The int form leaves the upper bound out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => numbers.Next(minInclusive, maxExclusive);
    }

    /// <summary>
    /// The host calls: the start sets BuildScene and plays frames; Unity's player loop does this in
    /// a real build.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Builds the objects of the scene that LoadScene names, as its scene file would.
        /// </summary>
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string sceneToLoad;
        static float time;
        static bool building;

        internal static void Log(string line)
        {
            if (!building)
                Console.WriteLine(line);
        }

        /// <summary>
        /// Plays one frame: a scene that LoadScene asked for replaces the current one, then Start
        /// for behaviours not yet started, Update, and the coroutines whose wait has passed; only
        /// shown objects take part.
        /// </summary>
        public static void PlayFrame()
        {
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                objects.Clear();
                routines.Clear();
                Log("scene " + scene + " loaded");
                building = true;
                BuildScene(scene);
                building = false;
            }
            time += Time.deltaTime;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf))
                Call(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && time >= routine.resumeAt - Time.deltaTime / 2)
                    routine.Step();
        }

        static void Call(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal float resumeAt;

            internal void Step()
            {
                if (steps.MoveNext())
                    resumeAt = time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
                else
                    routines.Remove(this);
            }
        }
    }
}
