/*
 * Represents one pooled cell of a word on the chunk grid. It holds the cell's row and column, its
 * world position and its GameObject with an optional Spine animation. A dot's life runs: pool
 * Alloc (OnAlloc), Init, any number of moves (StartMove, then OnUpdate each frame until
 * MoveComplete), then Release, which returns it to the pool (OnRelease). The capability queries
 * and interaction hooks are virtual and do nothing here, so derived dot types fill them in. Dots
 * with a configured sound follow the player's finished moves to start or stop that sound by
 * distance, and sentence grouping matches a row or column of pushable words before releasing them
 * and spawning the configured results.
 */
using System.Collections.Generic;
using System.Linq;
using Data.PB;
using GF.Common.Data;
using GF.Core;
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;

/// <summary>
/// 方格中的点，组成文字
/// </summary>
public class DotBase : IObjectPoolItem
{
          /// <summary>
          /// 在当前的方格中的位置
          /// </summary>
          public int Row { get; set; }

          /// <summary>
          /// Column in the chunk grid. Rows grow upward (up adds 1 and down subtracts 1 in
          /// GetNeighbourDotRowCol), and columns grow to the right. Both are -1 while the dot sits
          /// in the pool.
          /// </summary>
          public int Col { get; set; }

          /// <summary>
          /// World position the GameObject is placed at. During a move it advances each frame from
          /// the start tile toward NextTilePos, and MoveComplete snaps it onto NextTilePos.
          /// </summary>
          public Vector3 CurrentTilePos { get; set; }

          /// <summary>
          /// Target world position of the move in progress, set by StartMove and copied into
          /// CurrentTilePos when the move ends.
          /// </summary>
          public Vector3 NextTilePos { get; set; }

          /// <summary>
          /// UI预制体对应的对象
          /// </summary>
          public GameObject go { get; set; }

          /// <summary>
          /// 当前点是否处于锁定，防止压住别的点
          /// </summary>
          public DotState State { get; set; }

          /// <summary>
          /// 文字类型
          /// </summary>
          public LevelGrid.Types.WordType MyType { get; private set; }

          /// <summary>
          /// 当前文字索引，即哪个索引
          /// </summary>
          public Vector2Int MyKey { get; set; }

          /// <summary>
          /// 当前点对象的模板id
          /// </summary>
          public int MyTemplateId { get; set; }

          /// <summary>
          /// 当前文字表格数据
          /// </summary>
          public WordEntity WordData { get; protected set; }

          /// <summary>
          /// 组成文字的对象,动画
          /// </summary>
          public SkeletonAnimation Anim { get; set; }

          /// <summary>
          /// 默认移动速度
          /// </summary>
          public float DefaultSpeed { get; set; }

          /// <summary>
          /// 当前移动速度
          /// </summary>
          public float Speed { get; set; }

          /// <summary>
          /// Only the SpriteRenderer path of SetColor stores into this, and the pool hooks reset
          /// it. When the colour goes to the Spine skeleton instead, this keeps its earlier value.
          /// </summary>
          public Color MyColor { get; private set; }
          //方向
          private Vector3 direction;

          //声音相关属性
          private bool IsPlayingAudio { get; set; }
          /// <summary>
          /// Name of the sound started by PlayAudio. StopAudio and the looping timer callback use
          /// this name rather than any name passed to them.
          /// </summary>
          private string PlayingAudioName { get; set; }
          /// <summary>
          /// Id of the timer that drives a looping sound, or -1 when there is none. StopAudio
          /// cancels it only when the id is above 0.
          /// </summary>
          private int TimerId { get; set; }

          #region IObjectPoolItem
          /// <summary>
          /// Pool hook run when the dot is taken from the pool. It resets each field to its unset
          /// value (Row and Col -1, key zero, type None, template -1) so nothing carries over from
          /// an earlier use. Anim is not touched here; it is cleared in OnRelease and looked up
          /// again by Init.
          /// </summary>
          public void OnAlloc()
          {
                    Speed = DefaultSpeed = 1f;
                    MyColor = Color.white;
                    WordData = null;
                    Row = Col = -1;
                    State = DotState.Idle;
                    CurrentTilePos = NextTilePos = Vector3.zero;
                    go = null;
                    MyKey = Vector2Int.zero;
                    MyType = LevelGrid.Types.WordType.None;
                    //声音相关属性
                    IsPlayingAudio = false;
                    PlayingAudioName = null;
                    TimerId = -1;
                    MyTemplateId = -1;
          }

