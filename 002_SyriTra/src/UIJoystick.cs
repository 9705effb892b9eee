/*
 * Turns joystick input into one-tile grid moves for the player. Each move callback snaps the stick
 * vector to one of four directions and lights the matching arrow. It works out the neighbouring
 * tile and then chooses in order: interact with that tile, stop, run a word operation on a
 * pushable dot, push the dot, or walk. Start and end callbacks set the player's touch flag and
 * fire the joystick start and end events.
 */
using Data.PB;
using System;
using UnityEngine;
using System.Collections.Generic;
using Framework;
using GFScripts.WordGame;
using DG.Tweening;
using SyriTra;




public class UIJoystick : GF.UI.UIFormBase
{

    /// <summary>
    /// One arrow object per direction; ShowDirection(none) hides all four.
    /// </summary>
    Dictionary<MoveDirection, GameObject> img_dict = new Dictionary<MoveDirection, GameObject>(4);


    protected override void OnInitFormData(object userData)
    {
        var mani = base.GetComponent<Framework.Manifest>();
        //获取组件

        my_joystick = mani.GetItem<ETCJoystick>("my_joystick");

        var top = mani.GetItem<GameObject>("top");
        var left = mani.GetItem<GameObject>("left");
        var right = mani.GetItem<GameObject>("right");
        var down = mani.GetItem<GameObject>("down");

        img_dict.Clear();
        img_dict.Add(MoveDirection.down, down);
        img_dict.Add(MoveDirection.up, top);
        img_dict.Add(MoveDirection.left, left);
        img_dict.Add(MoveDirection.right, right);
    }

    ETCJoystick my_joystick;
    protected override void OnOpenForm(object userData)
    {

        // Added here and removed in OnCloseForm, so reopening the form never adds a second set of
        // listeners.
        my_joystick.onMove.AddListener(JoyStickMove);
        my_joystick.onMoveStart.AddListener(StartMove);
        my_joystick.onMoveEnd.AddListener(EndMove);

    }

    protected override void OnCloseForm()
    {
        my_joystick.onMove.RemoveListener(JoyStickMove);
        my_joystick.onMoveStart.RemoveListener(StartMove);
        my_joystick.onMoveEnd.RemoveListener(EndMove);
    }

    //开始移动
    private void StartMove()
    {

        // The joystick hint form is closed as soon as the player starts dragging.
        GameEntry.UI.CloseUIForm(UIFormId.UIJoyTip);

        var player = GameEntry.Fight.Player;

        player.isTouchJoyStick = true;

        player.PlayAnim("wo_move", true);

        GameEntry.Event.SendImmediately((int)EventEnum.on_touch_joystick_start);
    }

    //显示移动方向
    private void ShowDirection(MoveDirection direction)
    {
        foreach (var item in img_dict)
        {
            if (item.Key == direction)
            {
                if (!item.Value.activeInHierarchy)
                {
                    item.Value.SetActive(true);
                }
            }
            else
            {
                if (item.Value.activeInHierarchy)
                {
                    item.Value.SetActive(false);
                }
            }
        }
    }

