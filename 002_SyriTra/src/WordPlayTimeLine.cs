/*
 * A level-flow step that plays the timeline whose ID is LevelFlowData.EventId and steps its
 * director by hand each frame. While it plays, the player and the current chunk are hidden and the
 * fight form is closed. OnLeave skips the timeline, shows the player and chunk again, and reopens
 * the fight form only if it had been open.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using UnityEngine.Playables;

public class WordPlayTimeLine : ProcessBase
{


    private TimelineBehaviour _timeline;
    float _time;
    private bool isExist;
    public override void OnEnter()
    {
        base.OnEnter();
        // int.Parse throws when EventId is not a number.
        int id =int.Parse(LevelFlowData.EventId);//timeline id
        _timeline = GameEntry.Timeline.GetTimelineBehaviour(id);//获取timeline
        GameEntry.Timeline.Play(id);
        // Manual mode lets OnExecute drive the director frame by frame through Evaluate; a
        // timeline that was not found is left to OnExecute.
        if (_timeline != null)
        {
            _timeline.GetDirector().timeUpdateMode = DirectorUpdateMode.Manual;
        }
        _time = 0;


        var player = GameEntry.Fight.Player;
        if (player != null)
        {
            player.Hide();
        }


        // Remembered so that OnLeave reopens the fight form only when this step closed it.
        isExist = GameEntry.UI.IsExists(UIFormId.UIFight);
        if (isExist)
        {
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);
        }

        var chunk = GameEntry.ChunkList.CurrentChunk;
        if (chunk != null)
        {
            chunk.Hide();
        }


    }

    public override ProcessResult OnExecute(float deltaTime)
    {
        // A missing timeline or a disabled director fails the step instead of waiting.
        if (_timeline == null)
        {
            return ProcessResult.Fail;
        }

        if (!_timeline.GetDirector().enabled)
        {
            return ProcessResult.Fail;
        }

        // Advances by Time.deltaTime, not the deltaTime argument. For a 2-second timeline at
        // 0.5-second frames, the times 0.5, 1.0 and 1.5 return Running, and 2.0 returns Success.
        _time += Time.deltaTime;
        _timeline.GetDirector().time = _time;
        _timeline.GetDirector().Evaluate();
        var time = _timeline.GetDirector().time;
        // Deactivating the timeline's GameObject also ends the step.
        if (_timeline.gameObject.activeSelf && time < _timeline.GetDirector().duration)
        {
            return ProcessResult.Running;
        }

        return ProcessResult.Success;
    }


    public override void OnLeave()
    {
        if(_timeline!=null)
         _timeline.Skip(); 
        _timeline = null;
        _time = 0;
        
        var player = GameEntry.Fight.Player;
        if (player != null)
        {
            player.Show();
        }

        var chunk = GameEntry.ChunkList.CurrentChunk;
        if (chunk!= null)
        {
            chunk.Show();
        }

        if (isExist)
        {
            GameEntry.UI.OpenUIForm(UIFormId.UIFight);
        }
        base.OnLeave();
    }

}
