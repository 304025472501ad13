// Stands in for the parts of Unity's player loop that the asset/scene/physics/render stand-ins need: their per-frame
// work hangs on the core's PreUpdate/PostLateUpdate hooks, and Reset clears their state.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        static readonly List<Action> s_nextFrame = new List<Action>();

#pragma warning disable CA2255 // hooks this area into the frame loop as soon as the engine assembly loads
        [ModuleInitializer]
        internal static void HookAssets()
        {
            PreUpdate += () =>
            {
                Action[] due = s_nextFrame.ToArray();
                s_nextFrame.Clear();
                foreach (Action a in due) a();
                Physics2D.Step();
            };
            PostLateUpdate += Renderer.CheckVisibility;
            Resetting += () =>
            {
                s_nextFrame.Clear();
                AssetBundle.UnloadAll();
                Resources.UnloadUnusedAssets();
                SceneManager.Reset();
                Physics2D.Reset();
                Input.Reset();
                Screen.Reset();
                PlayerPrefs.Forget();
            };
        }

#pragma warning restore CA2255

        // Runs an action at the start of the next frame (before Update): scene loads and unloads.
        internal static void NextFrame(Action a) { s_nextFrame.Add(a); }
    }
}
