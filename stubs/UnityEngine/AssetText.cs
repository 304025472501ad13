// Stands in for Unity's asset bundle and prefab serialization: the plain-text formats, read here.
//
// BUNDLE FILE (what AssetBundle.LoadFromFile / WWW.assetBundle read): a UTF-8 text file. A line
// "@asset <kind> <name> [args]" starts a section, which runs to the next "@asset" line. Lines before
// the first section are free comments. A name with spaces is written in double quotes. Kinds:
//   @asset prefab <name>          the body is a prefab (below)
//   @asset text <name>            a TextAsset: the body verbatim (.text; .bytes = its UTF-8 bytes),
//                                 e.g. "@asset text main.lua" (Lua code, files.txt, config ...)
//   @asset manifest <name>        an AssetBundleManifest (Unity names it "AssetBundleManifest"); body
//                                 lines "<bundle>: <dependency> <dependency> ..." (none after ':' = none)
//   @asset scene <name>           the bundle holds that scene (engine scenes are not written: loading
//                                 it gives an empty scene of that name); no body
//   @asset texture <name> [w h]   a blank Texture2D of w x h pixels (default 2 x 2); no body
//   @asset sprite <name> [w h]    a blank Sprite (on a blank texture of w x h); no body
//   @asset audio <name> [seconds] a blank AudioClip lasting that long (default 1); no body
//   @asset object <Type> <name>   a blank asset of any other engine type (Material, Font ...); no body
// An atlas (NGUI's) is a prefab holding the atlas component with its sprite list.
//
// PREFAB (the body of "@asset prefab", or a whole file Resources/<name> for Resources.Load): one
// GameObject tree, one item per line, nesting by indentation (spaces). Blank lines and lines starting
// with '#' are skipped. Three kinds of line:
//   <Name> [active=false] [layer=N] [tag=T]   a GameObject; the first is the root, a deeper one is a
//                                             child of the nearest shallower GameObject above it
//   + <Type>                                  a component of the GameObject above (Type: full or short
//                                             name, searched in every loaded assembly); "+ Transform"
//                                             sets the transform's members
//   <member> = <value>                        under a "+" line, deeper than it: a field (any access) or
//                                             settable property of that component
// Values, read as the member's type asks:
//   12  -3.5  true  false               numbers (also enums by number), bools
//   "text"  Word                        strings (quoted: \" \\ \n escapes) or an enum's name
//   (1, 2)  (1, 2, 3)  (1, 2, 3, 4)     Vector2/3/4, Color (r, g, b[, a]), Rect (x, y, w, h),
//                                       Quaternion (x, y, z, w) or (ex, ey, ez) Euler degrees
//   #RRGGBB  #RRGGBBAA                  Color / Color32
//   @   @Path/To/Child   @Child:Type    a reference inside the tree: path from the root ("@" alone is the
//                                       root), ":Type" takes that GameObject's component of that type
//                                       (a GameObject/Transform/Component member needs no ":Type")
//   $name                               an asset of the same bundle by name (a Resources prefab: the
//                                       Resources asset <name>); art not in the bundle (sprite,
//                                       texture, audio, material) is a blank placeholder of that name
//   [v, v, ...]                         an array or List<T>
//   {member = v, member = v}            a plain serializable class or struct
//   null
// Loading a prefab gives a template GameObject that stays out of every scene (no Awake/Start, not
// found by GameObject.Find); Object.Instantiate copies it into the active scene, keeping the
// "active" flags written here. Instantiate copies what Unity serializes (public or [SerializeField]
// fields), so a property set here reaches the copies only through such a field.
//
// Example (a bundle file "Hall/loadpanel.unity3d"):
//   @asset prefab LoadPanel
//   LoadPanel active=false layer=5
//     + Jalnetix.LoadProgress
//         progress = @Bar:UITexture
//         messagelbl = @Message:UILabel
//     Bar
//       + Transform
//           localPosition = (0, -200, 0)
//       + UITexture
//           mainTexture = $bar
//     Message
//       + UILabel
//           text = "Loading..."
//           color = #FFFFFFFF
//   @asset texture bar 512 16
//   @asset text readme.txt
//   any text, kept verbatim
// A manifest bundle "Hall/Hall":
//   @asset manifest AssetBundleManifest
//   hallscene.unity3d: public.unity3d
//   public.unity3d:
// A scene bundle "Hall/hallscene.unity3d":
//   @asset scene HallScene

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    // One named asset of a bundle file; made into an engine object when first asked for.
    internal sealed class AssetSection
    {
        public string Kind, Name, Body;
        public string[] Args;
        public Object Made;
    }

    internal static class AssetText
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // Splits a bundle file into its sections; a body is the text between its header line and the next.
        internal static List<AssetSection> ReadBundle(string text)
        {
            var list = new List<AssetSection>();
            AssetSection cur = null;
            int pos = 0, start = 0;
            while (pos < text.Length)
            {
                int end = text.IndexOf('\n', pos);
                if (end < 0) end = text.Length;
                if (string.CompareOrdinal(text, pos, "@asset ", 0, 7) == 0)
                {
                    if (cur != null) cur.Body = text.Substring(start, pos - start);
                    string[] w = Words(text.Substring(pos + 7, end - pos - 7).TrimEnd('\r'));
                    if (w.Length < 2 || w[0] == "object" && w.Length < 3)
                        throw new FormatException("bundle: an @asset line needs a kind and a name: " + text.Substring(pos, end - pos));
                    cur = w[0] == "object" ? new AssetSection { Kind = w[0], Name = w[2], Args = new[] { w[1] } }
                        : new AssetSection { Kind = w[0], Name = w[1], Args = w[2..] };
                    list.Add(cur);
                    start = Math.Min(end + 1, text.Length);
                }
                pos = end + 1;
            }
            if (cur != null) cur.Body = text.Substring(start);
            return list;
        }

        // Words of a line, split on spaces; "double quoted" words may hold spaces.
        internal static string[] Words(string line)
        {
            var w = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (line[i] == ' ' || line[i] == '\t') { i++; continue; }
                if (line[i] == '"')
                {
                    int e = line.IndexOf('"', i + 1);
                    if (e < 0) e = line.Length;
                    w.Add(line.Substring(i + 1, e - i - 1));
                    i = e + 1;
                }
                else
                {
                    int e = i;
                    while (e < line.Length && line[e] != ' ' && line[e] != '\t') e++;
                    w.Add(line.Substring(i, e - i));
                    i = e;
                }
            }
            return w.ToArray();
        }

        // A type by full or short name, from every loaded assembly.
        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            // An assembly no code has touched yet (e.g. NGUI's before the first widget) is not loaded.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                    try { Assembly.Load(r); } catch (Exception) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(name);
                if (t != null) break;
            }
            if (t == null)
            {
                var found = new List<Type>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                    foreach (Type c in all)
                        if (c != null && c.Name == name && typeof(Object).IsAssignableFrom(c)) found.Add(c);
                }
                if (found.Count > 1) throw new FormatException("prefab: several types are named " + name + ": write the full name");
                t = found.Count == 1 ? found[0] : null;
            }
            if (t == null) throw new FormatException("prefab: no type named " + name);
            return types[name] = t;
        }

        // Reads a prefab into a template GameObject (out of every scene). asset(name, type) finds "$name".
        internal static GameObject ReadPrefab(string body, Func<string, Type, Object> asset)
        {
            var stack = new List<KeyValuePair<int, GameObject>>();
            var inactive = new List<GameObject>();
            var sets = new List<(object target, string line)>();
            GameObject root = null;
            Component comp = null;
            int compIndent = -1;
            foreach (string raw in body.Split('\n'))
            {
                string line = raw.TrimEnd('\r', ' ', '\t');
                string text = line.TrimStart(' ', '\t');
                if (text.Length == 0 || text[0] == '#') continue;
                int indent = line.Length - text.Length;
                if (comp != null && indent > compIndent) { sets.Add((comp, text)); continue; }
                comp = null;
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                if (text[0] == '+')
                {
                    if (stack.Count == 0) throw new FormatException("prefab: a component line before its GameObject: " + text);
                    GameObject owner = stack[stack.Count - 1].Value;
                    Type t = FindType(text.Substring(1).Trim());
                    comp = t == typeof(Transform) ? owner.transform : owner.AddComponent(t);
                    compIndent = indent;
                    continue;
                }
                string[] w = Words(text);
                GameObject go;
                if (root != null && stack.Count == 0) throw new FormatException("prefab: a second root " + w[0]);
                go = GameObject.NewPrefab(w[0]);
                if (root == null) root = go;
                else go.transform.SetParent(stack[stack.Count - 1].Value.transform, false);
                for (int i = 1; i < w.Length; i++)
                {
                    int eq = w[i].IndexOf('=');
                    string key = eq < 0 ? w[i] : w[i].Substring(0, eq), val = eq < 0 ? "" : w[i].Substring(eq + 1);
                    if (key == "active") { if (val == "false") inactive.Add(go); }
                    else if (key == "layer") go.layer = int.Parse(val, CultureInfo.InvariantCulture);
                    else if (key == "tag") go.tag = val;
                    else throw new FormatException("prefab: unknown GameObject setting " + w[i]);
                }
                stack.Add(new KeyValuePair<int, GameObject>(indent, go));
            }
            if (root == null) throw new FormatException("prefab: no GameObject");
            foreach (var (target, text) in sets)
            {
                int eq = text.IndexOf('=');
                if (eq < 0) throw new FormatException("prefab: a member line needs '=': " + text);
                var p = new ValueReader(text.Substring(eq + 1), root, asset);
                SetMember(target, text.Substring(0, eq).Trim(), p);
            }
            foreach (GameObject go in inactive) go.SetActive(false);
            return root;
        }

        // Blank art named in a prefab but not in its bundle; null for other types.
        internal static Object BlankArt(string name, Type t)
        {
            Object o = t == typeof(Sprite) ? Sprite.Blank(2, 2) : t == typeof(AudioClip) ? new AudioClip(1f)
                : t == typeof(Material) ? new Material() : t.IsAssignableFrom(typeof(Texture2D)) && t != typeof(Object) ? new Texture2D(2, 2) : null;
            if (o != null) o.name = name;
            return o;
        }

        static void SetMember(object target, string name, ValueReader p)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null) { f.SetValue(target, p.Read(f.FieldType)); return; }
                PropertyInfo pi = t.GetProperty(name, Members);
                if (pi != null && pi.CanWrite) { pi.SetValue(target, p.Read(pi.PropertyType)); return; }
            }
            throw new FormatException("prefab: " + target.GetType().Name + " has no member " + name);
        }

        // Reads one value (see the format above) as the type the member asks for.
        sealed class ValueReader
        {
            readonly string s;
            int i;
            readonly GameObject root;
            readonly Func<string, Type, Object> asset;

            public ValueReader(string s, GameObject root, Func<string, Type, Object> asset)
            {
                this.s = s; this.root = root; this.asset = asset;
            }

            void Skip() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

            bool Take(char c)
            {
                Skip();
                if (i < s.Length && s[i] == c) { i++; return true; }
                return false;
            }

            string Word()
            {
                Skip();
                int b = i;
                while (i < s.Length && ",)]}=".IndexOf(s[i]) < 0) i++;
                return s.Substring(b, i - b).Trim();
            }

            Exception Bad(Type t) { return new FormatException("prefab: can't read '" + s.Trim() + "' as " + t.Name); }

            public object Read(Type t)
            {
                Skip();
                char c = i < s.Length ? s[i] : '\0';
                if (c == '"')
                {
                    var sb = new System.Text.StringBuilder();
                    for (i++; i < s.Length && s[i] != '"'; i++)
                    {
                        if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 'n' ? '\n' : s[i]); }
                        else sb.Append(s[i]);
                    }
                    i++;
                    return Convert(sb.ToString(), t);
                }
                if (c == '(')
                {
                    i++;
                    var n = new List<double>();
                    while (!Take(')')) { Take(','); n.Add(double.Parse(Word(), CultureInfo.InvariantCulture)); }
                    return Numbers(n, t);
                }
                if (c == '#')
                {
                    string h = Word().Substring(1);
                    var n = new List<double>();
                    for (int k = 0; k + 1 < h.Length; k += 2) n.Add(int.Parse(h.Substring(k, 2), NumberStyles.HexNumber));
                    if (n.Count == 3) n.Add(255);
                    bool bytes = t.GetField("r")?.FieldType == typeof(byte);
                    for (int k = 0; k < n.Count && !bytes; k++) n[k] /= 255.0;
                    return Numbers(n, t);
                }
                if (c == '[')
                {
                    i++;
                    bool array = t.IsArray;
                    if (!array && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) throw Bad(t);
                    Type e = array ? t.GetElementType() : t.GetGenericArguments()[0];
                    var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
                    while (!Take(']')) { Take(','); if (Take(']')) break; items.Add(Read(e)); }
                    if (!array) return items;
                    Array a = Array.CreateInstance(e, items.Count);
                    items.CopyTo(a, 0);
                    return a;
                }
                if (c == '{')
                {
                    i++;
                    object o = Activator.CreateInstance(t);
                    while (!Take('}'))
                    {
                        Take(',');
                        if (Take('}')) break;
                        string m = Word();
                        if (!Take('=')) throw Bad(t);
                        SetMember(o, m, this);
                    }
                    return o;
                }
                if (c == '@') { i++; return Reference(Word(), t); }
                if (c == '$')
                {
                    i++;
                    string name = Word();
                    return asset(name, t) ?? throw new FormatException("prefab: no asset " + name + " of type " + t.Name);
                }
                string w = Word();
                if (w == "null") return null;
                return Convert(w, t);
            }

            object Convert(string w, Type t)
            {
                if (t == typeof(string) || t == typeof(object)) return w;
                if (t.IsEnum)
                    return char.IsDigit(w[0]) || w[0] == '-' ? Enum.ToObject(t, long.Parse(w, CultureInfo.InvariantCulture)) : Enum.Parse(t, w, true);
                if (t == typeof(bool)) return bool.Parse(w);
                if (t.IsPrimitive || t == typeof(decimal))
                    return System.Convert.ChangeType(double.Parse(w, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
                throw Bad(t);
            }

            // A struct from its numbers: Quaternion from 3 Euler angles, else the constructor taking that many numbers.
            object Numbers(List<double> n, Type t)
            {
                if (t == typeof(Quaternion) && n.Count == 3) return Quaternion.Euler((float)n[0], (float)n[1], (float)n[2]);
                foreach (ConstructorInfo ci in t.GetConstructors())
                {
                    ParameterInfo[] ps = ci.GetParameters();
                    if (ps.Length != n.Count || Array.Exists(ps, q => !q.ParameterType.IsPrimitive)) continue;
                    var args = new object[n.Count];
                    for (int k = 0; k < n.Count; k++) args[k] = System.Convert.ChangeType(n[k], ps[k].ParameterType, CultureInfo.InvariantCulture);
                    return ci.Invoke(args);
                }
                throw Bad(t);
            }

            // "@path[:Type]": a GameObject of the tree by its path from the root, or one of its components.
            object Reference(string r, Type t)
            {
                int colon = r.IndexOf(':');
                string path = colon < 0 ? r : r.Substring(0, colon);
                Transform tr = path.Length == 0 ? root.transform : root.transform.Find(path);
                if (tr == null) throw new FormatException("prefab: no object at @" + r);
                if (colon >= 0)
                {
                    Component cp = tr.GetComponent(FindType(r.Substring(colon + 1)));
                    return cp ? cp : throw new FormatException("prefab: no component at @" + r);
                }
                if (t == typeof(GameObject) || t == typeof(Object) || t == typeof(object)) return tr.gameObject;
                if (t == typeof(Transform)) return tr;
                Component found = tr.GetComponent(t);
                return found ? found : throw new FormatException("prefab: no " + t.Name + " at @" + r);
            }
        }
    }
}
