// Stand-in for the Unity engine (UnityEngine): only the types and members that src/ and example/ call.
// Unity's maths is real; physics, input, GUI and sound are plain (see README). The frames run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.0}, {y:0.0})";
    }

    public record struct Vector3(float x, float y, float z)
    {
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            t %= 2 * length;
            return t <= length ? t : 2 * length - t;
        }
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 s here; Unity's deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { None, C, Escape }

    /// <summary>The example sets button or key for the one frame a command asks.</summary>
    public static class Input
    {
        public static string button;
        public static KeyCode key;
        public static bool GetButtonDown(string buttonName) => button == buttonName;
        public static bool GetKeyDown(KeyCode code) => code != KeyCode.None && key == code;
    }

    /// <summary>Kept in memory for the run of the program, across scene loads.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only int values are kept, in memory, so they end with the process; Unity writes
        /// PlayerPrefs to persistent storage.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>No browser or renderer here: OpenURL and CaptureScreenshot print what they would do.</summary>
    public static class Application
    {
        public static bool hasQuit;
        /// <summary>
        /// This stub always returns 0; Unity returns the index of the loaded level.
        /// </summary>
        public static int loadedLevel => 0;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void CaptureScreenshot(string filename, int superSize) => Debug.Log($"CaptureScreenshot {filename} x{superSize}");
        public static void Quit()
        {
            Debug.Log("Quit");
            hasQuit = true;
        }
        /// <summary>
        /// The index is ignored and the current scene's build action reruns at the end of the
        /// frame; Unity loads the level with that index.
        /// </summary>
        public static void LoadLevel(int index) => Engine.loadPending = true;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    /// <summary>Draws nothing; a button is pressed on the MouseUp event when the frame's click, set by the example, lies in it.</summary>
    public static class GUI
    {
        public static Color color = new Color(1, 1, 1);
        public static int depth;
        public static Vector2? click;
        public static void DrawTexture(Rect position, Texture2D image) { }
        public static bool Button(Rect position, string text) =>
            Event.current.type == EventType.MouseUp && click is Vector2 point && position.Contains(point);
    }

    public enum EventType { Layout, MouseUp, Repaint }
    public class Event { public static Event current = new Event(); public EventType type; }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        /// <summary>Copies the prefab's components with their field values into a new object in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works: any other Object gives a null prefab and throws,
            // whereas Unity also clones components. The rotation argument is ignored here; Unity
            // applies it.
            var prefab = original as GameObject;
            var copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            copy.components.Clear();
            foreach (var component in prefab.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Renderer renderer) renderer.material = new Material { color = renderer.material.color };
                if (clone is Transform transform) copy.transform = transform;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object is in the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
        /// <summary>
        /// An undefined tag gives null here; Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Its box is its position and scale.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public enum LightShadows { None, Hard }

    public class Light : Component
    {
        public LightShadows shadows;
    }

    public class Camera : Component { }

    public class AudioListener : Component
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    /// <summary>No speaker here: prints the clip it would play.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip?.name);
    }

    public class Texture2D : Object { }
}
