// Stand-in for the Unity engine (UnityEngine): assets read from the output's Assets/ folder. Resources.Load reads
// Assets/Resources/<path>.*; an AssetBundle named "a/b" is the folder Assets/A/B. Prefabs are JSON views (see
// PrefabLoader), and so are ScriptableObject assets (.asset); .bytes/.txt/.lua files are TextAssets; images, sounds and materials are not shipped and load as
// blank placeholders named after their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets from plain files under the Assets folder beside the program instead of built
    /// resources or bundles, matching names without case and with the extension optional. Each
    /// found or placeholder result is cached by root, lowercased path and type until
    /// Resources.Reset.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
        public byte[] bytes => m_Bytes;
        public string text
        {
            get
            {
                var s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
        public override string ToString() => text;
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only runs the constructor, so Awake and OnEnable are never sent, unlike Unity's
        /// CreateInstance, which calls them.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }
    /// <summary>
    /// Width and height are always 0 here, while a Unity texture reports its pixel size.
    /// </summary>
    public class Texture : Object { public int width => 0; public int height => 0; }
    public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { } }
    public class Sprite : Object
    {
        public Texture2D texture { get; } = new Texture2D();
        public Rect rect => new Rect(0, 0, 100, 100);
    }
    public class AudioClip : Object { public float length => 1f; }
    public class Font : Object { }
    public class Mesh : Object { }
    public class RuntimeAnimatorController : Object { }
    public class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            lock (s_Ids) { if (!s_Ids.TryGetValue(name, out var id)) s_Ids[name] = id = s_Ids.Count + 1; return id; }
        }
        /// <summary>
        /// Never null here: any name gives a new shader, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public class Material : Object
    {
        readonly Dictionary<int, object> m_Props = new Dictionary<int, object>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source) { shader = source.shader; name = source.name; color = source.color; foreach (var p in source.m_Props) m_Props[p.Key] = p.Value; }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public void SetFloat(string n, float v) => m_Props[Shader.PropertyToID(n)] = v;
        public void SetFloat(int id, float v) => m_Props[id] = v;
        public float GetFloat(string n) => GetFloat(Shader.PropertyToID(n));
        public float GetFloat(int id) => m_Props.TryGetValue(id, out var v) && v is float f ? f : 0;
        public void SetInt(string n, int v) => SetFloat(n, v);
        public void SetInt(int id, int v) => SetFloat(id, v);
        public void SetColor(string n, Color v) => m_Props[Shader.PropertyToID(n)] = v;
        public void SetColor(int id, Color v) => m_Props[id] = v;
    }

    public static class Resources
    {
        internal static string AssetsRoot => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance) =>
            AssetStore.Load(Path.Combine(AssetsRoot, "Resources"), path, systemTypeInstance);
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            var dir = AssetStore.FindDirectory(Path.Combine(AssetsRoot, "Resources"), path);
            if (dir != null)
                foreach (var f in Directory.GetFiles(dir))
                    if (AssetStore.FromFile(f, typeof(T)) is T t) list.Add(t);
            return list.ToArray();
        }
        /// <summary>
        /// Frees nothing and returns an operation that is already done, while Unity unloads
        /// unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => AsyncOperation.Done();
        internal static void Reset() => AssetStore.Clear();
    }

    internal static class AssetStore
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly HashSet<string> s_TextExtensions = new HashSet<string> { ".bytes", ".txt", ".lua", ".json", ".xml", ".csv" };
        internal static void Clear() { lock (s_Cache) s_Cache.Clear(); }

        /// <summary>Placeholders stand for the art and sound that are not shipped.</summary>
        internal static bool IsPlaceholderType(Type t) =>
            typeof(Sprite).IsAssignableFrom(t) || typeof(Texture).IsAssignableFrom(t) || typeof(AudioClip).IsAssignableFrom(t) ||
            typeof(Material).IsAssignableFrom(t) || typeof(Shader).IsAssignableFrom(t) || typeof(Font).IsAssignableFrom(t) ||
            typeof(Mesh).IsAssignableFrom(t) || typeof(RuntimeAnimatorController).IsAssignableFrom(t) ||
            typeof(AnimationClip).IsAssignableFrom(t);

        internal static string FindDirectory(string root, string relative)
        {
            var dir = root;
            foreach (var part in relative.Replace('\\', '/').Split('/'))
            {
                if (part.Length == 0) continue;
                if (!Directory.Exists(dir)) return null;
                var next = Array.Find(Directory.GetDirectories(dir), d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (next == null) return null;
                dir = next;
            }
            return Directory.Exists(dir) ? dir : null;
        }

        /// <summary>The file at root/path with any extension (names compared without case).</summary>
        internal static string FindFile(string root, string path)
        {
            path = path.Replace('\\', '/');
            var slash = path.LastIndexOf('/');
            var dir = slash < 0 ? (Directory.Exists(root) ? root : null) : FindDirectory(root, path.Substring(0, slash));
            if (dir == null) return null;
            return PickFile(Directory.GetFiles(dir), path.Substring(slash + 1));
        }

        /// <summary>The file named exactly so, else the first one named so without its extension (case ignored).</summary>
        internal static string PickFile(string[] files, string name)
        {
            string hit = null;
            foreach (var f in files)
            {
                var fn = Path.GetFileName(f);
                if (string.Equals(fn, name, StringComparison.OrdinalIgnoreCase)) return f;
                if (hit == null && string.Equals(Path.GetFileNameWithoutExtension(fn), name, StringComparison.OrdinalIgnoreCase)) hit = f;
            }
            return hit;
        }

        internal static Object Load(string root, string path, Type type)
        {
            var key = root + "|" + path.ToLowerInvariant() + "|" + type.FullName;
            lock (s_Cache) if (s_Cache.TryGetValue(key, out var cached)) return cached;
            var file = FindFile(root, path);
            Object result = file != null ? FromFile(file, type) : null;
            // A missing file of a placeholder type still yields a blank object named by the
            // requested path, where Unity's Resources.Load returns null.
            if (result == null && IsPlaceholderType(type)) result = Placeholder(type, path);
            if (result != null) lock (s_Cache) s_Cache[key] = result;
            return result;
        }

        internal static Object Placeholder(Type type, string name)
        {
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static Object FromFile(string file, Type type)
        {
            var ext = Path.GetExtension(file).ToLowerInvariant();
            var name = Path.GetFileNameWithoutExtension(file);
            if (ext == ".prefab")
            {
                var go = PrefabLoader.Load(file);
                if (type == typeof(Object) || type == typeof(GameObject)) return go;
                return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            }
            if (ext == ".asset") return PrefabLoader.LoadAsset(file, type);
            if (s_TextExtensions.Contains(ext))
                return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file), name) : null;
            // Asked for as plain Object, a file that is not a prefab, asset or text becomes a
            // Texture2D placeholder, or a Shader for .shader, even a sound file. Unity returns its
            // real type.
            if (type == typeof(Object)) return Placeholder(ext == ".shader" ? typeof(Shader) : typeof(Texture2D), name);
            return IsPlaceholderType(type) ? Placeholder(type, name) : null;
        }
    }

    public class AssetBundle : Object
    {
        string m_Dir;
        static readonly Dictionary<string, AssetBundle> s_Loaded = new Dictionary<string, AssetBundle>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The bundle "download/xlualogic" is the folder Assets/Download/XLuaLogic; null when there is none.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            var bundleName = path.Replace('\\', '/');
            if (bundleName.StartsWith(Resources.AssetsRoot)) bundleName = bundleName.Substring(Resources.AssetsRoot.Length);
            bundleName = bundleName.Trim('/');
            // A bundle that is already open is handed back again, while Unity logs an error and
            // returns null as long as that bundle is still loaded.
            if (s_Loaded.TryGetValue(bundleName, out var loaded)) return loaded;
            var dir = AssetStore.FindDirectory(Resources.AssetsRoot, bundleName);
            if (dir == null) { Debug.LogError($"Unable to open archive file: {path}"); return null; }
            return s_Loaded[bundleName] = new AssetBundle { m_Dir = dir, name = bundleName };
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            var file = Find(name);
            return file == null ? null : AssetStore.Load(m_Dir, Path.GetRelativePath(m_Dir, file), type);
        }
        string Find(string name) =>
            AssetStore.PickFile(Directory.GetFiles(m_Dir, "*", SearchOption.AllDirectories), Path.GetFileName(name.Replace('\\', '/')));
        public bool Contains(string name) => Find(name) != null;
        public string[] GetAllAssetNames()
        {
            var files = Directory.GetFiles(m_Dir, "*", SearchOption.AllDirectories);
            return Array.ConvertAll(files, f => Path.GetRelativePath(Resources.AssetsRoot, f).Replace('\\', '/').ToLowerInvariant());
        }
        public Object[] LoadAllAssets() => LoadAllAssets<Object>();
        public T[] LoadAllAssets<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var f in Directory.GetFiles(m_Dir, "*", SearchOption.AllDirectories))
                if (AssetStore.Load(m_Dir, Path.GetRelativePath(m_Dir, f), typeof(T)) is T t) list.Add(t);
            return list.ToArray();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1 : m_Progress;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() { m_Done = true; completed?.Invoke(this); }
        internal static AsyncOperation Done() { var op = new AsyncOperation(); op.m_Done = true; return op; }
    }
}
