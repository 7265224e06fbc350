// Stand-in for the Unity engine's player loop: one static engine that holds the current scene's
// objects and runs fixed-step frames as Unity does (Awake, Start, Update, coroutines, Invoke, scene
// loads). Nothing is drawn and no sound is played. A host registers the scenes and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static float step = 0.02f;
        public static bool quit;
        public static string scene;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static string pending;
        static int pendingFrames;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
        }

        /// <summary>Replaces the current scene's objects with those its builder creates, then wakes them.</summary>
        public static void Load(string name)
        {
            foreach (var o in objects.ToList()) o.Destroy();
            routines.Clear();
            invokes.Clear();
            pending = null;
            scene = name;
            building = true;
            scenes[name]();
            building = false;
            // Awake is called here on every behaviour the builder made, active or not; Unity wakes
            // a behaviour on an inactive object only when that object is first activated.
            foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) b.Call("Awake");
        }

        internal static void Request(string name, int frames)
        {
            pending = name;
            pendingFrames = frames;
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = step;
            Time.time += step;
            var due = routines.ToList();
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b && b.gameObject.activeInHierarchy)) b.Call("Update");
            // A coroutine keeps running while its object is inactive, unlike Unity, which stops an
            // object's coroutines when it is deactivated; here only a destroyed owner drops it.
            foreach (var r in due.Where(r => routines.Contains(r)))
            {
                if (!r.owner) routines.Remove(r);
                else if (Time.time >= r.until)
                {
                    (r.body.Current as WWW)?.Finish();
                    Resume(r);
                }
            }
            foreach (var i in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(i);
                if (i.owner) i.owner.Call(i.method);
            }
            if (pending != null && pendingFrames-- <= 0) Load(pending);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time.time + delay));

        internal static Type TypeNamed(string name) => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
    }
}
