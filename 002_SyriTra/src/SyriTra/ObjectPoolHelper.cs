/*
 * Caches assets loaded through Resources by path and spawns pooled instances of prefabs. Every
 * loaded object goes into one dictionary, and GameObjects also get their transform stored in a
 * second. LoadAssetTrans passes that transform to GameEntry.GameObjectPool.Spawn. Loading itself
 * is synchronous, but the instance reaches the caller only through the pool's callback. Release
 * empties both caches and asks Unity to unload unreferenced assets.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UnityEngine.Networking;
using GF.Utility.PlayerPref;
using GF.Core.Event;

namespace SyriTra
{
    public class ObjectPoolHelper
    {
        /// <summary>
        /// Both caches are keyed by the same path string. This one has entries only for assets that
        /// loaded as GameObjects.
        /// </summary>
        private Dictionary<string, Transform> m_PathToAssetTransforms = new Dictionary<string, Transform>(8);
        private Dictionary<string, UnityEngine.Object> m_PathToAsset = new Dictionary<string, UnityEngine.Object>(8);

        public ObjectPoolHelper(Transform parent)
        {
            // The created GameObject is parented under the given transform but not kept in a
            // field.
            GameObject go = new GameObject("ObjectPoolHelper");
            go.transform.SetParent(parent);
        }

        private bool ConstainsAsset(string path)
        {
            return m_PathToAsset.ContainsKey(path);
        }

        private bool ConstainsAssetTrans(string path)
        {
            return m_PathToAssetTransforms.ContainsKey(path);
        }

        private void AddAsset(string path, UnityEngine.Object res)
        {
            // The first asset stored for a path wins; later ones for the same path are logged and
            // dropped.
            if (m_PathToAsset.ContainsKey(path))
            {
                GF.Common.Debug.MDebug.LogError("ObjectPoolHelper", "Dont care,has the same asset path = " + path);
                return;
            }

            m_PathToAsset.Add(path, res);
            // UnityEngine.Object converts to false when null or destroyed, so non-GameObject
            // assets and failed loads get no transform entry.
            if (res as GameObject)
            {
                m_PathToAssetTransforms.Add(path, (res as GameObject).transform);
            }
        }

        private T GetAsset<T>(string path) where T : UnityEngine.Object
        {
            if (m_PathToAsset.ContainsKey(path))
            {
                return m_PathToAsset[path] as T;
            }

            return null;
        }

        private Transform GetAssetTrans(string path)
        {
            if (m_PathToAssetTransforms.ContainsKey(path))
            {
                return m_PathToAssetTransforms[path];
            }

            return null;
        }

        public void LoadAsset<T>(string path, System.Action<T> onComplete) where T : UnityEngine.Object
        {
            T res = null;
            if (GameEntry.ObjectPoolHelper.ConstainsAsset(path))
            {
                res = GetAsset<T>(path);
                onComplete?.Invoke(res);
            }
            else
            {
                // A failed Resources.Load gives null, which is still cached, so later calls for
                // this path return null without loading again.
                res = Resources.Load<T>(path);
                AddAsset(path, res);
                onComplete?.Invoke(res);
            }
        }

        public void LoadAssetTrans(GF.Core.PoolGrade grade, string path, System.Action<Transform> onComplete)
        {
            Transform asset = null;
            if (ConstainsAssetTrans(path))
            {
                asset = GetAssetTrans(path);
                LoadAssetObjFromPool(asset, grade, onComplete);
            }
            else
            {
                GameObject res = Resources.Load<GameObject>(path);
                AddAsset(path, res);
                // The transform is read back from its cache, so a path that did not load as a
                // GameObject yields null here.
                asset = GetAssetTrans(path);
                LoadAssetObjFromPool(asset, grade, onComplete);
            }
        }

        private void LoadAssetObjFromPool(Transform asset, GF.Core.PoolGrade grade, System.Action<Transform> onComplete)
        {
            // onComplete receives whatever transform the pool passes to its own callback.
            GameEntry.GameObjectPool.Spawn(grade, asset, transform => { onComplete?.Invoke(transform); });
        }

        public void Release()
        {
            m_PathToAssetTransforms.Clear();
            m_PathToAsset.Clear();
            // Both caches are emptied first so they no longer reference the assets before the
            // unload request.
            Resources.UnloadUnusedAssets();
        }
    }
}
