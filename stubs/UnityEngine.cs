// Stand-in for the Unity engine's scripting API (UnityEngine, the Unity 3/4 API): only the types and
// members the game's scripts use, plus what a host or a test needs to drive them. Plain objects with
// no renderer and no sound device; Engine runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        // As in Unity, a destroyed object, or a component made with new and never added, counts as null.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed && o is not Component { gameObject: null };
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// A component passed here is left alone, unlike Unity, which removes it. A GameObject goes
        /// at once, where Unity waits until the current frame's updates are over.
        /// </summary>
        public static void DestroyObject(Object obj) => (obj as GameObject)?.Destroy();
    }

    public class GameObject : Object
    {
        public string name;
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        /// <summary>
        /// Only the flag changes: a behaviour on the object gets Start at its next frame, but
        /// nothing like Unity's OnEnable runs.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string type) => AddComponent(Engine.TypeNamed(type));
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Awake runs at once even on an inactive object, while Unity defers it until the
            // object is first active.
            if (!Engine.building) (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        /// <summary>Calls the method of that name on each of the object's behaviours that has one.</summary>
        public void SendMessage(string method)
        {
            // An inactive object still gets the message, and a method that no behaviour has is
            // skipped silently. Unity sends no messages to inactive objects and by default logs an
            // error when there is no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method);
        }

        internal void Destroy()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(c => c.gameObject.Destroy());
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => GetComponent<AudioSource>();
        public bool active { get => gameObject.active; set => gameObject.active = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string method, float time) => Engine.Invoke(this, method, time);

        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                if (m?.Invoke(this, null) is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p;
            }
        }

        public Vector3 position
        {
            // World position is the sum of the parents' local positions. Unity also applies their
            // rotation and scale, which this stub doesn't model, so Translate simply adds to
            // localPosition.
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public void DetachChildren() => children.ToList().ForEach(c => c.parent = null);
    }

    public class ParticleEmitter : Component
    {
        public float maxEmission;
    }

    public class Camera : Component
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing: it only keeps time, so isPlaying holds until Stop or a non-looping clip's end.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        float startedAt = -1;

        public bool isPlaying => startedAt >= 0 && clip != null && (loop || Time.time < startedAt + clip.length);
        public void Play() => startedAt = Time.time;
        public void Stop() => startedAt = -1;
        public void PlayOneShot(AudioClip oneShot) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUIStyle { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float value => (float)random.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    /// <summary>A key-value store; Open ties it to a file (or none), read at once and written by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> store = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            store = path != null && File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteAll() => store.Clear();
        public static void SetInt(string key, int value) => store[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => store[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => store[key] = value;
        public static string GetString(string key) => store.TryGetValue(key, out var value) ? value : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static float GetFloat(string key) => float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, store.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum RuntimePlatform { Android }
    public enum KeyCode { Escape }

    public static class Application
    {
        public static RuntimePlatform platform;

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }

        public static void LoadLevel(string name) => Engine.Request(name, 0);
        public static void LoadLevelAsync(string name) => Engine.Request(name, 1);
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Screen
    {
        public static int width, height;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    /// <summary>Real HTTP: a POST of the form's fields, else a GET; a coroutine that yields it waits for the reply.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> reply;

        public WWW(string url, WWWForm form)
        {
            reply = Fetch(url, form);
        }

        static async Task<string> Fetch(string url, WWWForm form)
        {
            var response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>Blocks the frame until the reply is in; game time doesn't move meanwhile.</summary>
        internal void Finish() => ((IAsyncResult)reply).AsyncWaitHandle.WaitOne();

        public string error => reply.IsFaulted ? reply.Exception.InnerException.Message : null;
        public string text => reply.IsCompletedSuccessfully ? reply.Result : "";
        public string data => text;
    }
}
