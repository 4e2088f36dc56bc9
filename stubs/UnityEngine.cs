// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members
// that the scripts in src/ call, plus the few a host needs to build a scene and feed it input.
// There is no renderer, physics engine or audio: the scene is a list of objects, a ray hits the
// unit box around a collider's position, and sounds and animations only record that they play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the whole scene in one static list of GameObjects that the host and scripts change
    /// directly. Find, FindWithTag and FindObjectsOfType scan that list and skip inactive objects,
    /// and a destroyed Object tests false.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // A new object named after original, with its tag, at that place; components are not copied.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity clones the original's whole hierarchy with every component. Here only a bare
            // object with the name, tag and pose is made, without children, and an original that
            // is not a GameObject throws on the cast.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, removing the object and its children within
            // the call. Unity delays Destroy until after the current Update loop.
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                gameObject.transform.parent = null;
                GameObject.scene.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            if (obj != null)
                obj.destroyed = true;
        }

        // The components of type T on every active object of the scene.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched here, so asking for GameObject gives an empty array,
            // unlike Unity.
            return GameObject.scene.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.active && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.active && o.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine("BroadcastMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        // Calls the method on every MonoBehaviour of this active object and of its children, with
        // the value where the method takes one; tells whether any had it.
        bool Receive(string methodName, object value)
        {
            if (!active)
                return false;
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                    continue;
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                received = true;
            }
            foreach (Transform child in transform.children.ToArray())
                received |= child.gameObject.Receive(methodName, value);
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, options);
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Positions are world positions with no local offset, so moving a parent leaves its
        /// children where they are. In Unity, children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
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

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Degrees about z, then x, then y, as the engine turns them.
        public static Quaternion Euler(Vector3 degrees)
        {
            return Axis(0, 1, 0, degrees.y) * Axis(1, 0, 0, degrees.x) * Axis(0, 0, 1, degrees.z);
        }

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2 q x (q x v)
            float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
            return new Vector3(
                v.x + 2 * (q.w * cx + q.y * cz - q.z * cy),
                v.y + 2 * (q.w * cy + q.z * cx - q.x * cz),
                v.z + 2 * (q.w * cz + q.x * cy - q.y * cx));
        }
    }

    public static class Mathf
    {
        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float value { get { return generator.NextSingle(); } }

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }
    }

    // Scaled time: the host advances time and sets deltaTime each frame.
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum TouchPhase
    {
        Began,
        Stationary
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Input as the host sets it for the current frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
        public static readonly HashSet<string> keysUp = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtonsDown.Contains(button);
        }

        public static bool GetKeyUp(string name)
        {
            return keysUp.Contains(name);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Component
    {
    }

    // An orthographic camera: one screen pixel is one world unit from its position, looking along +z.
    public class Camera : Component
    {
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        // The nearest active collider ahead, within distance, whose unit box the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = distance;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                float entry = Entry(ray, collider.transform.position);
                if (entry >= 0 && entry <= nearest && (hitInfo.collider == null || entry < nearest))
                {
                    nearest = entry;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }

        // Where the ray enters the unit box around center, or -1 when it misses.
        static float Entry(Ray ray, Vector3 center)
        {
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] middle = { center.x, center.y, center.z };
            float enter = 0, leave = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float low = middle[i] - 0.5f - origin[i], high = middle[i] + 0.5f - origin[i];
                if (direction[i] == 0)
                {
                    if (low > 0 || high < 0)
                        return -1;
                    continue;
                }
                float first = low / direction[i], second = high / direction[i];
                enter = Math.Max(enter, Math.Min(first, second));
                leave = Math.Min(leave, Math.Max(first, second));
            }
            return enter <= leave ? enter : -1;
        }
    }

    // Kept in memory for the run; a key never set reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    // Scenes are not written: loading a level records and prints it, and the host builds the scene.
    public static class Application
    {
        static readonly List<string> levels = new List<string>();
        public static int targetFrameRate;
        public static string loadedLevelName = "";
        public static int loadedLevel;

        public static void LoadLevel(string name)
        {
            if (!levels.Contains(name))
                levels.Add(name);
            LoadLevel(levels.IndexOf(name));
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = levels[index];
            Console.WriteLine("Loading level " + loadedLevelName);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class GUISkin : Object
    {
    }

    // The renderer's part: a box is written to the console.
    public static class GUI
    {
        public static GUISkin skin;

        public static void Box(Rect position, string text)
        {
            Console.WriteLine("GUI.Box (" + position.x + ", " + position.y + ", " + position.width + ", " + position.height + "): " + text);
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Once set, this stays true here, since no clip has a length; in Unity it turns false when
        /// the clip finishes.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        // Plays the clip on a new object at the position, so the sound outlives its source.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // The one-shot object stays in the scene here, while Unity destroys it once the clip
            // has played.
            GameObject player = new GameObject("One shot audio");
            player.transform.position = position;
            AudioSource source = player.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class Animation : Component
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            // A name keeps reading as playing until another Play replaces it. In Unity, IsPlaying
            // turns false once a non-looping clip ends, and Play does nothing for a clip the
            // component lacks.
            return playing == name;
        }
    }

    public class ParticleEmitter : Component
    {
    }

    // Keeps its seconds for the host that steps the coroutine.
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
