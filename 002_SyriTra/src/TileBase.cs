/*
 * One pooled grid cell of a chunk, whose State decides movement: only Empty cells can be entered,
 * and only Interactive ones can be interacted with. Enter marks the cell Full and Exit marks it
 * Empty, so a dot leaving any cell, Interactive ones included, frees it. Init either derives the
 * state from the cell's word type or takes it directly, and neither overload sets MyChunk.
 */
using GF.Common.Data;
using SyriTra;
using UnityEngine;
using static UIJoystick;

public class TileBase : IObjectPoolItem
{
    public Chunk MyChunk { get;  set; }

    public int Row
    {
        get; set;
    }

    public int Col
    {   get; set;
    }

    public Vector3 CurrentTilePos { get;  set; }

    public TileState State
    {
        get; set;
    }



    public bool CanEnter()
    {
        return State == TileState.Empty;
    }

    public bool CanInteractive()
    {
        return State == TileState.Interactive;
    }

    public void Enter()
    {
        // No previous state is checked, so an Interactive cell is overwritten to Full as well.
        State = TileState.Full;   
    }

    public void Exit()
    {
        State = TileState.Empty;
    }

    private void InitState(Data.PB.LevelGrid.Types.WordType type)
    {
        // Pushable-word and item cells start Empty so words can be pushed and items picked up; NPC
        // and portal cells are Interactive, and every other word type blocks movement as Full.
        switch (type)
        {
            case Data.PB.LevelGrid.Types.WordType.Npc:
            case Data.PB.LevelGrid.Types.WordType.Portal:
                State = TileState.Interactive;
                break;
            case Data.PB.LevelGrid.Types.WordType.OnlyCanPush:
            case Data.PB.LevelGrid.Types.WordType.Item:
                State = TileState.Empty;
                break;
            default:
                State = TileState.Full;
                break;
        }
    }

    public void Init(int row, int col, Data.PB.LevelGrid.Types.WordType type,Vector3 pos)
    {
        this.Row = row;
        this.Col = col;
        InitState(type);
        this.CurrentTilePos = pos;
    }

    public void Init(int row, int col, TileState state, Vector3 pos)
    {
        this.Row = row;
        this.Col = col;
        this.State = state;
        this.CurrentTilePos = pos;
    }

    #region  object pool
    public void OnAlloc()
    {
        // Both pool hooks reset to the same values: no chunk, row and column -1, and state Full,
        // so an uninitialised tile blocks entry.
        MyChunk = null;
        this.Row = -1;
        this.Col = -1;

        State = TileState.Full;
        this.CurrentTilePos = Vector3.zero;
    }

    public void OnRelease()
    {
        MyChunk = null;
        this.Row = -1;
        this.Col = -1;

        State = TileState.Full;
        this.CurrentTilePos = Vector3.zero;
    }

    public void Release()
    {
        GameEntry.ObjPool.Release(this);
    }
    #endregion
}
