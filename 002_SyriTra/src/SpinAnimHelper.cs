/*
 * Switches the Spine skeleton on this object or its children to a new looping animation on track
 * 0, in edit mode as well as play mode. Nothing happens when no SkeletonAnimation is found.
 */
using Spine.Unity;
using UnityEngine;
using Spine;
[ExecuteInEditMode]
public class SpinAnimHelper : MonoBehaviour
{
    /// <summary>
    /// 播放名称 
    /// </summary>
    public void PlayAnim(string name)
    {
        var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        if (skeletonAnimation == null)
        {
            return;
        }          
        //把原来的动作停掉另外再播一个动作
        skeletonAnimation.skeleton.SetToSetupPose();
        skeletonAnimation.state.ClearTrack(0);
        // A null or empty name leaves the skeleton cleared in its setup pose.
        if (!string.IsNullOrEmpty(name))
            skeletonAnimation.state.SetAnimation(0, name, true);             
    }
}