          /// <summary>
          /// Pool hook run when the dot goes back to the pool. The colour is set back to white
          /// while go is still assigned, because SetColor reads components from go. Dots of type
          /// None skip that call.
          /// </summary>
          public void OnRelease()
          {
                    if (MyType != LevelGrid.Types.WordType.None)
                              SetColor(Color.white);
                    MyColor = Color.white;
                    DefaultSpeed = Speed = 1f;
                    WordData = null;
                    MyKey = Vector2Int.zero;
                    MyType = LevelGrid.Types.WordType.None;
                    Row = Col = -1;
                    State = DotState.Idle;
                    Anim = null;
                    CurrentTilePos = NextTilePos = Vector3.zero;
                    go = null;

                    IsPlayingAudio = false;
                    PlayingAudioName = null;
                    TimerId = -1;
                    MyTemplateId = -1;
          }
          #endregion

          #region 关于移动
          /// <summary>
          /// A new move can start only while the dot is idle; Moving blocks it until MoveComplete
          /// runs.
          /// </summary>
          public virtual bool CanMove() => State == DotState.Idle;

          /// <summary>
          /// Every capability query in this class answers false. As virtual methods, they are where
          /// a derived dot type declares what it supports.
          /// </summary>
          public virtual bool CanPush(UIJoystick.MoveDirection direction, Chunk chunk) => false;

          /// <summary>
          /// Ends a move by snapping both the stored and the rendered position onto the target.
          /// This removes the remainder of up to 0.05 that OnUpdate allows, and it makes the dot
          /// idle again.
          /// </summary>
          public virtual void MoveComplete()
          {
                    State = DotState.Idle;
                    CurrentTilePos = NextTilePos;
                    go.transform.position = CurrentTilePos;
          }
          #endregion
          #region 组合相关
          public virtual bool CanCombine(UIJoystick.MoveDirection direction, Chunk chunk) => false;

          public virtual bool CanBeCombine() => false;
          public virtual bool CanSplit() => false;

          public virtual bool CanGroupSentence() => false;
          #endregion

          #region 消除相关
          public virtual bool CanEliminated(UIJoystick.MoveDirection direction, Chunk chunk) => false;

          public virtual bool CanBeEliminated() => false;
          #endregion

          #region 改变字颜色
          public virtual bool CanChangeColor(UIJoystick.MoveDirection direction, Chunk chunk) => false;

          public virtual bool CanBeChangedColor() => false;
          #endregion

          #region 改变字体大小
          public virtual bool CanChangeSize(UIJoystick.MoveDirection direction, Chunk chunk) => false;

          public virtual bool CanBeChangedSize() => false;
          #endregion

          public virtual bool CanChange(UIJoystick.MoveDirection direction, Chunk chunk) => false;
          public virtual bool CanBeChanged() => false;

          /// <summary>
          /// 获取邻居dot的行列数
          /// </summary>
          public (int, int) GetNeighbourDotRowCol(UIJoystick.MoveDirection direction, Chunk chunk)
          {
                    // Example: a dot at row 3, col 5 gives (4, 5) for up and (3, 4) for left. The
                    // chunk argument is not read, and any other direction value returns the dot's
                    // own cell.
                    int row = this.Row;
                    int col = this.Col;
                    switch (direction)
                    {
                              case UIJoystick.MoveDirection.down:
                                        row--;
                                        break;
                              case UIJoystick.MoveDirection.left:
                                        col--;
                                        break;
                              case UIJoystick.MoveDirection.right:
                                        col++;
                                        break;
                              case UIJoystick.MoveDirection.up:
                                        row++;
                                        break;
                    }
                    return (row, col);
          }
          /// <summary>
          /// 当前文字值是否有效
          /// </summary>
          /// <returns></returns>
          public bool IsKeyVaild() => MyKey != Vector2Int.zero;

