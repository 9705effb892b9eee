/*
 * An NPC entity built from the NPC table. InitData splits its task ids and three dialogue id
 * groups on '|', and when the template names a sound it listens for the player's finished moves.
 * That sound plays through the first dot while the player is within range of any of the NPC's
 * dots, and stops otherwise. Interacting sends the NPC id as an event, opens an emoji bubble over
 * the first dot and opens the dialogue form with this NPC.
 */
using System.Collections.Generic;
using GF.Core.Event;
using SyriTra;
using UnityEngine;

public class Npc : Entity
{
          public WordNpcEntity MyTemplate { get; private set; }

          //推进的任务id
          public List<int> TaskIds { get; private set; }

          //推进的任务id对应的 任务前对话组
          public string[] TaskBeforeDialogueIds { get; private set; }

          //推进的任务id对应的 任务后对话组
          public string[] TaskAfterDialogueIds { get; private set; }

          //推进的任务id对应的 任务中对话组
          public string[] TaskAsideDialogueIds { get; private set; }

          private bool IsPlayingAudio { get; set; }
          private string PlayingAudioName { get; set; }

          /// <summary>
          /// The listener is removed under the same NpcSound test InitData used, and before the
          /// template is cleared, because the test reads it.
          /// </summary>
          public override void Release()
          {
                    if (MyTemplate.NpcSound > 0)
                              GameEntry.Event.RemoveListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
                    MyTemplate = null;
                    TaskIds = null;
                    TaskBeforeDialogueIds = null;
                    TaskAfterDialogueIds = null;
                    TaskAsideDialogueIds = null;
                    GameEntry.ObjPool.Release(this);
          }

          public override void InitData(int templateId, Chunk chunk)
          {
                    if (templateId <= 0)
                              return;
                    MyChunk = chunk;
                    MyTemplate = GameEntry.DataTable.WordNpcDB.GetEntity(templateId);
                    TaskIds = MyTemplate.TaskId.SplitString2IntList('|');
                    // string.Split on an empty dialogue field yields one empty string rather than
                    // an empty array.
                    TaskBeforeDialogueIds = MyTemplate.TaskBeforeDialogueIds.Split('|');
                    TaskAfterDialogueIds = MyTemplate.TaskAfterDialogueIds.Split('|');
                    TaskAsideDialogueIds = MyTemplate.TaskAsideDialogues.Split('|');
                    if (MyTemplate.NpcSound > 0)
                              GameEntry.Event.AddListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
          }

          /// <summary>
          /// Example: NpcSoundScope 2 starts the sound once the player's cell lies within two tile
          /// widths of any of this NPC's dots. The loop stops at the first dot in range.
          /// </summary>
          private void OnPlayerMoveComplete(int eventID, bool isImmediately, IUserData userData)
          {
                    PlayerMoveEvent args = userData as PlayerMoveEvent;
                    if (args == null)
                              return;

                    WordSoundEntity data = GameEntry.DataTable.WordSoundDB.GetEntity(MyTemplate.NpcSound);
                    bool isVaild = false;
                    foreach (var dot in DotBaseList)
                    {
                              if (Vector3.Distance(MyChunk.GetPos(args.Pos.y, args.Pos.x), dot.CurrentTilePos) <= MyTemplate.NpcSoundScope * WordGameConstData.TileWidth)
                              {
                                        isVaild = true;
                                        break;
                              }
                    }

                    if (isVaild)
                              DotBaseList[0].PlayAudio(data.Value, data.DelayTime / 1000f, data.PlayType == 2);
                    else
                              DotBaseList[0].StopAudio(data.Value);
          }

          public override void OnInteractive()
          {
                    CommonEvent data = GameEntry.Event.GetUserData<CommonEvent>();
                    data.IntValue = MyTemplate.Id;
                    // The NPC id travels in IntValue of the event data taken from the event
                    // system.
                    GameEntry.Event.SendImmediately((int)GameResList.Event.EVENT_CLICK_NPC_ID, data);

                    //计算图标出现位置
                    var t = DotBaseList[0].go.transform;
                    // A child named head positions the bubble; without one, the dot's own position
                    // is used.
                    var head = t.Find("head");
                    if (head == null)
                              head = t;
                    var pos = head.position;

                    var param = new NpcBubblerParam()
                    {
                              Pos = pos,
                              SpritePath = MyTemplate.NpcEmoji
                    };
                    GameEntry.UI.OpenUIForm(UIFormId.UINpcBubbler, param);
                    GameEntry.UI.OpenUIForm(UIFormId.UIWordDialogue, this);
          }
}
