/*
 * Spawns one pooled scene effect from an asset path and despawns it after its life time. The
 * effect either sits at a fixed position and rotation or follows a parent transform through a
 * ParentConstraint. Both Init overloads store their arguments and request the asset from the
 * object pool helper; the load callback hides the object, GenerEffect places it and starts a
 * one-shot timer, and then onComplete receives this effect. When the timer fires, onDestroy runs
 * and the scene effect manager's Remove returns the effect to the pool. Pool reuse depends on
 * OnAlloc and OnRelease clearing the fields, notably parent, which selects the following mode.
 */
using System;
using System.Collections.Generic;
using Framework;
using GF.Core;
using UnityEngine;
using UnityEngine.Animations;
using Object = UnityEngine.Object;

namespace SyriTra
{
    /// <summary>
    /// 场景特效物体
    /// </summary>
    public class EffectObject : EffectObjectBase
    {

        /// <summary>
        /// Set only by the parent overload of Init; when it is non-null, GenerEffect and the
        /// setters work through the ParentConstraint instead of the transform.
        /// </summary>
        private Transform parent;
        /// <summary>
        /// Timer id from scheduleOnce; StopTimer treats 0 or less as no running timer and then
        /// stores -1.
        /// </summary>
        private int timeId = 0;
        private Vector3 position;
        private Quaternion quaternion;
        private Action onDestroy;
        private Action<EffectObject> onComplete;
        public override void Init(string path, float time, Vector3 position, Quaternion quaternion, Action onDestroy,Action<EffectObject> onComplete)
        {
            base.Init(path, time, position, quaternion, onDestroy, onComplete);
            this.path = path;
            lifeTime = time;
            // A negative time means no expiry: float.MaxValue still passes the lifeTime > 0 check
            // in GenerEffect, so a timer is scheduled with a huge delay. A time of exactly 0 stays
            // 0, and GenerEffect then releases the effect as soon as it loads.
            if (lifeTime < 0)
            {
                lifeTime = float.MaxValue;
            }
            this.position = position;
            this.quaternion = quaternion;
            this.onComplete = onComplete;
            GameEntry.ObjectPoolHelper.LoadAssetTrans(GRADE, path, transform =>
            {
                genObj = transform;
                // The object is kept inactive until GenerEffect has placed it, so it is not shown
                // at its previous pooled position first.
                genObj.gameObject.SetActive(false);
                GenerEffect();
                this.onComplete?.Invoke(this);
            });
            
            // onDestroy is read only in the timer callback that GenerEffect schedules, so setting
            // it after the load request still reaches that callback.
            this.onDestroy = onDestroy;
            
        }

        /// <summary>
        /// Following variant: parent is stored instead of a position and rotation, which keep the
        /// values OnAlloc gave them.
        /// </summary>
        public override void Init(string path, float time, Transform parent, Action onDestroy, Action<EffectObject> onComplete)
        {
            base.Init(path, time, parent, onDestroy, onComplete);
            this.path = path;
            lifeTime = time;
            this.parent = parent;
            if (lifeTime < 0)
            {
                lifeTime = float.MaxValue;
            }

            this.onComplete = onComplete;
            GameEntry.ObjectPoolHelper.LoadAssetTrans(GRADE, path, transform =>
            {
                genObj = transform;
                genObj.gameObject.SetActive(false);
                GenerEffect();
                this.onComplete?.Invoke(this);
            });
            this.onDestroy = onDestroy;
        }