          /// <summary>
          /// 被覆盖
          /// </summary>
          public void Cover(Chunk curChunk)
          {
                    //如果value有效，才会触发被覆盖，
                    //避免如以下情兄
                    //* ** 
                    //*p*
                    //p因为周围的字脚而被覆盖
                    if (!IsKeyVaild())
                    {
                              return;
                    }

                    // Reached only for a dot with a non-zero key. It passes this dot to the
                    // chunk's MgrListOnCover.
                    curChunk.MgrListOnCover(this);
          }

          #region 设置显示及状态
          /// <summary>
          /// Binds the pooled dot to a grid cell and its GameObject. go must be assigned before
          /// Anim is looked up among its children, and OnReLoad then starts the idle animation from
          /// WordData. CurrentTilePos is stored, but the GameObject is not moved here and
          /// NextTilePos is left as it was.
          /// </summary>
          public virtual void Init(int row, int col, Vector3 pos, GameObject obj, LevelGrid.Types.WordType type, WordEntity worddata, int tempLateId)
          {
                    DefaultSpeed = Speed = 1f;
                    Row = row;
                    Col = col;
                    State = DotState.Idle;
                    CurrentTilePos = pos;
                    this.go = obj;
                    MyType = type;
                    WordData = worddata;
                    // This is null when the prefab has no SkeletonAnimation child; PlayAnim and
                    // SetColor both check for that.
                    Anim = go.GetComponentInChildren<SkeletonAnimation>();
                    MyTemplateId = tempLateId;
                    OnReLoad();

                    // An empty IdleColor keeps the current colour; the sound listener below is
                    // registered either way.
                    if (worddata != null)
                    {
                              if (!string.IsNullOrEmpty(worddata.IdleColor))
                                        SetColor(worddata.IdleColor.StringColor2Color('|'));
                    }

                    // Release removes the listener under the same test. WordData and its WordSound
                    // must therefore stay unchanged between Init and Release for the add and the
                    // remove to pair up.
                    if (worddata != null && worddata.WordSound > 0)
                              GameEntry.Event.AddListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
          }

          private static int ShaderFillColorPropertyId = Shader.PropertyToID("_FillColor");
          private static int ShaderFillPhasePropertyId = Shader.PropertyToID("_FillPhase");

          /// <summary>
          /// Restarts the looping idle animation named in WordData. Entity.OnReLoad calls this for
          /// each of its dots, and nothing happens when WordData is null.
          /// </summary>
          public void OnReLoad()
          {
                    if (WordData != null)
                              PlayAnim(WordData.IdleAinName, true);
          }

          /// <summary>
          /// Resets the skeleton to its setup pose and clears track 0 before setting the new
          /// animation, so bones posed by the previous animation do not carry over. An empty name
          /// leaves the dot in setup pose with nothing playing.
          /// </summary>
          public void PlayAnim(string animName, bool loop)
          {
                    if (Anim != null)
                    {
                              Anim.skeleton.SetToSetupPose();
                              Anim.state.ClearTrack(0);

                              if (!string.IsNullOrEmpty(animName))
                              {
                                        Anim.state.SetAnimation(0, animName, loop);
                              }
                    }
          }

          /// <summary>
          /// Tints the Spine skeleton when the prefab has both a MeshRenderer child and Anim.
          /// Otherwise it tints the first SpriteRenderer child, if one exists. go must be assigned.
          /// </summary>
          public void SetColor(Color c)