    //手柄移动
    public void JoyStickMove(Vector2 move)
    {
        var player = GameEntry.Fight.Player;
        var chunk = GameEntry.ChunkList.CurrentChunk;

        // Input is dropped while the player cannot move, and the arrows keep their last state.
        if (!player.CanMove())
        {//角色不可移动

            return;
        }



        MoveDirection direction = GetDirection(move);

        //展示箭头方向
        ShowDirection(direction);

        if (direction == MoveDirection.none)
        {//无效的方向

            return;
        }

        var tileRowCol = GetRowCol(direction, player.Row, player.Col);
        int nextTileRow = tileRowCol.Item1;
        int nextTileCol = tileRowCol.Item2;

        if (!chunk.isVaild(nextTileRow, nextTileCol))
        {//无效的数据
            return;
        }


        TileBase curTile = chunk.GetTile(player.Row, player.Col);
        TileBase nextTile = chunk.GetTile(nextTileRow, nextTileCol);


        //虚无节点的处理,虚无节点没有dot
        DotBase nextDot = chunk.GetDot(nextTileRow, nextTileCol);

        // LastInteractiveDot stops the same dot from firing again on every move callback while the
        // stick is held. It is cleared only after a real step.
        if (nextTile.CanInteractive() && player.LastInteractiveDot != nextDot)
        {
            chunk.MgrListOnInteractive(nextDot);
            player.LastInteractiveDot = nextDot;
            player.StopMove();
            return;
        }

        if (!nextTile.CanEnter())
        {//不可移动
            player.StopMove();
            return;
        }

        bool isPush = false;
        // Word operations run only when the player has a neighbouring dot in the move direction
        // and the next dot is push-only. The first check that passes wins and uses up the input
        // without moving the player.
        if (player.GetNeighbourDot(direction) != null && nextDot != null && nextDot.MyType == LevelGrid.Types.WordType.OnlyCanPush)
        {//地格可以推送的,且推送的方向上有文字相邻
            if (nextDot.CanCombine(direction, chunk))
            {
                nextDot.OnCombine(direction, chunk);
                return;
            }
            else if (nextDot.CanSplit())
            {
                nextDot.OnSplit(chunk);
                return;
            }
            else if (nextDot.CanEliminated(direction, chunk))
            {
                nextDot.OnEliminate(direction, chunk);
                return;
            }
            else if (nextDot.CanChangeColor(direction, chunk))
            {
                nextDot.OnChangeColor(direction, chunk);
                return;
            }
            else if (nextDot.CanChange(direction, chunk))
            {
                nextDot.OnChangeWord(direction, chunk);
                return;
            }
            else if (nextDot.CanChangeSize(direction, chunk))
            {
                nextDot.OnChangeSize(direction, chunk);
                return;
            }
            else if (nextDot.CanPush(direction, chunk))
            {
                //格点可以推动
                var pushrowcol = nextDot.GetNeighbourDotRowCol(direction, chunk);
                int pushTileRow = pushrowcol.Item1;
                int pushTileCol = pushrowcol.Item2;


                TileBase pushTile = chunk.GetTile(pushTileRow, pushTileCol);

                //进入/移出
                nextTile.Exit();

                //格点开始移动
                nextDot.StartMove(pushTileRow, pushTileCol, pushTile.CurrentTilePos, direction, true);
                isPush = true;

                var curAnim = player.Anim.state.GetCurrent(0);
                var pushAnimName = GetPushAnimNam(direction);
                // The push animation starts only if it is not already playing, so repeated calls
                // don't restart the loop; the walk branch below does the same.
                if (curAnim == null || curAnim.animation == null ||
                curAnim.animation.Name != pushAnimName)
                {
                    player.PlayAnim(pushAnimName, true);
                }

            }
            else
            {
                player.StopMove();
                return;
            }


        }
        else
        {
            var curAnim = player.Anim.state.GetCurrent(0);
            if (curAnim == null || curAnim.animation == null ||
            curAnim.animation.Name != "wo_move")
            {
                player.PlayAnim("wo_move", true);
            }

        }

        player.LastInteractiveDot = null;

        //进入
        nextTile.Enter();
        nextDot?.Cover(chunk);

        //退出
        curTile.Exit();

        player.StartMove(nextTileRow, nextTileCol, nextTile.CurrentTilePos, direction, isPush);
    }

    private string GetPushAnimNam(MoveDirection direction)
    {
        switch (direction)
        {
            case MoveDirection.down:
                return "wo_push_down";
            case MoveDirection.left:
                return "wo_push_left";
            case MoveDirection.right:
                return "wo_push_right";
            case MoveDirection.up:
                return "wo_push_up";
        }
        // Only reached for none, which JoyStickMove returns on before any push.
        return null;
    }

    //结束移动
    private void EndMove()
    {

        var player = GameEntry.Fight.Player;
        //角色设置为停止状态
        player.isTouchJoyStick = false;

        player.HideDirection(false);

        ShowDirection(MoveDirection.none);

        GameEntry.Event.SendImmediately((int)EventEnum.on_touch_joystick_end);
    }

    //获取下一个位置
    public System.ValueTuple<int, int> GetRowCol(MoveDirection direction, int row, int col)
    {
        // Rows grow upward: from row 3, col 5, up gives (4, 5), down (2, 5) and left (3, 4). None
        // gives (0, 0).
        if (direction == MoveDirection.down)
        {
            return (row - 1, col);
        }
        else if (direction == MoveDirection.left)
        {
            return (row, col - 1);
        }
        else if (direction == MoveDirection.right)
        {
            return (row, col + 1);
        }
        else if (direction == MoveDirection.up)
        {
            return (row + 1, col);
        }

        return (0, 0);
    }

    //获取移动方向
    public MoveDirection GetDirection(Vector2 move)
    {

        // After normalising, a dot product at or above Cos45 puts the vector within 45 degrees of
        // that axis. Up is tested first, then down, right and left, so a vector on a boundary
        // takes the earlier axis.
        move.Normalize();
        if (Vector2.Dot(Vector2.up, move) >= WordGameConstData.Cos45)
        {//夹角小于45度则为上
            return MoveDirection.up;
        }

        if (Vector2.Dot(Vector2.down, move) >= WordGameConstData.Cos45)
        {
            return MoveDirection.down;
        }

        if (Vector2.Dot(Vector2.right, move) >= WordGameConstData.Cos45)
        {
            return MoveDirection.right;
        }
        if (Vector2.Dot(Vector2.left, move) >= WordGameConstData.Cos45)
        {
            return MoveDirection.left;
        }

        return MoveDirection.none;
    }

    public enum MoveDirection
    {
        none = 0, //无效的
        left,
        right,
        up,
        down,
    }
}
