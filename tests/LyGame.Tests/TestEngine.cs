using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Shared test helper: a fresh engine per test and frame stepping with a limit.</summary>
public static class TestEngine
{
    /// <summary>Every log line since the last Reset, as "Type: message".</summary>
    public static readonly List<string> Log = new List<string>();

    /// <summary>Resets the engine, points persistentDataPath at an empty temp folder (returned) and
    /// starts capturing the log into Log.</summary>
    public static string Reset()
    {
        EngineLoop.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "lygame-tests-" + Environment.ProcessId, "data");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        Application.SetPersistentDataPath(dir);
        Log.Clear();
        Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(type + ": " + text); };
        return dir;
    }

    /// <summary>Steps frames until the condition holds; false if it still fails after maxFrames.</summary>
    public static bool StepUntil(Func<bool> condition, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition()) return true;
            EngineLoop.Step();
        }
        return condition();
    }

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) EngineLoop.Step();
    }
}
