// Stand-in for the in-house framework (GF): asset bundles read from the output's Assets folder (a bundle "a/b" is the
// folder Assets/A/B, see UnityEngine.AssetBundle) and the index of the assets they hold.
using System;
using System.Collections.Generic;
using GF.Common;
using GF.Common.Res;
using GF.Core.Event;
using UnityEngine;

namespace GF.Common.Res
{
    /// <summary>One asset of a loaded bundle, as InitAssetInfo indexes it.</summary>
    public sealed class AssetInfo
    {
        public string BundleName;
        public string AssetPath;
    }
}

namespace GF.Resource
{
    public class ResourceManager
    {
        /// <summary>The event InitStreamingAssetsBundleInfo sends once the bundles are listed (no payload).</summary>
        public const int OnBundleInfoReady = GFEventId.BundleInfoReady;
        readonly EventCenter m_Events;
        internal ResourceManager(EventCenter events) { m_Events = events; }

        /// <summary>Bundle names ("download/xlualogic"): every folder under Assets except Resources.</summary>
        internal List<string> BundleNames { get; } = new List<string>();

        /// <summary>Lists the shipped bundles, then sends OnBundleInfoReady on the next kernel update.</summary>
        public void InitStreamingAssetsBundleInfo()
        {
            BundleNames.Clear();
            foreach (var name in GF.FileSystemV2.FileSystem.GetFolders(Resources.AssetsRoot))
                if (name != "resources" && !name.StartsWith("resources/")) BundleNames.Add(name);
            m_Events.SendMajorAsync(OnBundleInfoReady, null);
        }
    }

    public class ResourceLoaderManager
    {
        readonly Dictionary<string, AssetBundle> m_Bundles = new Dictionary<string, AssetBundle>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, AssetInfo> m_Assets = new Dictionary<string, AssetInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Loads the bundle and calls back at once with it (null when there is no such bundle).</summary>
        public void LoadAssetBundle(string bundleName, Action<float> onProgress, Action<AssetBundle> onComplete)
        {
            if (!m_Bundles.TryGetValue(bundleName, out var bundle) || bundle == null)
            {
                bundle = AssetBundle.LoadFromFile(bundleName);
                if (bundle != null) m_Bundles[bundleName] = bundle;
            }
            onProgress?.Invoke(1f);
            onComplete?.Invoke(bundle);
        }

        /// <summary>Indexes the assets of every loaded bundle by path, then calls back.</summary>
        public void InitAssetInfo(BaseAction onComplete)
        {
            m_Assets.Clear();
            foreach (var pair in m_Bundles)
                if (pair.Value != null)
                    foreach (var path in pair.Value.GetAllAssetNames())
                        m_Assets[path] = new AssetInfo { BundleName = pair.Key, AssetPath = path };
            onComplete?.Invoke();
        }
    }
}
