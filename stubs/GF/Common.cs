// Stand-in for the in-house framework (GF): the small common pieces (payloads, callbacks, logging, paths, strings,
// streams, JSON, files, main-thread queue) and the managers the game only holds (localization, sockets).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using GF.Core.Event;
using UnityEngine;

namespace GF.Common
{
    public delegate void BaseAction();

    public interface IModuleContext { }

    /// <summary>General pooled payload (EventCenter.GetUserData&lt;BaseParams&gt;).</summary>
    public class BaseParams : IPoolUserData
    {
        public bool BoolParam1;
        public float FloatParam1;
        public void OnAlloc() { }
        public void OnRelease() { BoolParam1 = false; FloatParam1 = 0; }
    }
}

namespace GF.Common.Log
{
    public static class LogTag
    {
        public static string Format(string tag, string message) => $"[{tag}] {message}";
    }
}

namespace GF.Common.Debug
{
    public static class MDebug
    {
        /// <summary>Milliseconds of the frame loop's clock since start-up.</summary>
        public static long GetTicksSinceStartup() => (long)(Time.realtimeSinceStartup * 1000);
        public static void LogError(string tag, string message) => UnityEngine.Debug.LogError(GF.Common.Log.LogTag.Format(tag, message));
    }
}

namespace GF.Common.Utility
{
    public static class IPathUtility
    {
        public static string ServerDownloadUrl { get; set; }
        public static string ServerSourceVersion { get; set; }
        /// <summary>"ui/login.bytes" → "login.bytes".</summary>
        public static string GetLastPathName(string path)
        {
            int i = path.LastIndexOfAny(new[] { '/', '\\' });
            return i < 0 ? path : path.Substring(i + 1);
        }
    }

    public static class StringUtility
    {
        public static StringBuilder AllocStringBuilder() => new StringBuilder();
    }
}

namespace GF.Common.IO
{
    public class BetterMemoryStream : MemoryStream
    {
        public BetterMemoryStream() { }
        public BetterMemoryStream(byte[] buffer) : base(buffer) { }
    }
}

namespace GF.Common.Json
{
    public static class JsonMap
    {
        /// <summary>A flat JSON object of strings, { "key": "value", ... }.</summary>
        public static Dictionary<string, string> Read(string json) =>
            JsonSerializer.Deserialize<Dictionary<string, string>>(json, new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
    }
}

namespace GF.FileSystemV2
{
    public static class FileSystem
    {
        /// <summary>Every folder under root as a lower-case relative path with '/' ("download/xlualogic").</summary>
        public static List<string> GetFolders(string root)
        {
            var list = new List<string>();
            if (Directory.Exists(root))
                foreach (var dir in Directory.GetDirectories(root, "*", SearchOption.AllDirectories))
                    list.Add(Path.GetRelativePath(root, dir).Replace('\\', '/').ToLowerInvariant());
            list.Sort(StringComparer.Ordinal);
            return list;
        }
    }
}

namespace GF.Threads.Tasks
{
    /// <summary>Work posted from any thread, run on the frame loop by the kernel.</summary>
    public sealed class MainThreadQueue
    {
        readonly ConcurrentQueue<Action> m_Queue = new ConcurrentQueue<Action>();
        public void Post(Action action) => m_Queue.Enqueue(action);
        public void Run()
        {
            for (int n = m_Queue.Count; n > 0 && m_Queue.TryDequeue(out var a); n--) GF.Core.Utility.SafeCall.Run(a);
        }
    }
}

namespace GF.Unity
{
    public static class TransformSearch
    {
        /// <summary>The first object of that name under root (root included), depth first, inactive ones too.</summary>
        public static Transform FindDeep(Transform root, string name)
        {
            if (root.name == name) return root;
            for (int i = 0; i < root.childCount; i++)
            {
                var t = FindDeep(root.GetChild(i), name);
                if (t != null) return t;
            }
            return null;
        }
    }
}

namespace GF.Utility.PlayerPref
{
    /// <summary>The game imports this namespace; nothing calls into it.</summary>
    public static class PlayerPrefUtility
    {
    }
}

namespace GF.Localization
{
    public class LocalizationManager { }
}

namespace GF.Net.Tcp
{
    public class SocketManager { }
}
