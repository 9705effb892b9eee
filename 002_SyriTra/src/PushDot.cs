/*
 * Models a pushable word block whose abilities come from a WordPushEntity row, looked up by
 * template id in Init. Each Can check reads a flag from that row and CanMove; the directional
 * checks then look at the neighbouring cell, which must be valid and enterable. Pushing needs that
 * cell free of a dot, while combine, erase, recolour, resize and change need a dot there that
 * accepts the action, and most also need a result row for the current level. The matching On
 * actions lock player movement, make the change inside a scene-effect callback, then unlock it.
 */
using Data.PB;
using DG.Tweening;
using GF.Common.Data;
using GF.Core.Event;
using SyriTra;
using UnityEngine;

/// <summary>
/// 可移动块
/// </summary>
public class PushDot : DotBase
{
    /// <summary>
    /// Null until Init runs and again after Release, so every Can method relies on Init having been
    /// called first.
    /// </summary>
    private WordPushEntity WordPushData
    {
        get; set;
    }

    public override void Init(int row, int col, Vector3 pos, GameObject obj, Data.PB.LevelGrid.Types.WordType type, WordEntity worddata,int tempLateId)
    {
        base.Init(row, col, pos, obj, type, worddata, tempLateId);
        // Loaded after base.Init, with the same template id that was passed to the base.
        WordPushData = GameEntry.DataTable.WordPushDB.GetEntity(tempLateId);
    }


