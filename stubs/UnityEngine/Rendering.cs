// Stands in for Unity's renderers, Light, Material, Texture/Texture2D and Sprite: art is blank, the values are kept,
// and a renderer's bounds against Camera.main's view send OnBecameVisible / OnBecameInvisible once per frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public partial class Renderer : Component
    {
        bool visible;

        [field: SerializeField] public bool enabled { get; set; } = true;
        [field: SerializeField] public int sortingOrder { get; set; }

        // Half extents in local units (before the transform's scale).
        internal virtual Vector3 LocalExtents { get { return Vector3.zero; } }

        // Once per frame: every renderer that came into or left Camera.main's view tells its GameObject.
        // A renderer of an inactive object counts as unseen without being told.
        internal static void CheckVisibility()
        {
            // Only Camera.main is tested here, while Unity counts a renderer as visible when any
            // camera would render it, the Editor's Scene view camera included.
            Camera cam = Camera.main;
            foreach (GameObject go in EngineLoop.AllObjects.ToArray())
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!(c is Renderer r) || r.m_destroyed) continue;
                    if (!go.activeInHierarchy) { r.visible = false; continue; }
                    // Renderers other than SpriteRenderer keep zero extents, so only their
                    // transform's position is tested, unlike Unity, which uses the bounds of what
                    // they draw.
                    Vector3 s = r.transform.lossyScale, e = r.LocalExtents;
                    bool seen = r.enabled && cam != null && cam.Sees(r.transform.position, new Vector3(Mathf.Abs(e.x * s.x), Mathf.Abs(e.y * s.y), Mathf.Abs(e.z * s.z)));
                    if (seen == r.visible) continue;
                    r.visible = seen;
                    go.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
                }
        }
    }

    public partial class SpriteRenderer : Renderer
    {
        [field: SerializeField] public Sprite sprite { get; set; }
        [field: SerializeField] public Color color { get; set; } = Color.white;

        internal override Vector3 LocalExtents { get { return sprite == null ? Vector3.zero : sprite.extents; } }
    }

    public partial class LineRenderer : Renderer
    {
        [field: SerializeField] public Color startColor { get; set; } = Color.white;
        [field: SerializeField] public Color endColor { get; set; } = Color.white;
    }

    public partial class TrailRenderer : Renderer
    {
        [field: SerializeField] public float time { get; set; } = 5f;
        [field: SerializeField] public float startWidth { get; set; } = 1f;
        [field: SerializeField] public float endWidth { get; set; } = 1f;
    }

    public partial class Light : Behaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public float intensity { get; set; } = 1f;
        [field: SerializeField] public float shadowStrength { get; set; } = 1f;
    }

    // A material's properties by name: color is "_Color", the main texture offset and scale are "_MainTex"'s.
    public partial class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        internal Material() { }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : Color.white; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero; }
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureScale(string name) { return scales.TryGetValue(name, out Vector2 v) ? v : Vector2.one; }
        public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
    }

    public partial class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // A blank (transparent) texture of its size.
    public sealed partial class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // A real PNG of the (transparent) pixels: 8-bit RGBA.
        public byte[] EncodeToPNG()
        {
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++) zs.Write(new byte[1 + 4 * width]);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, (uint)width);
            BigEndian(ihdr, 4, (uint)height);
            ihdr[8] = 8;
            ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        // length, type, data, CRC-32 of type and data
        static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[12 + data.Length];
            BigEndian(b, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            Array.Copy(data, 0, b, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            BigEndian(b, 8 + data.Length, ~crc);
            s.Write(b);
        }
    }

    // A blank sprite of a size in pixels, 100 pixels to the world unit, pivot at its centre.
    public sealed partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        internal static Sprite Blank(int width, int height) { return new Sprite { texture = new Texture2D(width, height) }; }

        internal Vector3 extents { get { return new Vector3(texture.width / 200f, texture.height / 200f, 0f); } }
    }
}
