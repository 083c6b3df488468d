// Stand-in for the Unity engine, which cannot be had here: only what the game's scripts call,
// and the host loop (scenes, held keys, frame steps) that example/ drives. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            // Components are copied shallowly and there are no children to copy, so fields still
            // point at whatever the original pointed at. Unity's Instantiate copies the hierarchy
            // and redirects references within it to the copy.
            foreach (var component in original.components.Skip(1))
                copy.Add((Component)component.MemberwiseClone());
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(copy);
            return copy;
        }

        /// <summary>
        /// The object only leaves the scene list at the end of the step, and no OnDestroy runs. In
        /// Unity a destroyed object also compares equal to null afterwards.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Add(new Transform());
            if (inScene) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Unity calls OnEnable or OnDisable here and deactivates the children too, while this stub
        /// only sets the flag.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine(routine);
        }

        public void StopCoroutine(Coroutine routine) => Engine.routines.RemoveAll(r => r.routine == routine.routine);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.gameTime + time));
    }

    // Turns about z only: the game is 2D.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        float angle;

        public Quaternion rotation
        {
            get => new Quaternion { angleZ = angle };
            set => angle = value.angleZ;
        }

        public Vector3 right
        {
            get => new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0);
            set => angle = MathF.Atan2(value.y, value.x);
        }

        public void Translate(float x, float y, float z) => position = new Vector3(
            position.x + x * MathF.Cos(angle) - y * MathF.Sin(angle),
            position.y + x * MathF.Sin(angle) + y * MathF.Cos(angle),
            position.z + z);
    }

    // The host loop: scene builders by index, the keys held, one frame step.
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static readonly List<Action> Scenes = new();
        public static readonly HashSet<KeyCode> Held = new();
        public static bool Quit;

        internal static int scene = -1, pendingScene = -1;
        internal static double realTime, gameTime;
        internal static List<GameObject> objects = new();
        internal static readonly List<GameObject> destroyed = new();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
        static readonly HashSet<(Component, Component)> touching = new();

        public static IReadOnlyList<GameObject> Objects => objects;

        // An object outside the scene, for Instantiate to copy.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void LoadScene(int index)
        {
            objects = new();
            routines.Clear();
            invokes.Clear();
            touching.Clear();
            destroyed.Clear();
            scene = index;
            pendingScene = -1;
            Scenes[index]();
            foreach (var o in objects.ToList()) Awake(o);
        }

        public static void Step()
        {
            realTime += FrameTime;
            gameTime += Time.deltaTime;
            Input.NextFrame(Held);
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours) Call(b, "Update");
            // FixedUpdate runs once per step, after Update and only while timeScale is above 0.
            // Unity runs it on its own fixed clock, before Update, zero or more times a frame.
            if (Time.timeScale > 0)
                foreach (var b in behaviours) Call(b, "FixedUpdate");
            Triggers<Collider2D>(c => c.size, "OnTriggerEnter2D", "OnTriggerExit2D");
            Triggers<Collider>(c => c.size, "OnTriggerEnter", "OnTriggerExit");
            foreach (var i in invokes.Where(i => i.due <= gameTime + 1e-6).ToList())
            {
                invokes.Remove(i);
                Call(i.owner, i.method);
            }
            foreach (var r in routines.Where(r => r.due <= realTime + 1e-6).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            foreach (var o in destroyed)
            {
                objects.Remove(o);
                routines.RemoveAll(r => r.owner.gameObject == o);
                invokes.RemoveAll(i => i.owner.gameObject == o);
            }
            destroyed.Clear();
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        internal static void Awake(GameObject o)
        {
            if (o.activeSelf)
                foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, "Awake");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, realTime + (routine.Current is WaitForSecondsRealtime wait ? wait.seconds : 0)));
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            if (b.gameObject.activeSelf)
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Enter on the first frame two active boxes overlap, exit on the first they no longer do.
        static void Triggers<T>(Func<T, Vector3> size, string enter, string exit) where T : Component
        {
            // Any two active boxes can meet here, while in Unity a trigger message also needs a
            // Rigidbody on one of the two.
            var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i].transform, size(colliders[i]), colliders[j].transform, size(colliders[j])))
                        now.Add((colliders[i], colliders[j]));
            var ended = touching.Where(p => p.Item1 is T && !now.Contains(p)).ToList();
            var begun = now.Where(p => !touching.Contains(p)).ToList();
            touching.RemoveWhere(p => p.Item1 is T);
            touching.UnionWith(now);
            foreach (var (a, b) in begun) Meet(a, b, enter);
            foreach (var (a, b) in ended) Meet(a, b, exit);
        }

        static bool Overlap(Transform a, Vector3 sizeA, Transform b, Vector3 sizeB) =>
            Math.Abs(a.position.x - b.position.x) * 2 < sizeA.x * a.localScale.x + sizeB.x * b.localScale.x &&
            Math.Abs(a.position.y - b.position.y) * 2 < sizeA.y * a.localScale.y + sizeB.y * b.localScale.y;

        static void Meet(Component a, Component b, string method)
        {
            foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, method, b);
            foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, method, a);
        }
    }
}
