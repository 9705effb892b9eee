using SyriTra;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.Playables;

/// <summary>
/// 播放动画
/// </summary>
[TaskDescription("播放动画结束时返回success")]
public class PlayTimeline : FlowActionBase
{
    [Header("TimelineBehaviour的Id")]
    public int Id;
    private TimelineBehaviour _timeline;
    float _time;

    public override void OnStart()
    {
        base.OnStart();
        _timeline = GameEntry.Timeline.GetTimelineBehaviour(Id);
        GameEntry.Timeline.Play(Id);
        // Manual mode stops the director from advancing on its own. OnUpdate steps it by
        // Time.deltaTime and calls Evaluate; a timeline that was not found is left to OnUpdate.
        if (_timeline != null)
        {
            _timeline.GetDirector().timeUpdateMode = DirectorUpdateMode.Manual;
        }
        _time = 0;
    }



    public override TaskStatus OnUpdate()
    {
        // A missing or disabled timeline counts as finished, so the flow does not wait on it.
        if (_timeline == null)
        {
            return TaskStatus.Success;
        }

        if (!_timeline.GetDirector().enabled)
        {
            return TaskStatus.Success;
        }

        _time += Time.deltaTime;
        _timeline.GetDirector().time = _time;
        _timeline.GetDirector().Evaluate();
        var time = _timeline.GetDirector().time;
        // The step also finishes early if the timeline's object is deactivated.
        if (_timeline.gameObject.activeSelf && time < _timeline.GetDirector().duration)
        {
            return TaskStatus.Running;
        }

        return TaskStatus.Success;
    }

}