          {
                    //Meshrender在美术规划上来说基本上就是放在有主体的组成文字前面，
                    //所以用这个判断，不然
                    //* #
                    //*komo
                    //右边的* 组成部分的颜色都是#
                    if (go.GetComponentInChildren<MeshRenderer>() != null && Anim != null)
                    {
                              Anim.Skeleton.SetColor(c);
                              return;
                    }
                    else
                    {
                              SpriteRenderer sp = go.GetComponentInChildren<SpriteRenderer>();
                              if (sp != null)
                              {
                                        sp.color = c;
                              }
                    }
                    MyColor = c;

          }
          #endregion
          #region 移动
          /// <summary>
          /// Starts a move to (row, col). The chunk swaps cells first, using the old Row and Col,
          /// so the grid already records the dot at its target while it is still travelling. The
          /// direction is the unit vector from the current to the target position; a target
          /// straight to the right gives (1, 0, 0).
          /// </summary>
          public virtual void StartMove(int row, int col, Vector3 pos, UIJoystick.MoveDirection moveDirection, bool isPushDot)
          {
                    //更新数据
                    GameEntry.ChunkList.CurrentChunk.SwapDot(this.Row, this.Col, row, col);
                    this.Row = row;
                    this.Col = col;

                    //先设置速度，避免某些文字设置的速度并不能满足配置
                    Speed = isPushDot ? 1 : DefaultSpeed;

                    NextTilePos = pos;
                    State = DotState.Moving;

                    direction = (NextTilePos - CurrentTilePos).normalized;
          }

          public virtual void OnUpdate(float time)
          {
                    if (State != DotState.Moving)
                              return;

                    // A step is capped at 0.44 per frame and at the gap left, so a frame spike
                    // cannot jump past the target. At speed 1 and 16 ms the step is 0.016.
                    float step = Speed * Time.deltaTime;
                    step = Mathf.Clamp(step, 0f, Mathf.Min(WordGameConstData.TileWidth, Vector3.Distance(CurrentTilePos, NextTilePos)));
                    // The dot moves along the direction fixed in StartMove. When the clamp makes
                    // the step equal to the remaining gap, the distance becomes 0 and MoveComplete
                    // runs in this same frame.
                    CurrentTilePos += step * direction;
                    go.transform.position = CurrentTilePos;

                    // Finishes within 0.05 of the target.
                    if (Vector3.Distance(CurrentTilePos, NextTilePos) <= 0.05f)
                    {
                              MoveComplete();
                    }
          }

          /// <summary>
          /// Returns the GameObject to the component pool, removes the sound listener under the
          /// same test Init used, stops any sound and finally hands this object to the pool, whose
          /// OnRelease clears the fields. StopAudio runs before that last step because it still
          /// needs PlayingAudioName.
          /// </summary>
          public virtual void Release()
          {
                    GameEntry.GameObjectPool.DeSpawn(PoolGrade.COMPONENT, go.transform);
                    if (WordData != null && WordData.WordSound > 0)
                              GameEntry.Event.RemoveListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
                    StopAudio(PlayingAudioName);
                    GameEntry.ObjPool.Release(this);
          }
          #endregion

          #region 交互
          /// <summary>
          /// Plays the touch animation once, without looping. It returns false when there is no
          /// Spine animation or no touch animation name, so the caller knows nothing was played.
          /// WordData is dereferenced whenever Anim is set, so it must be non-null in that case.
          /// </summary>
          public virtual bool OnTouch()
          {
                    if (Anim == null || string.IsNullOrEmpty(WordData.AinName))
                              return false;

                    PlayAnim(WordData.AinName, false);
                    return true;
          }

          /// <summary>
          /// Empty interaction hooks; derived dot types override the ones they react to.
          /// </summary>
          public virtual void OnCover()
          {

          }

          public virtual void OnCombine(UIJoystick.MoveDirection direction, Chunk chunk)
          {

          }

          public virtual void OnSplit(Chunk chunk)
          {

          }

          public virtual void OnEliminate(UIJoystick.MoveDirection direction, Chunk chunk)
          {

          }

          public virtual void OnChangeWord(UIJoystick.MoveDirection direction, Chunk chunk)
          {

          }

          public virtual void OnChangeColor(UIJoystick.MoveDirection direction, Chunk chunk)
          {

          }

          public virtual void OnChangeSize(UIJoystick.MoveDirection direction, Chunk chunk)
          {
          }
          #endregion

