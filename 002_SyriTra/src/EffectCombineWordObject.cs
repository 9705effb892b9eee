/*
 * Pooled bar effect that loads the word_combine_effect prefab, stretches its sprite along a line
 * on each update, holds it, then fades it out and asks the scene effect manager to remove it. A
 * small state machine drives OnUpdate. In none it does nothing; in grow it widens the sprite and
 * moves an end marker; in wait it counts down; in die it starts a half-second fade once.
 * onComplete fires when growth reaches full length, not when the effect ends. OnAlloc and
 * OnRelease reset the fields so the instance can be reused.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using Framework;
using SyriTra;
using UnityEngine;

//柱子效果
public class EffectCombineWordObject : EffectObjectBase
{
    private Vector3 position;
    private Quaternion quaternion;
    private float scale;
    private Transform animTrans;
    private SpriteRenderer sp;
    private float currentSize;
    /// <summary>
    /// Base sprite height, and also the unit of length: the target length is the given scale times
    /// 0.46.
    /// </summary>
    private float defaultSize = 0.46F;

    private enum state
    {
        none,
        grow,
        wait,
        die,
    }

    /// <summary>
    /// Stays none until the prefab has loaded and GenerEffect sets grow, so OnUpdate does nothing
    /// before then.
    /// </summary>
    private state currentState = state.none;
    /// <summary>
    /// Length added per unit of the time value passed to OnUpdate.
    /// </summary>
    private float speed = 2.0f;
    private float defaultWaitTime = 0.5f;
    private float curWaitTime = 0.5f;
    private Action onComplete;

    public override void Init(Vector3 position, Quaternion quaternion, float scale, Action onComplete)
    {
        base.Init(position, quaternion, scale, onComplete);
        this.position = position;
        this.quaternion = quaternion;
        // Example: a scale of 2 gives a target length of 0.92.
        this.scale = scale*defaultSize;
        currentState = state.none;
        curWaitTime = defaultWaitTime;
        this.onComplete = onComplete;
        GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolName.DuckGameObject, "Prefab/Effect/Word/word_combine_effect",
            (Transform transform) =>
            {
                genObj = transform;
                transform.gameObject.SetActive(false);
                currentSize = 0;
                GenerEffect();
            });
    }

    private void GenerEffect()
    {
        genObj.position = position;
        genObj.rotation = quaternion;
        // The prefab's Manifest looks up the sprite and the moving end transform by name.
        Manifest manifest = genObj.GetComponent<Manifest>();
        sp = manifest.GetItem<SpriteRenderer>("word_combine_effect");
        animTrans = manifest.GetItem<Transform>("anim_trans");
        currentState = state.grow;
        Color c = sp.color;
        // Alpha is set back to 1, since a pooled object may still carry the 0 alpha left by the
        // last fade.
        sp.color = new Color(c.r, c.g, c.b, 1);
        genObj.gameObject.SetActive(true);
    }

    public override void OnUpdate(float time)
    {
        if (currentState == state.none)
        {
            return;
        }
        else if (currentState == state.grow)
        {
            // Example: with target 0.92, speed 2 and steps of 0.1, the length goes 0.2, 0.4, 0.6,
            // 0.8, 1.0. At 1.0 the gap is negative, so the length snaps back to 0.92 and waiting
            // starts.
            currentSize += speed * time;
            if (scale - currentSize <= 0.05f)
            {
                currentState = state.wait;
                currentSize = scale;
                onComplete?.Invoke();
            }

            // Width follows the length while height stays 0.46. The end transform is placed that
            // far from the start along its own right axis.
            sp.size = new Vector2(currentSize, defaultSize);
            animTrans.position = position + animTrans.right * currentSize;
        }
        else if (currentState == state.wait)
        {
            curWaitTime -= time;
            // The hold ends within 0.05 of zero, so the 0.5 wait lasts about 0.45.
            if (curWaitTime <= 0.05f)
            {
                currentState = state.die;
            }
        }
        else
        {
            // currentState moves to none before starting the fade, so the fade tween is created only once.
            currentState = state.none;
            sp.DOFade(0, 0.5f).onComplete = () =>
            {
                // When the half-second fade ends, the length is zeroed and the effect is removed
                // from the scene effect manager.
                currentSize = 0;
                GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Remove(this);
            };
        }
    }


    private void Release()
    {
        if (genObj != null)
        {
            GameEntry.GameObjectPool.DeSpawn(PoolName.DuckGameObject, genObj);
        }
    }

    /// <summary>
    /// Returns the instance to the unloaded state before reuse; Init sets scale and onComplete
    /// again.
    /// </summary>
    public override void OnAlloc()
    {
        lifeTime = -1;
        genObj = null;
        position = Vector3.zero;
        quaternion = Quaternion.identity;
        currentSize = 0;
        animTrans = null;
        sp = null;
        curWaitTime = defaultWaitTime;
        currentState = state.none;
    }

    public override void OnRelease()
    {
        // Returns the object to the pool before genObj is cleared, then resets the same fields
        // OnAlloc does.
        Release();
        currentSize = 0;
        animTrans = null;
        sp = null;
        curWaitTime = defaultWaitTime;
        lifeTime = -1;
        currentState = state.none;
        genObj = null;
        position = Vector3.zero;
        quaternion = Quaternion.identity;
    }
}
