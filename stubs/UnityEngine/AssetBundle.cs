// Stands in for Unity's AssetBundle, AssetBundleManifest, TextAsset and Resources (formats: AssetText.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>(StringComparer.OrdinalIgnoreCase);
        List<AssetSection> sections;
        string key;

        // A bundle from its file's text; null (logged) when one of the same source is still loaded.
        internal static AssetBundle FromText(string text, string source)
        {
            if (loaded.ContainsKey(source))
            {
                Debug.LogError("The AssetBundle '" + source + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var b = new AssetBundle { sections = AssetText.ReadBundle(text), key = source, name = Path.GetFileName(source) };
            loaded[source] = b;
            return b;
        }

        internal static void UnloadAll()
        {
            foreach (AssetBundle b in loaded.Values.ToList()) b.Unload(true);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            // Reads the bundle as plain text in AssetText's format, where Unity reads a binary
            // archive.
            return FromText(File.ReadAllText(path), Path.GetFullPath(path));
        }

        // True when a loaded bundle holds the scene.
        internal static bool HoldsScene(string scene)
        {
            return loaded.Values.Any(b => b.sections.Exists(s => s.Kind == "scene" && s.Name == scene));
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (sections == null)
            {
                Debug.LogError("This AssetBundle has been unloaded: can't load " + name);
                return null;
            }
            foreach (AssetSection s in sections)
            {
                if (!string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) continue;
                Object o = Make(s);
                if (o != null && type.IsInstanceOfType(o)) return o;
            }
            return null;
        }

        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return LoadAllAssets(typeof(T)).Cast<T>().ToArray();
        }

        public Object[] LoadAllAssets(Type type)
        {
            if (sections == null) return new Object[0];
            return sections.Select(Make).Where(o => o != null && type.IsInstanceOfType(o)).ToArray();
        }

        // Unload(true) also destroys the assets loaded from it; Unload(false) leaves them in use.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (sections == null) return;
            if (unloadAllLoadedObjects)
                foreach (AssetSection s in sections)
                    if (s.Made != null) DestroyImmediate(s.Made, true);
            sections = null;
            loaded.Remove(key);
        }

        Object Make(AssetSection s)
        {
            if (s.Made != null || s.Kind == "scene") return s.Made;
            Object o;
            switch (s.Kind)
            {
                case "prefab": o = AssetText.ReadPrefab(s.Body, Find); break;
                case "text": o = new TextAsset(s.Body); break;
                case "manifest": o = new AssetBundleManifest(s.Body); break;
                case "texture": o = new Texture2D(Arg(s, 0, 2), Arg(s, 1, 2)); break;
                case "sprite": o = Sprite.Blank(Arg(s, 0, 2), Arg(s, 1, 2)); break;
                case "audio": o = new AudioClip(s.Args.Length > 0 ? float.Parse(s.Args[0], System.Globalization.CultureInfo.InvariantCulture) : 1f); break;
                case "object": o = (Object)Activator.CreateInstance(AssetText.FindType(s.Args[0]), true); break;
                default: throw new FormatException("bundle: unknown asset kind " + s.Kind);
            }
            o.name = s.Name;
            return s.Made = o;
        }

        static int Arg(AssetSection s, int i, int d)
        {
            return s.Args.Length > i ? int.Parse(s.Args[i]) : d;
        }

        // "$name" in a prefab: the bundle's asset of that name, or blank art.
        Object Find(string name, Type type)
        {
            return LoadAsset(name, type) ?? AssetText.BlankArt(name, type);
        }
    }

    public partial class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>();

        internal AssetBundleManifest(string body)
        {
            foreach (string line in body.Split('\n'))
            {
                int c = line.IndexOf(':');
                if (c > 0) deps[line.Substring(0, c).Trim()] = AssetText.Words(line.Substring(c + 1).Trim());
            }
        }

        /// <summary>
        /// Private here, while Unity's GetDirectDependencies is public; it hands back a copy, or an
        /// empty array for an unknown bundle.
        /// </summary>
        string[] GetDirectDependencies(string assetBundleName)
        {
            return deps.TryGetValue(assetBundleName, out string[] d) ? (string[])d.Clone() : new string[0];
        }

        // Every bundle the named one needs, directly or through others.
        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            var todo = new Stack<string>(GetDirectDependencies(assetBundleName));
            while (todo.Count > 0)
            {
                string d = todo.Pop();
                if (d == assetBundleName || all.Contains(d)) continue;
                all.Add(d);
                foreach (string n in GetDirectDependencies(d)) todo.Push(n);
            }
            return all.ToArray();
        }
    }

    public partial class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text { get { return content; } }
        /// <summary>
        /// Re-encodes the text as UTF-8 instead of keeping the raw file bytes as Unity does, so
        /// non-UTF-8 content does not round-trip.
        /// </summary>
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(content); } }
    }

    // Resources.Load(name) reads the file Resources/<name> beside the program (a prefab, or any text as a TextAsset).
    public static partial class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (cache.TryGetValue(key, out Object o) && o != null) return o;
            string dir = Path.Combine(Application.dataPath, "Resources");
            string file = Path.Combine(dir, path);
            if (!File.Exists(file))
            {
                string folder = Path.GetDirectoryName(file);
                file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file == null) return null;
            }
            string text = File.ReadAllText(file);
            // Only GameObject and TextAsset are made here; any other requested type gives null,
            // where Unity loads textures, sprites, audio and other assets.
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
                o = AssetText.ReadPrefab(text, (n, t) => Load(n, t) ?? AssetText.BlankArt(n, t));
            else if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                o = new TextAsset(text);
            else
                return null;
            o.name = Path.GetFileName(path);
            return cache[key] = o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Only clears this cache and returns an operation that is already done; Unity unloads
            // unreferenced assets in the background.
            cache.Clear();
            return AsyncOperation.Done();
        }
    }
}
