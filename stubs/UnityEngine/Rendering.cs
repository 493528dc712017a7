// Stand-in for the engine's rendering types (Texture, Texture2D, Sprite, Material, Shader, Mesh, Renderer, SpriteRenderer,
// MeshRenderer, MeshFilter, ParticleSystem, TextMesh, SortingLayer, Gizmos, QualitySettings). Headless nothing is drawn:
// these hold their values; a texture keeps its pixels and encodes them as PNG; the screen read back is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
        internal int widthValue;
        internal int heightValue;

        public virtual int width { get { return widthValue; } set { widthValue = value; } }
        public virtual int height { get { return heightValue; } set { heightValue = value; } }
    }

    public sealed class Texture2D : Texture
    {
        private static Texture2D white;
        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            widthValue = width;
            heightValue = height;
            this.format = format;
            pixels = new Color[width * height];
        }

        public TextureFormat format { get; private set; }

        public static Texture2D whiteTexture
        {
            get
            {
                if (white == null)
                {
                    white = new Texture2D(4, 4, TextureFormat.RGBA32, false);
                    for (int i = 0; i < white.pixels.Length; i++)
                    {
                        white.pixels[i] = Color.white;
                    }
                }
                return white;
            }
        }

        /// <summary>
        /// Out-of-range x or y is always clamped here. Unity clamps or repeats it by the texture's
        /// wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, heightValue - 1) * widthValue + Mathf.Clamp(x, 0, widthValue - 1)];
        }

        // Uploads the pixels to the graphics card: there is none headless.
        public void Apply()
        {
        }

        // Reads the screen into the texture at (destX, destY): nothing is rendered headless, so the screen is black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int px = destX + x;
                    int py = destY + y;
                    if (px >= 0 && py >= 0 && px < widthValue && py < heightValue)
                    {
                        pixels[py * widthValue + px] = Color.black;
                    }
                }
            }
        }

        // Takes the size from a PNG's header (the pixels are not decoded headless: they stay white).
        public bool LoadImage(byte[] data)
        {
            // JPEG data, which Unity's LoadImage also decodes, returns false here.
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data == null || data.Length < 24)
            {
                return false;
            }
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            widthValue = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            heightValue = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            pixels = new Color[widthValue * heightValue];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Color.white;
            }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            int channels = alpha ? 4 : 3;
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + widthValue * channels];
                for (int y = heightValue - 1; y >= 0; y--)
                {
                    for (int x = 0; x < widthValue; x++)
                    {
                        Color c = pixels[y * widthValue + x];
                        int o = 1 + x * channels;
                        row[o] = ToByte(c.r);
                        row[o + 1] = ToByte(c.g);
                        row[o + 2] = ToByte(c.b);
                        if (alpha)
                        {
                            row[o + 3] = ToByte(c.a);
                        }
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteInt(header, 0, widthValue);
            WriteInt(header, 4, heightValue);
            header[8] = 8;
            header[9] = (byte)(alpha ? 6 : 2);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte ToByte(float f)
        {
            return (byte)Mathf.Clamp(Mathf.RoundToInt(f * 255f), 0, 255);
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            byte[] length = new byte[4];
            WriteInt(length, 0, data.Length);
            png.Write(length, 0, 4);
            byte[] typeAndData = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
            {
                typeAndData[i] = (byte)type[i];
            }
            Array.Copy(data, 0, typeAndData, 4, data.Length);
            png.Write(typeAndData, 0, typeAndData.Length);
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in typeAndData)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            byte[] crcBytes = new byte[4];
            WriteInt(crcBytes, 0, (int)~crc);
            png.Write(crcBytes, 0, 4);
        }
    }

    public sealed class Sprite : Object
    {
        private Vector2 pivotPixels;
        private float pixelsPerUnitValue = 100f;

        public Texture2D texture { get; private set; }
        public Texture2D associatedAlphaSplitTexture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }

        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnitValue, rect.height / pixelsPerUnitValue, 0f);
                Vector3 center = new Vector3((rect.width / 2f - pivotPixels.x) / pixelsPerUnitValue, (rect.height / 2f - pivotPixels.y) / pixelsPerUnitValue, 0f);
                return new Bounds(center, size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivotPixels = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnitValue = pixelsPerUnit
            };
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                int id;
                if (!ids.TryGetValue(name, out id))
                {
                    id = ids.Count + 1;
                    ids[name] = id;
                }
                return id;
            }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            CopyPropertiesFromMaterial(source);
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public Texture mainTexture
        {
            get { return GetTexture(Shader.PropertyToID("_MainTex")); }
            set { SetTexture(Shader.PropertyToID("_MainTex"), value); }
        }

        public void SetFloat(int nameID, float value) { properties[nameID] = value; }
        public void SetInt(int nameID, int value) { properties[nameID] = (float)value; }
        public void SetColor(int nameID, Color value) { properties[nameID] = value; }
        public void SetVector(int nameID, Vector4 value) { properties[nameID] = value; }
        public void SetTexture(int nameID, Texture value) { properties[nameID] = value; }
        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }

        public Texture GetTexture(int nameID)
        {
            object value;
            return properties.TryGetValue(nameID, out value) ? value as Texture : null;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (KeyValuePair<int, object> p in mat.properties)
            {
                properties[p.Key] = p.Value;
            }
        }
    }

    public class Mesh : Object
    {
    }

    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool instanced;

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length == 0 ? null : shared[0]; }
            set { shared = new[] { value }; instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
        }

        // As in the engine, reading material(s) gives this renderer its own copies of the shared materials.
        public Material material
        {
            get { return materials.Length == 0 ? null : shared[0]; }
            set { shared = new[] { value }; instanced = true; }
        }

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    for (int i = 0; i < shared.Length; i++)
                    {
                        shared[i] = shared[i] == null ? null : new Material(shared[i]);
                    }
                    instanced = true;
                }
                return (Material[])shared.Clone();
            }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = true; }
        }

        public virtual Bounds bounds
        {
            // A zero-size box at the position: no geometry is measured. In Unity, a MeshRenderer's
            // bounds enclose its mesh.
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField]
        private Sprite m_Sprite;
        [SerializeField]
        private Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }

        public override Bounds bounds
        {
            get
            {
                if (m_Sprite == null)
                {
                    return base.bounds;
                }
                Bounds local = m_Sprite.bounds;
                // Rotation is ignored. Unity gives the world axis-aligned box of the rotated
                // sprite, which is larger when the sprite is turned.
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, transform.lossyScale));
            }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public int particleCount { get; private set; }

        // Emits count particles at once: headless they are only counted.
        public void Emit(int count)
        {
            // The count only grows here. In Unity, particles die when their lifetime ends and the
            // count drops.
            particleCount += count;
        }
    }

    public sealed class TextMesh : Component
    {
        [SerializeField]
        private string m_Text = string.Empty;

        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    public struct SortingLayer
    {
        private readonly int layerId;
        private readonly string layerName;

        private SortingLayer(int id, string name)
        {
            layerId = id;
            layerName = name;
        }

        public int id { get { return layerId; } }
        public string name { get { return layerName; } }

        // The project's sorting layers are engine settings: headless there is only the default layer.
        public static SortingLayer[] layers
        {
            get { return new[] { new SortingLayer(0, "Default") }; }
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        // Gizmos are drawn in the editor's scene view only: nothing to draw headless.
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
