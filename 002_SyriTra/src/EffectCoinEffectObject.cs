/*
 * Pooled effect that loads a prefab by path and shows it on the UI camera at the screen spot
 * matching a main-camera world position. It tints the prefab, flies it up to a random point above,
 * then on to a target, and finally asks the scene effect manager to remove it. Init stores the
 * parameters and starts the asset load. The load callback runs GenerEffect and then the caller's
 * onComplete, so onComplete fires once the flight has started, not when it ends. OnAlloc and
 * OnRelease reset the fields so one instance can be reused, and OnRelease also returns the loaded
 * object to the pool.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SyriTra;
using Spine.Unity;
using UnityEngine;

public class EffectCoinEffectObject : EffectObjectBase
{
    private Transform parent;
    private Vector3 position;
    private Quaternion quaternion;
    private Action onComplete;
    private Vector3 targetPos;
    private Vector3 scale;
    private Color c;

    public override void Init(string path, Vector3 position, Quaternion quaternion, Vector3 targetPos, Vector3 scale,
        Color c, Action onComplete)
    {
        base.Init(path, position, quaternion, targetPos, scale, c, onComplete);
        this.path = path;
        this.position = position;
        this.quaternion = quaternion;
        this.onComplete = onComplete;
        this.targetPos = targetPos;
        this.scale = scale;
        this.c = c;
        // The callback reads the fields stored above (position, quaternion, scale, targetPos, c),
        // so they are all assigned before the load is requested.
        GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolName.DuckGameObject, path, (Transform transform) =>
        {
            genObj = transform;
            // Kept hidden while GenerEffect places, tints and starts it; GenerEffect shows it as
            // its last step.
            transform.gameObject.SetActive(false);
            GenerEffect();
            onComplete?.Invoke();
        });
    }

    /// <summary>
    /// 产生效果
    /// </summary>
    private void GenerEffect()
    {
        LayersHelper.ChangeLayer(genObj.transform, (int)LayerType.DrawCoin);
        Camera uiCamera = GameEntry.Context.GetContext<GameContext>().UICamera;
        Camera mainCamera = GameEntry.Context.GetContext<GameContext>().MainCamera;
        // position is a main-camera world point. It becomes a viewport point (0..1 across the
        // screen, z the distance from the main camera) and then a world point at that distance
        // from the UI camera, so the effect appears over the same screen spot.
        genObj.transform.position = uiCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(position));
        genObj.rotation = quaternion;
        genObj.localScale = scale;

        float t1 = 0.3f, t2 = 0.8f;
        Vector3 p = genObj.transform.position;
        // The rise point is offset from the start by x between -0.44 and 0.44 and y between 0.44
        // and 1.32. For example, randomX -0.2 and randomY 1.0 from p (0,0,0) give topPoint
        // (-0.2,1,0).
        float randomX = UnityEngine.Random.Range(-0.44f, 0.44f);
        float randomY = UnityEngine.Random.Range(0.44f, 1.3199999f);
        //道具中心
        Vector3 topPoint = p + new Vector3(randomX, randomY, 0);

        //道具结束后要移动至的中心
        Vector3 targetPoint = targetPos;
        // Timeline: a 0.3 s rise, a 0.2 s pause and a 0.8 s flight to targetPos, 1.3 s in all,
        // then the callback.
        seq = DOTween.Sequence();
        seq.Append(genObj.transform.DOMove(topPoint, t1).SetEase(Ease.InOutQuad));
        seq.AppendInterval(0.2f);
        seq.Append(genObj.transform.DOMove(targetPoint, t2).SetEase(Ease.InOutQuad));
        // Removal is skipped when genObj has already been cleared, as OnAlloc and OnRelease do.
        // The sequence is killed and dropped either way.
        seq.AppendCallback(() =>
        {
            if (genObj != null)
            {
                GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Remove(this);
            }

            seq.Kill();
            seq = null;
        });
        seq.Play();
        SetColor(genObj.gameObject);
        genObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// A Spine skeleton anywhere under go takes precedence: if one is found, only it is tinted.
    /// Otherwise the first SpriteRenderer found is tinted, and if there is neither, nothing
    /// changes.
    /// </summary>
    public void SetColor(GameObject go)
    {
        var skeleton = go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
        if (skeleton != null)
        {
            skeleton.Skeleton.SetColor(c);
            return;
        }

        var sp = go.GetComponentInChildren<SpriteRenderer>();
        if (sp != null)
        {
            sp.color = c;
        }
    }

    /// <summary>
    /// Returns the loaded object to the DuckGameObject pool if there is one, and sets Id to -1 in
    /// both cases.
    /// </summary>
    private void Release()
    {
        if (genObj != null)
        {
            GameEntry.GameObjectPool.DeSpawn(PoolName.DuckGameObject, genObj);
        }

        Id = -1;
    }

    private Sequence seq;

    /// <summary>
    /// Resets state when the instance is handed out again, and stops any sequence still held from
    /// its last use.
    /// </summary>
    public override void OnAlloc()
    {
        path = null;
        lifeTime = -1;
        genObj = null;
        position = Vector3.zero;
        quaternion = Quaternion.identity;
        onComplete = null;
        parent = null;
        c = Color.white;
        if (seq != null) seq.Kill();
    }

    public override void OnRelease()
    {
        // Returns the object to the pool first, while genObj still refers to it, and only then
        // clears the fields.
        Release();
        c = Color.white;
        path = null;
        lifeTime = -1;
        genObj = null;
        position = Vector3.zero;
        quaternion = Quaternion.identity;
        parent = null;
        onComplete = null;
        seq.Kill();
    }
}
