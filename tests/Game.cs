using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static engine: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host's own builders, on a fresh store unless one is named.</summary>
static class Game
{
    public static readonly ScoreoidServer Scoreoid = new ScoreoidServer();

    public static void Start(string scene, string store = null, ScoreoidServer scoreoid = null)
    {
        Engine.quit = false;
        Scenes.Setup(store, (scoreoid ?? Scoreoid).url);
        Engine.Load(scene);
    }

    public static GameObject Find(string name) => Engine.Find(name);
    public static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();
    public static void Tap(string name, string message = "OnClick") => Engine.Find(name).SendMessage(message);

    /// <summary>Types a name into the profile window and taps Enter, then runs the frame the reply lands in.</summary>
    public static void EnterName(string name)
    {
        var text = Get<tk2dTextMesh>("userNameText");
        text.text = name;
        text.Commit();
        Tap("Username", "EnterBtnPressed");
        Engine.Frame();
    }

    public static string Log(Action act)
    {
        var old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(old); }
        return log.ToString();
    }
}
