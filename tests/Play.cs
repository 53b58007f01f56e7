using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static Play() => PlayerPrefs.Load(Path.GetTempFileName());

    // Starts the player in a scene, runs the commands and returns what it printed.
    public static string Start(string scene, params string[] commands) => Capture(() => Player.Start(scene)) + Do(commands);

    public static string Do(params string[] commands) => Capture(() => Array.ForEach(commands, Player.Run));

    static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string Vector(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);

    public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

    public static int Count(string text, string part) => text.Split(part).Length - 1;
}
