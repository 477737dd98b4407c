// Stands in for the Unity engine (headless): assets (textures, sprites, clips, fonts, materials, text) and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; internal set; } = 100;
        public virtual int height { get; internal set; } = 100;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        internal Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The format and mipmap arguments are ignored here; Unity uses them to pick the pixel
        /// format and build mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        Color[] Pixels { get { return pixels ?? (pixels = new Color[Math.Max(0, width * height)]); } }
        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return width * height == 0 ? Color.clear : Pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = c; }
        /// <summary>
        /// Does nothing here; Unity uploads the pixels to the GPU.
        /// </summary>
        public void Apply() { }
        /// <summary>
        /// Gives back the bytes last passed to LoadImage, or an empty array, so SetPixel changes
        /// never appear in it; Unity encodes the current pixels as a PNG.
        /// </summary>
        public byte[] EncodeToPNG() { return encoded ?? new byte[0]; }
        internal byte[] encoded;

        // Reads the real width and height of a PNG or JPEG; the pixels themselves are not decoded.
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            width = w; height = h; pixels = null; encoded = data;
            return true;
        }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) { i++; continue; }
                int m = d[i + 1];
                if (m == 0xFF || m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i++; continue; }
                int len = (d[i + 2] << 8) | d[i + 3];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return true;
                }
                i += 2 + len;
            }
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is dropped here; Unity keeps it as the sprite's pivot.
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    /// <summary>
    /// Always 1 second here, unlike Unity, where length is the clip's real duration.
    /// </summary>
    public sealed class AudioClip : Object { public float length { get { return 1f; } } }
    public sealed class Font : Object { }
    public sealed class TextAsset : Object
    {
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public byte[] bytes { get; internal set; } = new byte[0];
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public void SetFloat(string name, float value) { props[name] = value; }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // A file under Resources/ where one exists; otherwise a blank placeholder that carries the asset's name.
        public static T Load<T>(string path) where T : Object
        {
            // A missing asset never gives null in this stub, unlike Unity's Resources.Load, which
            // returns null.
            var key = (path, typeof(T));
            if (cache.TryGetValue(key, out var hit) && hit != null) return (T)hit;
            var made = Make(typeof(T), path);
            cache[key] = made;
            return made as T;
        }

        static Object Make(Type type, string path)
        {
            string name = path.TrimEnd('/');
            name = name.Substring(name.LastIndexOf('/') + 1);
            byte[] data = ReadFile(path);
            Object o;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, true, false) { prefab = true, auto = true };
                if (data != null) ApplyView(go, Encoding.UTF8.GetString(data));
                return type == typeof(GameObject) ? go : (Object)go.Get(type);
            }
            if (type == typeof(TextAsset)) o = new TextAsset { bytes = data ?? new byte[0] };
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = MakeTexture(name, data);
            else if (type == typeof(Sprite))
            {
                var tex = MakeTexture(name, data);
                o = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Object)) o = new Object();
            else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) o = (Object)Activator.CreateInstance(type);
            else return null;
            o.name = name;
            return o;
        }

        // A prefab's view file: one child path a line ("." for the prefab itself), made as the placeholder makes
        // children, then what the prefab saves on it: "inactive" (starts hidden), "group" (its Toggle in a ToggleGroup
        // on its parent: one toggle on at a time; clones of it join the same group), "disabled T" (its UI behaviour T
        // switched off), "at=x,y,z" (local position), "tag=NAME", "box=x,y,z" (a BoxCollider of that size).
        static void ApplyView(GameObject go, string view)
        {
            foreach (string raw in view.Split('\n'))
            {
                var w = new List<string>(raw.Trim().Split(' '));
                if (w[0].Length == 0 || w[0][0] == '#') continue;
                int n = w.Count;
                while (n > 1)
                    if (n > 2 && w[n - 2] == "disabled") n -= 2;
                    else if (w[n - 1] == "inactive" || w[n - 1] == "group" || w[n - 1].Contains("=")) n--;
                    else break;
                string path = string.Join(" ", w.GetRange(0, n));
                Transform child = path == "." ? go.transform : go.transform.Find(path);
                for (int i = n; i < w.Count; i++)
                {
                    string a = w[i], v = a.Substring(a.IndexOf('=') + 1);
                    if (a == "inactive") child.gameObject.SetActive(false);
                    else if (a == "group") child.GetComponent<UI.Toggle>().group = child.parent.GetComponent<UI.ToggleGroup>();
                    else if (a == "disabled") ((Behaviour)child.gameObject.Get(typeof(UI.Image).Assembly.GetType("UnityEngine.UI." + w[++i]))).enabled = false;
                    else if (a.StartsWith("tag=")) child.gameObject.tag = v;
                    else if (a.StartsWith("at=")) child.localPosition = Vec(v);
                    else if (a.StartsWith("box=")) child.gameObject.AddComponent<BoxCollider>().size = Vec(v);
                }
            }
        }

        static Vector3 Vec(string s)
        {
            float[] f = s.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(f[0], f[1], f[2]);
        }

        static Texture2D MakeTexture(string name, byte[] data)
        {
            var tex = new Texture2D(100, 100) { name = name };
            if (data != null) tex.LoadImage(data);
            return tex;
        }

        static byte[] ReadFile(string path)
        {
            string full = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (file.Length == 0 || !Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, file + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == file) return File.ReadAllBytes(f);
            return null;
        }

        /// <summary>
        /// Nothing is unloaded here and the load cache stays; Unity frees unreferenced assets
        /// before the operation completes.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }

        internal static void Clear() { cache.Clear(); }
    }
}
