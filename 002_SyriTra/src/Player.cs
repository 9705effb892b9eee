/*
 * The player-controlled dot. Init fetches from the prefab's manifest a tween per direction, push
 * anchors and two push animations, then sets speed from PlayerData and tints the player.
 * SetPlayerInfo must therefore run before Init. Each StartMove adds the push effect when pushing
 * and shows the tween for the move direction. When a move finishes, it sends the player-move event
 * used by dots and NPCs for proximity sound, records the four neighbouring dots and, if the level
 * allows, tries to group a sentence. Movement also requires PlayerCanMove, which sentence grouping
 * turns off during its effect.
 */
using System.Collections.Generic;
using Data.PB;
using DG.Tweening;
using GF.Common.Data;
using GF.Core;
using SyriTra;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Player : DotBase
{
          public WordPlayerEntity PlayerData { get; set; }

          public void SetPlayerInfo(WordPlayerEntity data)
          {
                    this.PlayerData = data;
          }

          #region //通过补间动画显示自己前进方向的部件
          /// <summary>
          /// Per-direction tween paired with a flag saying whether it is shown, so a tween is only
          /// played forward or backward when its shown state changes.
          /// </summary>
          private Dictionary<UIJoystick.MoveDirection, DOTweenAnimation> DirectionTween = new Dictionary<UIJoystick.MoveDirection, DOTweenAnimation>(4);
          private Dictionary<UIJoystick.MoveDirection, bool> DirectionIsShown = new(4);
          #endregion

          /// <summary>
          /// Anchor per direction under which the push animation parent is placed.
          /// </summary>
          private Dictionary<UIJoystick.MoveDirection, Transform> PushForward = new Dictionary<UIJoystick.MoveDirection, Transform>(4);
          //临近的 文字 dot对象
          public DotBase LeftTouchDot { get; set; }
          public DotBase RightTouchDot { get; set; }
          public DotBase BottomTouchDot { get; set; }
          public DotBase UpTouchDot { get; set; }
          public DotBase LastInteractiveDot { get; set; }
          //是否有触碰粉宝的摇杆
          public bool isTouchJoyStick { get; set; }
          /// <summary>
          /// CanMove checks this together with the idle state. The sentence effect clears it and
          /// sets it again, and Release clears it.
          /// </summary>
          public bool PlayerCanMove { get; set; }
          private Transform PushAnimTransParent { get; set; }
          private SkeletonAnimation PushTailAnim { get; set; }
          private SkeletonAnimation PushForwardAnim { get; set; }
          private bool CanGroupSentence { get; set; }

          /// <summary>
          /// Clears player-only state, returns the GameObject to the scene-grade pool and hands
          /// this object to the object pool. base.Release is not called.
          /// </summary>
          public override void Release()
          {
                    LeftTouchDot = null;
                    RightTouchDot = null;
                    UpTouchDot = null;
                    BottomTouchDot = null;
                    PlayerData = null;
                    PlayerCanMove = false;
                    isTouchJoyStick = false;
                    LastInteractiveDot = null;

                    DirectionTween.Clear();
                    DirectionIsShown.Clear();
                    PushForward.Clear();
                    PushAnimTransParent = null;
                    PushForwardAnim = null;
                    PushTailAnim = null;
                    CanGroupSentence = false;

                    GameEntry.GameObjectPool.DeSpawn(PoolGrade.SCENE, go.transform);
                    GameEntry.ObjPool.Release(this);
          }
          /// <summary>
          /// Tint applied in Init: full red and alpha with reduced green and blue.
          /// </summary>
          private static Color myColor = new Color(1, 0.2f, 0.2f, 1);
          public override void Init(int row, int col, Vector3 pos, GameObject obj, LevelGrid.Types.WordType type, WordEntity worddata, int tempLateId)
          {
                    base.Init(row, col, pos, obj, type, worddata, tempLateId);
                    var mf = go.GetComponent<Framework.Manifest>();

                    var leftTween = mf.GetItem<DOTweenAnimation>("left");
                    var rightTween = mf.GetItem<DOTweenAnimation>("right");
                    var bottomTween = mf.GetItem<DOTweenAnimation>("down");
                    var topTween = mf.GetItem<DOTweenAnimation>("up");
                    // The dictionaries are cleared before Add because Dictionary.Add throws on a
                    // key that is already present.
                    DirectionTween.Clear();
                    DirectionIsShown.Clear();
                    PushForward.Clear();
                    DirectionTween.Add(UIJoystick.MoveDirection.left, leftTween);
                    DirectionTween.Add(UIJoystick.MoveDirection.right, rightTween);
                    DirectionTween.Add(UIJoystick.MoveDirection.down, bottomTween);
                    DirectionTween.Add(UIJoystick.MoveDirection.up, topTween);

                    DirectionIsShown.Add(UIJoystick.MoveDirection.left, false);
                    DirectionIsShown.Add(UIJoystick.MoveDirection.right, false);
                    DirectionIsShown.Add(UIJoystick.MoveDirection.down, false);
                    DirectionIsShown.Add(UIJoystick.MoveDirection.up, false);

                    //推箱子动画
                    var pushL = mf.GetItem<Transform>("push_left");
                    var pushR = mf.GetItem<Transform>("push_right");
                    var pushB = mf.GetItem<Transform>("push_down");
                    var pushT = mf.GetItem<Transform>("push_top");

                    PushForward.Add(UIJoystick.MoveDirection.left, pushL);
                    PushForward.Add(UIJoystick.MoveDirection.right, pushR);
                    PushForward.Add(UIJoystick.MoveDirection.down, pushB);
                    PushForward.Add(UIJoystick.MoveDirection.up, pushT);

                    PushAnimTransParent = mf.GetItem<Transform>("push_anim");
                    PushForwardAnim = mf.GetItem<SkeletonAnimation>("push_forward");
                    PushTailAnim = mf.GetItem<SkeletonAnimation>("push_tail");
                    CanGroupSentence = GameEntry.Fight.LevelData.CanGroupSentence;
                    // Overrides the speed of 1 set by base.Init; PlayerData must already be
                    // assigned.
                    DefaultSpeed = Speed = PlayerData.Speed;
                    SetColor(myColor);
                    // Replaces the animation that base.Init started from WordData with the idle
                    // animation.
                    StopMove();
          }

          public void StopMove()
          {
                    PlayAnim("wo_idle", true);
          }

          #region 处于移动适合调用事件
          public override bool CanMove()
          {
                    // Both an idle state and PlayerCanMove are required.
                    return base.CanMove() && PlayerCanMove;
          }

          public override void StartMove(int row, int col, Vector3 pos, UIJoystick.MoveDirection direction, bool isPushDot)
          {
                    base.StartMove(row, col, pos, direction, isPushDot);
                    ShowPushEffect(direction, isPushDot);
                    ShowDirection(direction);
          }

          /// <summary>
          /// Moves the shared push animation under the anchor for the move direction and resets its
          /// local transform so it sits exactly on that anchor. It then replays both push
          /// animations from the start. A plain move does nothing here.
          /// </summary>
          private void ShowPushEffect(UIJoystick.MoveDirection direction, bool isPushDot)
          {
                    if (!isPushDot)
                              return;

                    PushAnimTransParent.SetParent(PushForward[direction]);
                    PushAnimTransParent.localPosition = Vector3.zero;
                    PushAnimTransParent.localRotation = Quaternion.identity;
                    PushAnimTransParent.localScale = Vector3.one;

                    PushForwardAnim.state.SetAnimation(0, "word_push", false);
                    PushTailAnim.state.SetAnimation(0, "animation", false);
          }

          /// <summary>
          /// Plays forward only the tween for the new direction, and only if it was hidden; every
          /// other shown tween is played backward. Repeating a direction therefore does not restart
          /// its tween. Example: moving left after right reverses right and shows left.
          /// </summary>
          private void ShowDirection(UIJoystick.MoveDirection direction)
          {
                    foreach (KeyValuePair<UIJoystick.MoveDirection, DOTweenAnimation> kv in DirectionTween)
                    {
                              if (kv.Key == direction)
                              {
                                        if (!DirectionIsShown[kv.Key])
                                        {
                                                  DirectionIsShown[kv.Key] = true;
                                                  kv.Value.DOPlayForward();
                                        }
                                        continue;
                              }

                              if (DirectionIsShown[kv.Key])
                              {
                                        DirectionIsShown[kv.Key] = false;
                                        kv.Value.DOPlayBackwards();
                              }
                    }
          }

          /// <summary>
          /// With force, every tween plays backward and every flag is cleared whatever the flags
          /// said. Without it, only tweens marked shown are reversed.
          /// </summary>
          public void HideDirection(bool force = false)
          {
                    foreach (KeyValuePair<UIJoystick.MoveDirection, DOTweenAnimation> kv in DirectionTween)
                    {
                              if (force)
                              {
                                        DirectionIsShown[kv.Key] = false;
                                        kv.Value.DOPlayBackwards();
                                        continue;
                              }

                              if (DirectionIsShown[kv.Key])
                              {
                                        DirectionIsShown[kv.Key] = false;
                                        kv.Value.DOPlayBackwards();
                              }
                    }
          }
          #endregion

          #region 关于完成移动
          public override void MoveComplete()
          {
                    // The base runs first so Row, Col and the position are final before they are
                    // sent in the event and used to find neighbours.
                    base.MoveComplete();
                    if (!isTouchJoyStick) //如果没有触碰摇杆，移动完成则设置为IDLE动画，pc可能通过键盘输入，没有触碰摇杆的情况
                              StopMove();

                    var curChunk = GameEntry.ChunkList.CurrentChunk;
                    // Nothing is sent or looked up while the chunk is not loaded.
                    if (curChunk.State != Chunk.ChunkState.Loaded)
                              return;

                    //玩家位置会影响到周边事件比如说播放音效
                    PlayerMoveEvent data = GameEntry.Event.GetUserData<PlayerMoveEvent>();
                    // x carries the column and y the row; the listeners read the cell back as
                    // GetPos(y, x).
                    data.Pos = new Vector2Int(Col, Row);
                    data.MapId = curChunk.MapData.Id;

                    // The sound listeners in DotBase and Npc turn their proximity sound on or off
                    // from this event.
                    GameEntry.Event.SendImmediately((int)GameResList.Event.PLAYER_MOVE_COMPLETE, data);

                    //触碰文字end
                    LeftTouchDot = curChunk.GetDot(Row, Col - 1);
                    // Up is Row + 1 and down is Row - 1, matching GetNeighbourDotRowCol.
                    RightTouchDot = curChunk.GetDot(Row, Col + 1);
                    UpTouchDot = curChunk.GetDot(Row + 1, Col);
                    BottomTouchDot = curChunk.GetDot(Row - 1, Col);

                    //尝试组成单词
                    if (CanGroupSentence)
                              TryGroupSentence();
          }
          #endregion


          //玩家点击邻近方向dot
          private void OnTouch(DotBase sourceDot, DotBase targetDot, Chunk curChunk)
          {
                    targetDot = sourceDot;
          }

          /// <summary>
          /// Returns the neighbour recorded at the end of the last move rather than looking the
          /// grid up again. Any direction outside the four gives null.
          /// </summary>
          public DotBase GetNeighbourDot(UIJoystick.MoveDirection direction)
          {
                    switch (direction)
                    {
                              case UIJoystick.MoveDirection.down:
                                        return BottomTouchDot;
                              case UIJoystick.MoveDirection.left:
                                        return LeftTouchDot;
                              case UIJoystick.MoveDirection.right:
                                        return RightTouchDot;
                              case UIJoystick.MoveDirection.up:
                                        return UpTouchDot;
                              default:
                                        return null;
                    }
          }

          public void Hide()
          {
                    // The null-conditional skips the call while go is unset, as it is after the
                    // pool hooks run.
                    go?.SetActive(false);
          }

          public void Show()
          {
                    go?.SetActive(true);
          }
}
