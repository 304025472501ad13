// Stand-in for the Unity player: loads the first scene (a GameObject with Jalnetix.LyInit) and runs
// its frames paced to real time, until Application.Quit() or for the seconds given on the command line.
//
// Usage: Player [SECONDS]
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        double seconds = args.Length > 0 ? double.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : double.PositiveInfinity;
        // The iOS player links IOSHelper's "__Internal" functions in; here they come from the native stand-in.
        IOSNative.Install(typeof(IOSHelper).Assembly);
        new GameObject("LyInit").AddComponent<Jalnetix.LyInit>();
        Stopwatch clock = Stopwatch.StartNew();
        for (long frame = 1; !EngineLoop.QuitRequested && clock.Elapsed.TotalSeconds < seconds; frame++)
        {
            EngineLoop.Step();
            // Frame n is due at n * deltaTime of real time.
            double wait = frame * (double)Time.deltaTime - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
    }
}