          /// <summary>
          /// Handles the player's finished move. It turns the player's cell into a world position
          /// and compares its distance to this dot with WordSoundScope tile widths. Inside that
          /// radius the configured sound starts, with the delay converted from milliseconds to
          /// seconds and looping when PlayType is 2; outside it the sound stops. Example: scope 3
          /// keeps the sound on while the player is within three tile widths.
          /// </summary>
          private void OnPlayerMoveComplete(int eventID, bool isImmediately, IUserData userData)
          {
                    PlayerMoveEvent args = userData as PlayerMoveEvent;
                    if (args == null)
                              return;

                    if (WordData == null)
                              return;

                    //Y对应Row
                    Vector3 pos = GameEntry.ChunkList.CurrentChunk.GetPos(args.Pos.y, args.Pos.x);
                    WordSoundEntity data = GameEntry.DataTable.WordSoundDB.GetEntity(WordData.WordSound);
                    if (Vector3.Distance(pos, CurrentTilePos) <= WordData.WordSoundScope * WordGameConstData.TileWidth)
                    {
                              // PlayAudio ignores the call while a sound is already playing, so
                              // further moves inside the radius do not restart it.
                              PlayAudio(data.Value, data.DelayTime / 1000f, data.PlayType == 2);
                    }
                    else
                    {
                              StopAudio(data.Value);
                    }
          }

          /// <summary>
          /// Starts a sound unless one is already playing. A looping sound is driven by a timer
          /// scheduled with the given delay, whose callback plays the sound. A one-shot plays at
          /// once and does not use the delay. In both cases the playing flag stays set until
          /// StopAudio, so a later PlayAudio does nothing until then.
          /// </summary>
          public void PlayAudio(string name, float time, bool isLoop)
          {
                    if (IsPlayingAudio)
                              return;

                    if (isLoop)
                    {
                              // The playing flag is set when the looping timer is scheduled, so a
                              // second call before its first fire schedules no second timer, and
                              // StopAudio stops a timer that has not fired yet.
                              IsPlayingAudio = true;
                              PlayingAudioName = name;
                              TimerId = GameEntry.Timer.schedule(time,
                                        (f) =>
                                        {
                                                  // Reads PlayingAudioName when the timer fires, not
                                                  // when it was scheduled.
                                                  GameEntry.AudioMgr.PlayMultipleSound(PlayingAudioName, false, 1f);
                                        },
                                        null,
                                        -1);
                    }
                    else
                    {
                              IsPlayingAudio = true;
                              PlayingAudioName = name;
                              GameEntry.AudioMgr.PlayMultipleSound(PlayingAudioName, false, 1f);
                    }
          }

          /// <summary>
          /// Stops whatever PlayAudio started; the name argument is not compared, so any call made
          /// while playing stops the current sound. It does nothing when no sound is marked as
          /// playing.
          /// </summary>
          public void StopAudio(string name)
          {
                    if (!IsPlayingAudio)
                              return;

                    if (TimerId > 0)
                    {
                              GameEntry.Timer.StopById(TimerId);
                              TimerId = -1;
                    }
                    IsPlayingAudio = false;
                    GameEntry.AudioMgr.StopMultipleSound(PlayingAudioName);
                    PlayingAudioName = null;
          }

