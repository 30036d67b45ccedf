// Stand-in for the Unity engine: loading assets from Application.dataPath/Resources, asset bundles,
// and WWW requests (a real HTTP GET or POST, or a local file read).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Mesh : Object { }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// The rect and the pivot are ignored here; in Unity the sprite covers only the given rect
        /// of the texture and uses the given pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public enum FontStyle { Normal }

    public struct CharacterInfo
    {
        public int advance;
    }

    public class Font : Object
    {
        /// <summary>
        /// This stub renders nothing, whereas Unity draws the requested characters into the font
        /// texture.
        /// </summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

        /// <summary>A plain advance: half the size for ASCII, the whole size for other glyphs.</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            // This stub always returns true, whereas Unity returns false for a character that is
            // not in the font texture.
            info = new CharacterInfo { advance = ch < 128 ? size / 2 : size };
            return true;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Type> kinds = new Dictionary<string, Type>
        {
            { ".prefab", typeof(GameObject) }, { ".png", typeof(Texture2D) }, { ".ttf", typeof(Font) }, { ".mat", typeof(Material) }
        };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>The asset at dataPath/Resources/path with an extension of the asked type; null when missing.</summary>
        public static Object Load(string path, Type type)
        {
            foreach (KeyValuePair<string, Type> kind in kinds.Where(k => type.IsAssignableFrom(k.Value)))
            {
                string file = Path.Combine(Application.dataPath, "Resources", path + kind.Key);
                if (!File.Exists(file)) continue;
                if (!loaded.TryGetValue(file, out Object asset))
                    loaded[file] = asset = Read(file, kind.Key);
                return asset;
            }
            return null;
        }

        static Object Read(string file, string ext)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (ext == ".prefab") return Prefab.Read(File.ReadAllText(file));
            if (ext == ".png")
            {
                byte[] b = File.ReadAllBytes(file);
                // The texture holds only a name and a size, with no pixel data, unlike a Unity
                // Texture2D.
                return new Texture2D { name = name, width = BigEndian(b, 16), height = BigEndian(b, 20) };
            }
            return ext == ".ttf" ? new Font { name = name } : new Material { name = name };
        }

        static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
    }

    /// <summary>
    /// Reads Unity's text prefab form, trimmed to what binds: GameObjects (m_Name), their
    /// RectTransforms (m_GameObject, m_Father) and components (m_GameObject, m_EditorClassIdentifier).
    /// </summary>
    static class Prefab
    {
        internal static GameObject Read(string text)
        {
            Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
            Dictionary<string, RectTransform> rects = new Dictionary<string, RectTransform>();
            List<string[]> parents = new List<string[]>();
            foreach (string doc in text.Split("--- !u!").Skip(1))
            {
                string[] head = doc.Split('\n')[0].Split('&');
                Dictionary<string, string> f = doc.Split('\n').Skip(2).Where(l => l.Contains(':'))
                    .ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim(), l => l.Substring(l.IndexOf(':') + 1).Trim());
                string owner = f.TryGetValue("m_GameObject", out string g) ? Id(g) : null;
                switch (head[0].Trim())
                {
                    case "1":
                        objects[head[1].Trim()] = new GameObject(f["m_Name"], true);
                        break;
                    case "224":
                        rects[head[1].Trim()] = objects[owner].AddComponent<RectTransform>();
                        parents.Add(new[] { head[1].Trim(), Id(f["m_Father"]) });
                        break;
                    case "114":
                        string cls = f["m_EditorClassIdentifier"];
                        objects[owner].AddComponent(typeof(Prefab).Assembly.GetType(cls.Substring(cls.IndexOf("::") + 2)));
                        break;
                }
            }
            foreach (string[] p in parents)
                if (rects.ContainsKey(p[1])) rects[p[0]].SetParent(rects[p[1]]);
            return rects[parents[0][0]].gameObject;
        }

        static string Id(string reference) => reference.Trim('{', '}', ' ').Split(':')[1].Trim();
    }

    /// <summary>
    /// A stand-in bundle is a text file of its asset paths, one a line. As in the engine, a bundle
    /// still loaded can't be loaded again until it is unloaded.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
        string[] names;
        string path;

        public static AssetBundle LoadFromFile(string path)
        {
            path = Path.GetFullPath(path);
            if (!File.Exists(path) || loaded.Contains(path)) return null;
            byte[] data = File.ReadAllBytes(path);
            if (data.Contains((byte)0)) return null;
            loaded.Add(path);
            return new AssetBundle { path = path, name = Path.GetFileName(path), names = Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray() };
        }

        public string[] GetAllAssetNames() => names;

        /// <summary>
        /// The argument is ignored; in Unity, passing true also destroys the objects that were
        /// loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => loaded.Remove(path);
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
    }

    /// <summary>A request that is never done in the frame that made it, as in the engine.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> task;
        readonly int frame = Time.frameCount;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                task = Task.Run(() => File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url));
                return;
            }
            HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            task = Send(request);
        }

        static async Task<string> Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = await client.SendAsync(request);
            string body = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode) throw new Exception((int)response.StatusCode + " " + response.ReasonPhrase);
            return body;
        }

        public bool isDone => task.IsCompleted && Time.frameCount > frame;
        public string error => isDone && task.IsFaulted ? task.Exception.InnerException.Message : null;
        public string text => isDone && !task.IsFaulted ? task.Result : "";
    }
}