    /// <summary>
    /// 可否移动
    /// </summary>
    public override bool CanPush(UIJoystick.MoveDirection direction,Chunk chunk)
    {

        // The template flag and CanMove must both allow the push; if either fails, the check ends
        // before the chunk is touched.
        if (!WordPushData.CanBePush || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        // Cells outside the chunk fail here, before GetTile or GetDot is called for them.
        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        // Only a tile in the Empty state passes CanEnter, so Full and Interactive cells block the
        // push.
        if (!nextTile.CanEnter())
        {
            return false;
        }

        // The target cell must hold no dot, so a word is never pushed onto another word here.
        if (nextDot != null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 可否拆解
    /// </summary>
    public override bool CanSplit()
    {
        // Unlike the directional checks, splitting looks at no neighbour; it needs only the flags
        // and a split row for this level and word.
        if (!WordPushData.CanBeSplited || !CanMove())
        {
            return false;
        }
        // Result tables are keyed by the current level id plus this word's id, so the same word
        // can split in one level and not in another.
        var mapId = GameEntry.Fight.LevelData.Id;
        var splitResult = GameEntry.DataTable.WordSplitDB.GetSpliteResult(mapId, WordData.Id);
        if (splitResult == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 可否组合
    /// </summary>
    public override bool CanCombine(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        // This follows CanPush up to the neighbour, but here the neighbour cell must hold a dot.
        if (!WordPushData.CanCombine || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        if (!nextTile.CanEnter())
        {
            return false;
        }

        if (nextDot == null)
        {
            return false;
        }

        // The neighbour must also allow combining; for another PushDot, that means its own
        // CanCombine flag and CanMove.
        if (!nextDot.CanBeCombine())
        {
            return false;
        }

        var mapId = GameEntry.Fight.LevelData.Id;
        // The combine table takes both word ids, this dot's first and the neighbour's second.
        var combineResult = GameEntry.DataTable.WordCombineDB.GetCombineResult(mapId, WordData.Id, nextDot.WordData.Id);
        if (combineResult == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 可否被组合
    /// </summary>
    public override bool CanBeCombine()
    {
        // Being a combine target also requires the dot to be able to move, while CanBeEliminated,
        // CanBeChangedColor, CanBeChangedSize and CanBeChanged read only their flag.
        return WordPushData.CanCombine && CanMove() ;
    }

    public override bool CanGroupSentence()
    {
        return WordPushData.CanGroupSentence;
    }

    /// <summary>
    /// 这个方向能否擦除
    /// </summary>
    public override bool CanEliminated(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        // Erasing needs no result row; the flags, an enterable neighbour cell and a neighbour that
        // accepts erasing are enough.
        if (!WordPushData.CanEliminated || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        if (!nextTile.CanEnter())
        {
            return false;
        }

        if (nextDot == null)
        {
            return false;
        }

        if (!nextDot.CanBeEliminated())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 可否被擦除
    /// </summary>
    public override bool CanBeEliminated()
    {
        return WordPushData.CanBeEliminated;
    }

    /// <summary>
    /// 这个方向能否染色
    /// </summary>
    public override bool CanChangeColor(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        if (!WordPushData.CanChangeColor || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        if (!nextTile.CanEnter())
        {
            return false;
        }

        if (nextDot == null)
        {
            return false;
        }

        if (!nextDot.CanBeChangedColor())
        {
            return false;
        }

        var mapId = GameEntry.Fight.LevelData.Id;
        var wordId = WordData.Id;
        // Only this dot's word id selects the colour row; the neighbour's word plays no part in
        // the lookup.
        var dat = GameEntry.DataTable.WordChangeColorDB.GetColorResultByWordId(mapId, wordId);
        if (dat == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 可否被染色
    /// </summary>
    public override bool CanBeChangedColor()
    {
        return WordPushData.CanBeChangedColor;
    }

    /// <summary>
    /// 这个方向能否改变大小
    /// </summary>
    public override bool CanChangeSize(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        if (!WordPushData.CanChangeSize || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        if (!nextTile.CanEnter())
        {
            return false;
        }

        if (nextDot == null)
        {
            return false;
        }

        if (!nextDot.CanBeChangedSize())
        {
            return false;
        }

        var mapId = GameEntry.Fight.LevelData.Id;
        var wordId = WordData.Id;
        // As with colour, the size row is chosen by this dot's word alone.
        var dat = GameEntry.DataTable.WordChangeSizeDB.GetSizeResultByWordId(mapId, wordId);
        if (dat == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 可否被改变大小
    /// </summary>
    public override bool CanBeChangedSize()
    {
        return WordPushData.CanBeChangedSize;
    }

    /// <summary>
    /// 这个方向能否改变类型
    /// </summary>
    public override bool CanChange(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        if (!WordPushData.CanChange || !CanMove())
        {
            return false;
        }

        var (row, col) = GetNeighbourDotRowCol(direction, chunk);

        if (!chunk.isVaild(row, col))
        {
            return false;
        }

        var nextTile = chunk.GetTile(row, col);
        var nextDot = chunk.GetDot(row, col);

        if (!nextTile.CanEnter())
        {
            return false;
        }

        if (nextDot == null)
        {
            return false;
        }

        if (!nextDot.CanBeChanged())
        {
            return false;
        }

        var mapId = GameEntry.Fight.LevelData.Id;
        var wordId = WordData.Id;
        // The change-word row is likewise keyed by this dot's word only, and OnChangeWord later
        // uses its Word1 entries.
        var dat = GameEntry.DataTable.WordChangeWordDB.GetChangeWordResultByWordId(mapId, wordId);
        if (dat == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 可否能改变类型
    /// </summary>
    public override bool CanBeChanged()
    {
        return WordPushData.CanBeChanged;
    }

    /// <summary>
    /// 组合
    /// </summary>
    public override void OnCombine(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        // Movement stays locked until the last line of the effect callback sets it back to true.
        GameEntry.Fight.Player.PlayerCanMove = false;
        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(GetPositionFromDirection(direction), GetRotFromDirection(direction), 2.0f, () => {

            // The neighbour and the combine result are looked up again inside the callback, so
            // they reflect the chunk at the time the callback runs.
            var (row, col) = GetNeighbourDotRowCol(direction, chunk);

            var nextTile = chunk.GetTile(row, col);
            var nextDot = chunk.GetDot(row, col);

            var tile = chunk.GetTile(Row, Col);
            //合并
            var mapId = GameEntry.Fight.LevelData.Id;
            var combineResult = GameEntry.DataTable.WordCombineDB.GetCombineResult(mapId, WordData.Id, nextDot.WordData.Id);
            // Both tiles are set Empty before their dots are released. The combined word is then
            // placed on the neighbour's cell, not on this dot's cell.
            nextTile.Exit();
            tile.Exit();
            chunk.ReleaseDot(this);
            chunk.ReleaseDot(nextDot);
            chunk.AddDot(combineResult.CombineWordId, combineResult.CombineWordType, combineResult.CombineWordTemplateId, row, col);
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }


    /// <summary>
    /// 拆散球
    /// </summary>
    public override void OnSplit(Chunk chunk)
    {
        GameEntry.Fight.Player.PlayerCanMove = false;
        // Splitting has no push direction, so the effect is placed as for down, which offsets it
        // by 0.46 on y from this tile.
        UIJoystick.MoveDirection dir = UIJoystick.MoveDirection.down;
        SceneEffectManager effectMgr = GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr;
        effectMgr.Add(GetPositionFromDirection(dir), GetRotFromDirection(dir), 1.0f, () => {
            var mapId = GameEntry.Fight.LevelData.Id;
            var slpitData = GameEntry.DataTable.WordSplitDB.GetSpliteResult(mapId, WordData.Id);
            chunk.GetTile(Row, Col).Exit();

            chunk.ReleaseDot(this);

            // Each drop position is a pair separated by '|'; the first number is passed as the
            // column and the second as the row, so "3|5" places the new word at row 5, column 3.
            var pos1 = FightCoreHelpers.SplitString2IntList(slpitData.DropPos1,'|');
            var pos2 = FightCoreHelpers.SplitString2IntList(slpitData.DropPos2, '|');
            var add_dot_path = "Prefab/Effect/Word/add_dot";
            // Each new word is added inside its own effect callback, after the effect's DOTween
            // animation is restarted, so the two drops are handled separately.
            effectMgr.Add(add_dot_path, 1.5f, chunk.GetPos(pos1[1], pos1[0]), Quaternion.identity, null, (EffectObject o) => {
                o.genObj.GetComponent<DOTweenAnimation>().DORestart();
                chunk.AddDot(slpitData.Word1Id, slpitData.Word1Type, slpitData.Word1TemplateId, pos1[1], pos1[0]);
            });
            effectMgr.Add(add_dot_path, 1.5f, chunk.GetPos(pos2[1], pos2[0]), Quaternion.identity, null, (EffectObject o) => {
                o.genObj.GetComponent<DOTweenAnimation>().DORestart();
                chunk.AddDot(slpitData.Word2Id, slpitData.Word2Type, slpitData.Word2TemplateId, pos2[1], pos2[0]);
            });
            // Movement is re-enabled here, at the end of the outer callback, not inside the two
            // drop callbacks.
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }

    /// <summary>
    /// 擦除
    /// </summary>
    public override void OnEliminate(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        GameEntry.Fight.Player.PlayerCanMove = false;
        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(GetPositionFromDirection(direction), GetRotFromDirection(direction), 2.0f, () => {

            var (row, col) = GetNeighbourDotRowCol(direction,chunk);

            var nextTile = chunk.GetTile(row, col);
            var nextDot = chunk.GetDot(row, col);

            var tile = chunk.GetTile(Row, Col);
            
            // Both cells are emptied and both dots released; nothing is added in their place.
            nextTile.Exit();
            tile.Exit();

            chunk.ReleaseDot(this);
            chunk.ReleaseDot(nextDot);
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }

    /// <summary>
    ///  染色
    /// </summary>
    public override void OnChangeColor(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        GameEntry.Fight.Player.PlayerCanMove = false;


        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(GetPositionFromDirection(direction), GetRotFromDirection(direction), 2.0f, () => {

            var (row, col) = GetNeighbourDotRowCol(direction, chunk);
            var nextDot = chunk.GetDot(row, col);
            var tile = chunk.GetTile(Row, Col);

            var mapId = GameEntry.Fight.LevelData.Id;
            var wordId = WordData.Id;
            var data = GameEntry.DataTable.WordChangeColorDB.GetColorResultByWordId(mapId, wordId);

            // Only this dot and its tile are cleared; the neighbour stays in place and takes a new
            // colour parsed from the '|'-separated ToColor text.
            tile.Exit();
            chunk.ReleaseDot(this);
            nextDot.SetColor(FightCoreHelpers.StringColor2Color(data.ToColor,'|'));
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }

    /// <summary>
    /// 尺寸转换
    /// </summary>
    public override void OnChangeSize(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        GameEntry.Fight.Player.PlayerCanMove = false;


        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(GetPositionFromDirection(direction), GetRotFromDirection(direction), 2.0f, () =>
        {

            var (row, col) = GetNeighbourDotRowCol(direction, chunk);
            var nextDot = chunk.GetDot(row, col);
            var tile = chunk.GetTile(Row, Col);

            var mapId = GameEntry.Fight.LevelData.Id;
            var wordId = WordData.Id;
            var data = GameEntry.DataTable.WordChangeSizeDB.GetSizeResultByWordId(mapId, wordId);

            // ChangedSize is stored as text and parsed to an int for ChangeDotSize; the neighbour
            // keeps its cell, and only its size changes.
            tile.Exit();
            chunk.ReleaseDot(this);
            chunk.ChangeDotSize(nextDot, int.Parse(data.ChangedSize));
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }

    /// <summary>
    /// 类型转换
    /// </summary>
    public override void OnChangeWord(UIJoystick.MoveDirection direction, Chunk chunk)
    {
        GameEntry.Fight.Player.PlayerCanMove = false;

        GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(GetPositionFromDirection(direction), GetRotFromDirection(direction), 2.0f, () => {

            var (row, col) = GetNeighbourDotRowCol(direction, chunk);

            var nextTile = chunk.GetTile(row, col);
            var nextDot = chunk.GetDot(row, col);

            var tile = chunk.GetTile(Row, Col);

            var mapId = GameEntry.Fight.LevelData.Id;
            var wordId = WordData.Id;
            var data = GameEntry.DataTable.WordChangeWordDB.GetChangeWordResultByWordId(mapId, wordId);

            // Both cells are emptied and both dots released, then the table's first word is added
            // at the neighbour's row and column, so the pair becomes one word there.
            nextTile.Exit();
            tile.Exit();
            chunk.ReleaseDot(this);
            chunk.ReleaseDot(nextDot);
            chunk.AddDot(data.Word1Id, data.Word1Type, data.Word1TemplateId, row, col);
            GameEntry.Fight.Player.PlayerCanMove = true;
        });
    }




    public override void MoveComplete()
    {
        base.MoveComplete();
        // TryGroupSentence runs after each completed move, once base.MoveComplete has finished.
        TryGroupSentence();
    }

    private Vector3 GetPositionFromDirection(UIJoystick.MoveDirection direction)
    {
        // The anchor is the tile position plus an offset of 0.46 that depends on direction: down
        // adds (0, 0.46, 0), up adds (0.46, 0, 0), left adds both and right adds nothing.
        var offset = 0.46f;
        switch (direction)
        {
            case UIJoystick.MoveDirection.down:
                return CurrentTilePos + new Vector3(0, offset,0) ;
            case UIJoystick.MoveDirection.up:
                return CurrentTilePos + new Vector3(offset,0,0);
            case UIJoystick.MoveDirection.left:
                return CurrentTilePos + new Vector3(offset, offset, 0);
            case UIJoystick.MoveDirection.right:
                return CurrentTilePos;
        }
        // A direction outside these four returns the world origin rather than a point near the
        // tile.
        return Vector3.zero;
    }

    public override void Release()
    {
        // The template reference is cleared before base.Release runs.
        WordPushData = null;
        base.Release();
    }
}