          //尝试单词组句
          protected void TryGroupSentence()
          {
                    // Looks up the sentences that contain this word in the current level and tests
                    // each one, first as a row read left to right and then as a column read top
                    // down, with this dot at position subIndex of the sentence. The first full
                    // match starts the group effect and ends the search. Example: sentence ids [7,
                    // 8, 9] with this word 8 at Col 5 gives subIndex 1, so columns 4 to 6 are
                    // tested.
                    if (!CanGroupSentence())
                              return;

                    int levelId = GameEntry.Fight.LevelData.Id;
                    var data = GameEntry.DataTable.WordGroupDB.GetGroupDataByWordId(levelId, WordData.Id);
                    if (data == null || data.Count <= 0)
                              return;

                    var cur = GameEntry.ChunkList.CurrentChunk;
                    // Only a chunk in the Loaded state is searched.
                    if (cur == null || cur.State != Chunk.ChunkState.Loaded)
                              return;
                    //匹配横着组句情况
                    foreach (var s in data)
                    {
                              var sentences = s.idList;
                              // IndexOf gives the first position of this word, so when the id
                              // appears twice in a sentence only that one alignment is tried.
                              int subIndex = sentences.IndexOf(WordData.Id);

                              int index = 0;
                              bool isSuccess = true;
                              //以当前点为基准匹配组合句子
                              for (int i = Col - subIndex; i < Col - subIndex + sentences.Count; i++)
                              {
                                        // A cell outside the chunk ends the match for this
                                        // sentence.
                                        if (!cur.isVaild(this.Row, i))
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        var tempDot = cur.GetDot(this.Row, i);
                                        if (tempDot == null && sentences[index] != 0)
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        // Each cell must hold an OnlyCanPush dot that can itself
                                        // group and whose word id equals the sentence entry at
                                        // that position.
                                        if (tempDot == null || tempDot.MyType != LevelGrid.Types.WordType.OnlyCanPush)
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        if (!tempDot.CanGroupSentence())
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        if (tempDot.WordData.Id != sentences[index])
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        index++;
                              }

                              //匹配上了 开始处理横着组合句子
                              if (isSuccess)
                              {
                                        // For a row, the effect is shifted subIndex cells left of
                                        // this dot, and the columns in [Col - subIndex, Col -
                                        // subIndex + count) are released later in its callback.
                                        GroupSentenceSuccess(UIJoystick.MoveDirection.right, subIndex, sentences.Count, s.entityId, Col - subIndex, Col - subIndex + sentences.Count, cur);
                                        return;
                              }

                              //以当前点为基准匹配组合句子 下方
                              index = 0;
                              isSuccess = true;
                              // The column is read downward: rows grow upward, so the sentence
                              // starts subIndex rows above this dot.
                              for (int i = Row + subIndex; i > Row + subIndex - sentences.Count; i--)
                              {
                                        // Example: a sentence of length 3 with subIndex 1 at Row 4
                                        // tests rows 5, 4 and 3, in that order.
                                        if (!cur.isVaild(i, this.Col))
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        var tempDot = cur.GetDot(i, this.Col);

                                        if (tempDot == null && sentences[index] != 0)
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }
                                        if (tempDot == null || tempDot.MyType != LevelGrid.Types.WordType.OnlyCanPush)
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        if (!tempDot.CanGroupSentence())
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        if (tempDot.WordData.Id != sentences[index])
                                        {
                                                  isSuccess = false;
                                                  break;
                                        }

                                        index++;
                              }

                              //匹配上了 开始处理竖着组合句子
                              if (isSuccess)
                              {
                                        // The effect starts at the top word, subIndex rows above
                                        // this dot, and grows down over the span.
                                        GroupSentenceSuccess(UIJoystick.MoveDirection.down, -subIndex, sentences.Count, s.entityId, Row + subIndex - sentences.Count + 1, Row + subIndex + 1, cur);
                                        return;
                              }
                    }
          }

          /// <summary>
          /// Releases each dot in the half-open range [startIndex, endIndex): columns of this dot's
          /// row when isFromLeft is true, otherwise rows of its column. Example: a vertical range
          /// of 3 to 6 releases rows 3, 4 and 5.
          /// </summary>
          private void ReleaseDots(int startIndex, int endIndex, bool isFromLeft, Chunk chunk)
          {
                    // This dot lies in the span, and releasing it clears its Row and Col.
                    int row = Row, col = Col;
                    if (isFromLeft)
                    {
                              for (int i = startIndex; i < endIndex; i++)
                              {
                                        chunk.ReleaseDot(chunk.GetDot(row, i));
                              }
                    }
                    else
                    {
                              for (int i = startIndex; i < endIndex; i++)
                              {
                                        chunk.ReleaseDot(chunk.GetDot(i, col));
                              }
                    }
          }

          //单词组句成功
          private void GroupSentenceSuccess(UIJoystick.MoveDirection direction, int moveNum, int scale, int groupId, int startIndex, int endIndex, Chunk chunk)
          {
                    //先禁止玩家移动，等特效播完再解除移动
                    GameEntry.Fight.Player.PlayerCanMove = false;

                    // Places the effect at the sentence's first word. For a row, moveNum is
                    // subIndex, so x shifts left; for a column, moveNum is -subIndex, so
                    // subtracting it moves y up. Example: subIndex 2 in a row shifts x by -0.92.
                    float dotWidth = 0.46f;
                    Vector3 tarPos = Vector3.zero;
                    if (direction == UIJoystick.MoveDirection.down)
                    {
                              //屏幕y坐标变小，位移量为正
                              tarPos = CurrentTilePos - new Vector3(0, moveNum * dotWidth, 0);
                    }
                    else if (direction == UIJoystick.MoveDirection.right)
                    {
                              //屏幕x坐标变大，位移量为负
                              tarPos = CurrentTilePos - new Vector3(moveNum * dotWidth, 0, 0);
                    }

                    var effectMgr = GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr;

                    var groupData = GameEntry.DataTable.WordGroupDB.GetEntity(groupId);

                    //玩家过去并 针对不同类型进行处理
                    effectMgr.Add(tarPos, GetRotFromDirection(direction),
                              scale,
                              () =>
                              {
                                        // Inside the callback passed to the effect, the matched
                                        // dots are released first. The group's generated words are
                                        // then handled, and player movement is allowed again.
                                        ReleaseDots(startIndex, endIndex, direction == UIJoystick.MoveDirection.right, chunk);

                                        //匹配结果里面最后空出的位置可能也会有生成字母
                                        List<int> idList = groupData.GenWordIds.SplitString2IntList('|');
                                        // These three lists and the comma-separated drop positions
                                        // are read with the same index i, so each table field must
                                        // hold the same number of entries. Each position is "a|b",
                                        // with b used as the row and a as the column.
                                        List<int> typeList = groupData.GenWordsTypes.SplitString2IntList('|');
                                        List<int> templateList = groupData.GenWordsTemplateIds.SplitString2IntList('|');
                                        var poss = groupData.GenDropPoss.Split(',');
                                        for (int i = 0; i < idList.Count; i++)
                                        {
                                                  var tempPos = poss[i].SplitString2IntList('|');
                                                  //智能填补
                                                  if (groupData.EffectType == 1)
                                                  {
                                                            // EffectType 1 only releases any dot at each listed
                                                            // position and spawns nothing there.
                                                            if (chunk.isVaild(tempPos[1], tempPos[0]))
                                                            {
                                                                      chunk.ReleaseDot(chunk.GetDot(tempPos[1], tempPos[0]));
                                                            }
                                                  }
                                                  //有特效播放
                                                  else if (groupData.EffectType == 2)
                                                  {
                                                            // EffectType 2 plays an effect at each position and
                                                            // adds the configured word from that effect's
                                                            // callback.
                                                            string name = "Prefab/Effect/Word/add_dot";
                                                            // The loop variable is copied, so a callback that runs
                                                            // after the loop moves on keeps its own index.
                                                            var index = i;
                                                            effectMgr.Add(name, 1.5f, chunk.GetPos(tempPos[1], tempPos[0]), Quaternion.identity, null, (o) =>
                                                            {
                                                                      var tw = o.genObj.GetComponent<DOTweenAnimation>();
                                                                      tw.DORestart();
                                                                      chunk.AddDot(idList[index], typeList[index], templateList[index], tempPos[1], tempPos[0]);
                                                            });
                                                  }
                                        }

                                        // Movement is turned back on here, without waiting for the
                                        // add_dot effects queued above.
                                        GameEntry.Fight.Player.PlayerCanMove = true;
                              });
          }

          /// <summary>
          /// Gives the effect's rotation about z, with right as 0 degrees. Any direction outside
          /// the four gets no rotation.
          /// </summary>
          protected Quaternion GetRotFromDirection(UIJoystick.MoveDirection direction)
          {
                    switch (direction)
                    {
                              case UIJoystick.MoveDirection.down: return Quaternion.Euler(0, 0, -90);
                              case UIJoystick.MoveDirection.up: return Quaternion.Euler(0, 0, 90);
                              case UIJoystick.MoveDirection.left: return Quaternion.Euler(0, 0, 180);
                              case UIJoystick.MoveDirection.right: return Quaternion.Euler(0, 0, 0);
                              default: return Quaternion.identity;
                    }
          }
}
