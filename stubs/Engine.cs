// Stand-in for the engine (UnityEngine): objects, components, messages, coroutines and the frame
// loop that a host drives. Plain, but it runs the game's scripts the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a script marked with this attribute adds nothing else;
        /// Unity adds the required component along with it.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Clone(original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>
        /// Only a GameObject can be destroyed here, and passing a component fails the cast; Unity
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) { Engine.destroyQueue.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Engine.now + t)); }

        public static Object[] FindSceneObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.objects)
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        bool isActive = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            live = !Engine.makingPrefab;
            if (live) Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool active { get { return isActive; } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && live)
            {
                Engine.behaviours.Add(b);
                if (Engine.pending != null) Engine.pending.Add(b);
                else if (isActive) Engine.Wake(b);
            }
            return c;
        }

        public void SetActiveRecursively(bool state)
        {
            isActive = state;
            foreach (Component c in components)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || !live) continue;
                if (!state) Engine.StopCoroutines(r => r.owner == b);
                else if (Engine.pending == null) Engine.Wake(b);
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.SetActiveRecursively(state);
        }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (isActive)
                foreach (Component c in components.ToArray())
                    if (c is MonoBehaviour) received |= Engine.Send((MonoBehaviour)c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object uses gives an empty array; Unity throws when the tag is not
            // defined in the project.
            return Engine.objects.FindAll(go => go.isActive && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Inactive children are searched too, while Unity's call with no argument skips inactive
        /// objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in gameObject.components)
                if (c is T) found.Add((T)c);
            foreach (Transform child in transform.children)
                found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal double resumeAt = -1;
        internal int frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Engine.Find(GetType(), methodName, value != null);
            return Engine.Start(this, methodName, (IEnumerator)method.Invoke(this, value == null ? null : new[] { value }));
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(c => c.owner == this && c.methodName == methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>
    /// The host's side of the engine: scenes registered by name, prefabs, and one call to run a
    /// frame (a fixed step, then Update, coroutines and LateUpdate).
    /// </summary>
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<GameObject, double>> destroyQueue = new List<KeyValuePair<GameObject, double>>();
        internal static List<MonoBehaviour> pending;
        internal static bool makingPrefab;
        internal static double now;
        internal static int frame;
        internal static string levelToLoad;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static string SceneName { get; private set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Builds objects that are not live: no messages, not found, kept across loads.</summary>
        public static T Prefab<T>(Func<T> build)
        {
            makingPrefab = true;
            try { return build(); } finally { makingPrefab = false; }
        }

        /// <summary>Destroys every live object and builds the scene registered under the name.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            touching.Clear();
            levelToLoad = null;
            SceneName = name;
            Build(scenes[name]);
        }

        /// <summary>Runs the creation, then Awake on what it made, once all its fields are set.</summary>
        internal static void Build(Action make)
        {
            List<MonoBehaviour> outer = pending, made = new List<MonoBehaviour>();
            pending = made;
            try { make(); } finally { pending = outer; }
            foreach (MonoBehaviour b in made)
                if (pending != null) pending.Add(b);
                else if (b.gameObject.active && !b.destroyed) Wake(b);
        }

        /// <summary>
        /// Awake is the only wake-up message: OnEnable and OnDisable are never sent in this stub,
        /// here or in SetActiveRecursively, unlike Unity.
        /// </summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake", null);
        }

        public static void Frame()
        {
            frame++;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && b.awoken && b.enabled && b.gameObject.active && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            }
            // Exactly one FixedUpdate and physics step runs per frame at any timeScale above 0;
            // Unity instead runs as many fixed steps as scaled time has covered, so it runs fewer
            // at a low timeScale.
            if (Time.timeScale > 0)
            {
                Time.deltaTime = FixedStep;
                Run("FixedUpdate");
                Physics();
            }
            Time.deltaTime = FixedStep * Time.timeScale;
            now += Time.deltaTime;
            Run("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                bool due = c.resumeAt >= 0 ? Time.timeScale > 0 && now >= c.resumeAt - 1e-5 : c.frame < frame;
                if (due && !c.done) Step(c);
            }
            Run("LateUpdate");
            foreach (AudioSource source in Object.FindSceneObjectsOfType(typeof(AudioSource)))
                source.Advance(FixedStep);
            foreach (KeyValuePair<GameObject, double> entry in destroyQueue.ToArray())
                if (entry.Value <= now + 1e-5)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            if (levelToLoad != null) LoadScene(levelToLoad);
        }

        static void Run(string message)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.started && b.enabled && b.gameObject.active && !b.destroyed) Send(b, message, null);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, string methodName, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, methodName = methodName, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    StopCoroutines(r => r == c);
                    return;
                }
            }
            catch (Exception e)
            {
                StopCoroutines(r => r == c);
                Debug.Log("Exception: " + e);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? -1 : now + wait.seconds;
            c.frame = frame;
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.FindAll(which)) c.done = true;
            coroutines.RemoveAll(which);
        }

        internal static MethodInfo Find(Type type, string name, bool withValue)
        {
            string key = type.FullName + "." + name + withValue;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= (withValue ? 1 : 0) && (found == null || m.GetParameters().Length > found.GetParameters().Length))
                        found = m;
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls the named method if the script has one, and runs it as a coroutine where it is one;
        /// a throw is logged and play goes on.
        /// </summary>
        internal static bool Send(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Find(b.GetType(), name, value != null);
            if (m == null) return false;
            try
            {
                IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
                if (routine != null) Start(b, name, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception: " + e.InnerException);
            }
            return true;
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            foreach (Component c in go.components)
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, "OnDestroy", null);
            go.transform.SetParent(null);
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                behaviours.Remove(c as MonoBehaviour);
            }
            StopCoroutines(c => c.owner.destroyed);
            objects.Remove(go);
        }

        /// <summary>
        /// Copies the hierarchy under the original: each component anew with its fields, references
        /// inside the copied hierarchy pointed at the copies.
        /// </summary>
        internal static Object Clone(Object original)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            Build(() =>
            {
                CloneTree(root, null, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopyFields(pair.Key, pair.Value, map);
            });
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveRecursively(source.active);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
                        f.SetValue(copy, Remap(f.GetValue(source), map));
        }

        /// <summary>
        /// Only arrays are copied; a List or any other value that is not an engine Object is shared
        /// by the original and the copy, whereas Unity's Instantiate gives the copy its own
        /// serialized lists.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            Array array = value as Array;
            if (array == null) return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Remap(array.GetValue(i), map), i);
            return array;
        }

        /// <summary>
        /// One plain physics step: velocities move bodies; a body's collider that overlaps a solid
        /// one (not a trigger, with no rigidbody on it or a parent) is moved back out along the
        /// axis of least overlap, and its velocity into the solid along that axis drops to 0; then
        /// every active trigger that overlaps another active collider, one of the two with a
        /// rigidbody on it or a parent, is told so.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody body in Object.FindSceneObjectsOfType(typeof(Rigidbody)))
                if (body.gameObject.active) body.Step(FixedStep);
            List<Collider> colliders = new List<Collider>();
            foreach (Collider c in Object.FindSceneObjectsOfType(typeof(Collider)))
                if (c.gameObject.active) colliders.Add(c);
            List<Collider> movers = colliders.FindAll(c => c.Body != null);
            List<Collider> solids = colliders.FindAll(c => !c.isTrigger && c.Body == null);
            foreach (Collider m in movers.FindAll(c => !c.isTrigger))
                foreach (Collider c in solids)
                {
                    Vector3 axis;
                    float depth = m.Overlap(c, out axis);
                    if (depth <= 0) continue;
                    Rigidbody body = m.Body;
                    body.position += axis * depth;
                    body.velocity -= axis * Math.Min(0, Vector3.Dot(body.velocity, axis));
                }
            HashSet<(Collider, Collider)> touchingNow = new HashSet<(Collider, Collider)>();
            foreach (Collider m in movers)
                foreach (Collider c in colliders)
                {
                    if (c == m || (!m.isTrigger && !c.isTrigger) || (c.Body != null && colliders.IndexOf(c) < colliders.IndexOf(m)) || !m.Overlaps(c))
                        continue;
                    touchingNow.Add((m, c));
                }
            foreach ((Collider, Collider) pair in touchingNow)
            {
                // Only OnTriggerEnter and OnTriggerStay are sent: leaving a trigger sends nothing,
                // and solid contacts send no OnCollisionEnter, unlike Unity.
                string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
                pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
            }
            touching = touchingNow;
        }
    }
}
