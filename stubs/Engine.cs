// Stands in for the Unity engine: a plain stand-in holding only what the scripts in src/ call,
// plus the few members the start program needs to drive it. Not a rebuilt engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Clones a GameObject and its scripts into the running scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.SetActive(original.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.GetComponents<Component>())
                clone.components.Add(component.CloneTo(clone));
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// Sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable are not called here, unlike Unity, which calls them as the
            // component is added.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method of that name, private ones too, on each script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                // Does nothing when no script has the method, where Unity by default logs an
                // error.
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal Component CloneTo(GameObject owner)
        {
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class Rigidbody : Component { public Vector3 velocity; }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Transform parent { get; set; }

        /// <summary>
        /// Angles are added without wrapping, so they can go below 0 or past 360, unlike Unity,
        /// whose eulerAngles read back between 0 and 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = new Quaternion { eulerAngles = rotation.eulerAngles + eulers };
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    // A plain holder of Euler angles, in degrees.
    public struct Quaternion { public Vector3 eulerAngles; }

    public static class Time
    {
        public static float timeScale = 1;
        static float step;
        public static float deltaTime => step * timeScale;
        public static float unscaledTime { get; private set; }

        // For the start program: one frame of that many seconds passes.
        public static void Advance(float seconds) { step = seconds; unscaledTime += seconds; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (float)(random.Next() / (double)(int.MaxValue - 1));
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    // The keys live in one plain text file in the working folder, a key and its value a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> keys;
        static Dictionary<string, string> Keys => keys ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;
        public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void DeleteAll() { Keys.Clear(); Save(); }

        static string Get(string key) => Keys.TryGetValue(key, out var value) ? value : null;
        static void Set(string key, string value) { Keys[key] = value; Save(); }
        static void Save() => File.WriteAllLines(file, Keys.Select(pair => pair.Key + "\t" + pair.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Opens nothing: writes the address it was asked to open.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public class Texture : Object { }
    public class Material : Object { public Texture mainTexture; }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        // For the start program: the running scene's objects, and who builds a scene by its name.
        public static List<GameObject> objects { get; private set; } = new List<GameObject>();
        public static Action<string> builder;
        static string running;

        public static Scene GetSceneAt(int index) => new Scene { name = running };

        // Drops the running scene's objects and has the start program build the scene anew.
        public static void LoadScene(string sceneName)
        {
            // Loads at once, inside the caller, unlike Unity, which finishes the load on a later
            // frame.
            objects = new List<GameObject>();
            running = sceneName;
            builder(sceneName);
        }
    }
}