        /// <summary>
        /// Runs once per load, after genObj is set. It places the object, then either schedules its
        /// expiry or releases it at once when lifeTime is 0.
        /// </summary>
        private void GenerEffect()
        {
            
            if (parent != null)
            {
                // A pooled object may already carry a constraint from an earlier following use, so
                // an existing one is reused instead of adding a second.
                var constraint = genObj.GetComponent<ParentConstraint>();
                if (constraint == null)
                {
                    constraint =  genObj.gameObject.AddComponent<ParentConstraint>();
                }

                // One source at full weight makes the effect follow parent alone; the offsets
                // written by SetPos and SetRot are single-element arrays to match this one source.
                var constraintInfo = new List<ConstraintSource>()
                {
                    new ConstraintSource()
                    {
                        sourceTransform = parent,
                        weight = 1
                    }
                };
                // A failure here is written to the console and rethrown, so the rest of the
                // placement and the timer are skipped.
                try
                {
                    constraint.SetSources(constraintInfo);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
              
                constraint.translationAtRest = Vector3.zero;
                constraint.translationAtRest = Vector3.zero;
                constraint.constraintActive = true;
            }
            else
            {
                // An object reused from a following effect may keep an active constraint that
                // would override the fixed position, so that constraint is switched off.
                var constraint = genObj.GetComponent<ParentConstraint>();
                if(constraint!=null)
                constraint.constraintActive = false;
                genObj.position = position;
                genObj.rotation = quaternion;
            }
           
            if (lifeTime > 0)
            {
                genObj.gameObject.SetActive(true);
                // Cancels any timer this instance still holds before scheduling a new one.
                StopTimer();
                timeId = GameEntry.Timer.scheduleOnce(lifeTime, (float f) =>
                {
                    // Skips onDestroy and removal when genObj is null or its object has been
                    // destroyed, since Unity's null comparison covers both.
                    if (genObj != null)
                    {
                        onDestroy?.Invoke();
                        // Remove hands the effect back to the object pool and drops it from the
                        // manager's list.
                        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Remove(this);
                    }
                });
            }
            else
            {     
                // lifeTime is 0 here, so the object is despawned without being shown and Id
                // becomes -1; a later Remove on this effect then returns early.
                Release();
            }
            
        }

        /// <summary>
        /// Does nothing until the asset has loaded, and nothing for a following effect whose
        /// constraint is missing.
        /// </summary>
        public override void SetPos(Vector3 targetPos, bool isLocal)
        {
            if(genObj==null)return;
            if (isLocal)
            {
                // A following effect takes the local target as its constraint offset in parent
                // space; a fixed effect moves its own object.
                if (parent != null)
                {
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    
                    // The new array replaces any earlier offset; its single entry matches the
                    // single constraint source.
                    constraint.translationOffsets = new Vector3[]{targetPos};
                }
                else
                {
                    genObj.transform.localPosition = targetPos;
                }
            }
            else
            {
                if (parent != null)
                {
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    // Converts the world point into parent space, which takes in the parent's
                    // position, rotation and scale. For example, a parent at (10,0,0) with no
                    // rotation and unit scale turns (12,1,0) into the offset (2,1,0).
                    var localOffset = parent.InverseTransformPoint(targetPos);
                    
                    constraint.translationOffsets = new[]{localOffset};
                }
                else
                {
                    genObj.transform.position = targetPos;
                }
            }
        }

        /// <summary>
        /// Uses the same branching as SetPos: a following effect stores the rotation as an Euler
        /// offset on the constraint, and a fixed effect writes its transform.
        /// </summary>
        public override void SetRot(Quaternion rot, bool isLocal)
        {
            if(genObj==null)return;  
            if (isLocal)
            {
                
                if (parent != null)
                {
                    var euler = rot.eulerAngles;
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    
                    constraint.rotationOffsets = new Vector3[]{euler};
                }
                else
                {
                    genObj.transform.localRotation = rot;
                }
            }
            else
            {
                if (parent != null)
                {
                    // The world offset is the component-wise difference of Euler angles; for
                    // example, rot (0,90,0) with the parent at (0,30,0) gives (0,60,0).
                    var offset = rot.eulerAngles - parent.eulerAngles;
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    
                    constraint.rotationOffsets = new Vector3[]{offset};
                }
                else
                {
                    genObj.transform.rotation = rot;
                }
            }
           
        }

        /// <summary>
        /// Euler-angle overload with the same branches as the quaternion SetRot; fixed effects
        /// convert the angle with Quaternion.Euler.
        /// </summary>
        public override void SetRot(Vector3 angle, bool isLocal)
        {
            if(genObj==null)return;  
            if (isLocal)
            {
                
                if (parent != null)
                {
                    var euler = angle;
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    
                    constraint.rotationOffsets = new Vector3[]{euler};
                }
                else
                {
                    genObj.transform.localRotation =Quaternion.Euler(angle);
                }
            }
            else
            {
                if (parent != null)
                {
                    var offset = angle - parent.eulerAngles;
                    var constraint  = genObj.GetComponent<ParentConstraint>();
                    if (constraint == null)
                    {
                        return;
                    }
                    
                    constraint.rotationOffsets = new Vector3[]{offset};
                }
                else
                {
                    genObj.transform.rotation = Quaternion.Euler(angle);
                }
            }
        }

        /// <summary>
        /// Called before each schedule and from Release, so a pending timer is cancelled together
        /// with the effect it belongs to.
        /// </summary>
        private void StopTimer()
        {
            if (timeId > 0)
            {
                GameEntry.Timer.StopById(timeId);
            }

            timeId = -1;
        }

        /// <summary>
        /// Stops the timer, returns the spawned object to the battle-grade game object pool and
        /// marks the effect with Id -1.
        /// </summary>
        private void Release()
        {
            StopTimer();
            if(genObj!=null)
            GameEntry.GameObjectPool.DeSpawn(GRADE,genObj);
            Id = -1;
        }


        /// <summary>
        /// Resets every field to its empty value. The positional Init never sets parent, so this
        /// reset is what keeps a reused instance out of the following mode.
        /// </summary>
        public override void OnAlloc()
        {
            path = null;
            lifeTime = -1;
            genObj = null;
            timeId = -1;
            position = Vector3.zero;
            quaternion = Quaternion.identity;
            onDestroy = null;
            onComplete = null;
            parent = null;
        }

        /// <summary>
        /// Releases the spawned object first, while genObj still refers to it, and only then clears
        /// the same fields as OnAlloc.
        /// </summary>
        public override void OnRelease()
        {
            Release();
            path = null;
            lifeTime = -1;
            genObj = null;
            timeId = -1;
            position = Vector3.zero;
            quaternion = Quaternion.identity;
            onDestroy = null;
            parent = null;
            onComplete = null;
        }

    }
}
