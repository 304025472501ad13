// Stands in for UnityEngine.SceneManagement. Engine scenes are not written: loading a scene that a loaded
// bundle holds gives an empty scene of that name; the objects made while it is active belong to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        readonly string sceneName;

        internal Scene(string name) { sceneName = name; }

        public string name { get { return sceneName; } }
        public bool isLoaded { get { return sceneName != null && SceneManager.loaded.Contains(sceneName); } }
    }

    public static partial class SceneManager
    {
        internal static readonly List<string> loaded = new List<string> { EngineLoop.FirstScene };

        public static Scene GetActiveScene() { return new Scene(EngineLoop.ActiveScene); }
        public static Scene GetSceneByName(string name) { return loaded.Contains(name) ? new Scene(name) : default(Scene); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
            EngineLoop.ActiveScene = scene.name;
            return true;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Loadable(sceneName)) EngineLoop.NextFrame(() => Load(sceneName, mode));
        }

        // The scene loads at the start of the next frame; the operation is done from then on.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Loadable(sceneName)) return null;
            bool done = false;
            EngineLoop.NextFrame(() => { Load(sceneName, mode); done = true; });
            return new AsyncOperation { poll = () => done ? 1f : 0.9f };
        }

        static bool Loadable(string sceneName)
        {
            if (AssetBundle.HoldsScene(sceneName)) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (string s in loaded.ToArray()) Unload(s);
                foreach (GameObject g in EngineLoop.AllObjects.ToArray())
                    if (g && g.transform.parent == null && g.sceneName != EngineLoop.DontDestroyScene) Object.DestroyImmediate(g);
            }
            if (!loaded.Contains(sceneName)) loaded.Add(sceneName);
            if (mode == LoadSceneMode.Single) EngineLoop.ActiveScene = sceneName;
        }

        // Destroys the scene's objects; another loaded scene becomes active if this one was.
        static bool Unload(string sceneName)
        {
            // The last loaded scene unloads here too and stays named as the active scene, whereas
            // Unity refuses to unload the last loaded scene.
            if (!loaded.Remove(sceneName)) return false;
            foreach (GameObject g in EngineLoop.RootObjects(sceneName)) Object.DestroyImmediate(g);
            if (EngineLoop.ActiveScene == sceneName) EngineLoop.ActiveScene = loaded.Count > 0 ? loaded[0] : sceneName;
            return true;
        }

        public static bool UnloadScene(string sceneName) { return Unload(sceneName); }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!loaded.Contains(sceneName)) return null;
            bool done = false;
            EngineLoop.NextFrame(() => { Unload(sceneName); done = true; });
            return new AsyncOperation { poll = () => done ? 1f : 0f };
        }

        internal static void Reset()
        {
            loaded.Clear();
            loaded.Add(EngineLoop.FirstScene);
        }
    }
}
