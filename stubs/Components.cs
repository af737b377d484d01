// Stand-in for the engine (UnityEngine): transforms, plain physics, the camera, and the sound,
// rendering and text components, which hold their state and draw or play nothing.
using System;
using System.Collections.Generic;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local;
        internal Q localRotation = Q.Identity;

        Q rotation { get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; } }

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.TransformPoint(local); }
            set { local = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        /// <summary>Degrees 0 to 360, applied in Z, X, Y order.</summary>
        public Vector3 eulerAngles
        {
            get { return ToEuler(rotation); }
            set { localRotation = parentTransform == null ? Euler(value) : Q.Inverse(parentTransform.rotation) * Euler(value); }
        }

        public Vector3 localEulerAngles { get { return ToEuler(localRotation); } set { localRotation = Euler(value); } }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Q r = rotation;
                SetParent(value);
                position = p;
                localRotation = value == null ? r : Q.Inverse(value.rotation) * r;
            }
        }

        internal void SetParent(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Only direct children are searched, by exact name; Unity's lookup also follows a path
        /// such as "a/b" down the hierarchy.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(c => c.name == name); }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Euler(eulerAngles); }
        public void Translate(Vector3 translation) { position += Turn(rotation, translation); }
        /// <summary>
        /// There is no scale anywhere in this stub, so points map through position and rotation
        /// only, unlike Unity, where the transform's scale also applies; a BoxCollider's size is
        /// likewise never scaled.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) { return position + Turn(rotation, point); }
        internal Vector3 InverseTransformPoint(Vector3 point) { return Turn(Q.Inverse(rotation), point - position); }
        public void LookAt(Transform target) { LookAt(target.position); }

        /// <summary>Turns +Z toward the point, keeping +Y up.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 f = (worldPosition - position).normalized;
            eulerAngles = new Vector3(Degrees(Math.Asin(-f.y)), Degrees(Math.Atan2(f.x, f.z)), 0);
        }

        static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }

        static Q Euler(Vector3 e)
        {
            const float r = (float)(Math.PI / 180);
            return Q.CreateFromYawPitchRoll(e.y * r, e.x * r, e.z * r);
        }

        static Vector3 ToEuler(Q q)
        {
            Vector3 f = Turn(q, Vector3.forward), r = Turn(q, Vector3.right), u = Turn(q, Vector3.up);
            return new Vector3(Wrap(Degrees(Math.Asin(Mathf.Clamp(-f.y, -1, 1)))), Wrap(Degrees(Math.Atan2(f.x, f.z))), Wrap(Degrees(Math.Atan2(r.y, u.y))));
        }

        static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }

        internal static Vector3 Turn(Q q, Vector3 v)
        {
            System.Numerics.Vector3 t = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q);
            return new Vector3(t.X, t.Y, t.Z);
        }

        internal Vector3 Direction(Vector3 v) { return Turn(rotation, v); }
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    /// <summary>No gravity: a force pushes for one fixed step; MovePosition moves at the next step.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        Vector3? target;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 force) { velocity += force / mass * Engine.FixedStep; }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.Direction(force)); }
        public void MovePosition(Vector3 position) { target = position; }

        internal void Step(float step)
        {
            if (constraints == RigidbodyConstraints.FreezePositionY) velocity.y = 0;
            position = (target ?? position) + velocity * step;
            target = null;
        }
    }

    /// <summary>
    /// Only BoxCollider overrides Overlap, so any other collider shape touches nothing in this
    /// stub, while Unity also tests spheres, capsules and meshes.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;

        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.rigidbody != null) return t.rigidbody;
                return null;
            }
        }

        internal bool Overlaps(Collider other) { Vector3 axis; return Overlap(other, out axis) > 0; }

        /// <summary>
        /// How deep the two overlap along the axis of least overlap, which points away from the
        /// other; 0 or less when they are apart.
        /// </summary>
        internal virtual float Overlap(Collider other, out Vector3 axis) { axis = Vector3.zero; return 0; }
    }

    /// <summary>A box that turns with its transform.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3[] Axes { get { return new[] { transform.Direction(Vector3.right), transform.Direction(Vector3.up), transform.Direction(Vector3.forward) }; } }

        /// <summary>Half the box's extent along the unit axis, given the box's own axes.</summary>
        float Reach(Vector3[] a, Vector3 axis)
        {
            return (Math.Abs(Vector3.Dot(a[0], axis)) * size.x + Math.Abs(Vector3.Dot(a[1], axis)) * size.y + Math.Abs(Vector3.Dot(a[2], axis)) * size.z) * 0.5f;
        }

        /// <summary>Separating axes: the faces of both boxes and the crosses of their edges.</summary>
        internal override float Overlap(Collider other, out Vector3 axis)
        {
            axis = Vector3.zero;
            BoxCollider box = other as BoxCollider;
            if (box == null) return 0;
            Vector3 d = transform.TransformPoint(center) - box.transform.TransformPoint(box.center);
            if (d.magnitude >= (size.magnitude + box.size.magnitude) * 0.5f) return 0;
            Vector3[] mine = Axes, theirs = box.Axes;
            List<Vector3> axes = new List<Vector3>(mine);
            axes.AddRange(theirs);
            foreach (Vector3 a in mine)
                foreach (Vector3 b in theirs)
                    axes.Add(new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x));
            float least = float.MaxValue;
            foreach (Vector3 candidate in axes)
            {
                if (candidate.magnitude < 1e-3f) continue;
                Vector3 n = candidate.normalized;
                float depth = Reach(mine, n) + box.Reach(theirs, n) - Math.Abs(Vector3.Dot(d, n));
                if (depth >= least) continue;
                least = depth;
                axis = Vector3.Dot(d, n) < 0 ? n * -1 : n;
            }
            return least;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Vertical field of view in degrees.</summary>
        public float fov = 60;

        public static Camera mainCamera
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.active && go.tag == "MainCamera" && go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled)
                        return go.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>Pixels from the bottom left; z is the depth along the camera's +Z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = transform.InverseTransformPoint(position);
            float k = Screen.height * 0.5f / (float)Math.Tan(fov * Math.PI / 360);
            return new Vector3(Screen.width * 0.5f + v.x / v.z * k, Screen.height * 0.5f + v.y / v.z * k, v.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth, endWidth;
    }

    public class ParticleRenderer : Renderer { }

    public class ParticleEmitter : Component
    {
        int emitted;
        public void Emit(int count) { emitted += count; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying { get; private set; }

        public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

        /// <summary>For the host: gives the animation a state under the name.</summary>
        public void AddState(string name) { states[name] = new AnimationState(); }

        /// <summary>
        /// Rewind stops play here; Unity's Rewind only sets the animations back to their start and
        /// leaves playing ones running.
        /// </summary>
        public void Rewind() { isPlaying = false; }
        /// <summary>
        /// Only Rewind ends play, so isPlaying stays true past any clip's length, whereas Unity
        /// clears it once the clip is done.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    /// <summary>A blank placeholder: a name and a length.</summary>
    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Silent: plays from Play until Pause, Stop or the clip's end.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>What PlayClipAtPoint was asked to play, for a run or a test to see.</summary>
        public static readonly List<AudioClip> Played = new List<AudioClip>();

        public AudioClip clip;
        public float pitch = 1;
        bool playing;
        float time;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = clip != null; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; time = 0; }

        /// <summary>
        /// Time moves one FixedStep per frame whatever the pitch; in Unity a higher pitch plays the
        /// clip faster and so ends it sooner.
        /// </summary>
        internal void Advance(float step)
        {
            if (!playing) return;
            time += step;
            if (time >= clip.length) Stop();
        }

        /// <summary>
        /// Position and volume are ignored and nothing sounds; the clip is only recorded.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Played.Add(clip); }
    }

    public class Font : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public enum TextAlignment { Left, Center, Right }

    /// <summary>
    /// MiddleCenter is 3 here but 4 in Unity, which has MiddleLeft before it, so a cast to or from
    /// int gives other values.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter }
}
