using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Starts the player in a scene with PlayerPrefs of its own, runs the commands and returns
    // what it printed.
    public static string Run(string scene, params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            PlayerPrefs.Load(Path.GetTempFileName());
            Player.Start(scene);
            foreach (string command in commands) Player.Run(command);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static int Count(string text, string part) => text.Split(part).Length - 1;
}
