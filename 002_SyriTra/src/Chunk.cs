/*
 * Holds one loaded map as two row-by-column grids, TileList of TileBase and DotList of DotBase,
 * plus pooled portal, NPC and item managers that keep keyed lists of special dots. LoadLevel is a
 * coroutine: it sets up the grids and managers through InitMapBaseInfo, then requests prefabs from
 * the object pool helper and fills grid cells inside the load callbacks, sending loading-progress
 * events as it goes. LoadOver then places the player, sets up the camera, marks the chunk Loaded
 * and activates the root object. During play, other code reads and changes cells through GetTile,
 * GetDot, AddDot, ReleaseDot and SwapDot, and OnUpdate ticks every non-null dot. The Release
 * coroutine frees all non-player dots, tiles and managers over several frames, destroys the root
 * and hands the chunk back to ObjPool.
 */
using System.Collections;
using System.Collections.Generic;
using Data.PB;
using GF.Common.Data;
using GF.Core;
using SyriTra;
using UnityEngine;

public class Chunk : IObjectPoolItem
{
    public const PoolGrade grade = PoolGrade.Third;

    /// <summary>
    /// State goes to None in OnAlloc, Loading in InitMapBaseInfo, Loaded in LoadOver, Releasing at
    /// the start of Release and Released at its end or in OnRelease.
    /// </summary>
    public enum  ChunkState
    {
        None = 0,
        Loading,
        Loaded,
        Releasing,
        Released,
    }

    /// <summary>
    /// Both grids are indexed [row, col], where row follows world Y and col follows world X. They
    /// are sized Height by Width from the level in InitMapBaseInfo and set to null near the end of
    /// Release.
    /// </summary>
    private TileBase[,] TileList;
    private DotBase[,] DotList;
    private PortalMgr PortalMan;
    private NpcMgr NpcMan;
    private ItemMgr ItemMan;
    public ChunkState State { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public LevelGrid LevelData { get; private set; }
    public WordMapEntity MapData { get; set; }
    public GameObject go { get; set; }
    private GameObject BgGo { get; set; }

    /// <summary>
    /// Pool allocation hook. totalDotNum goes back to -1, meaning no load total has been computed
    /// yet. The managers and grids are assigned later, in InitMapBaseInfo.
    /// </summary>
    public void OnAlloc()
    {
        State = ChunkState.None;
        Width = 0;
        Height = 0;
        LevelData = null;
        MapData = null;
        go = null;
        BgGo = null;
        totalDotNum = -1;
    }

    public void OnRelease()
    {
        State = ChunkState.Released;
        Width = 0;
        Height = 0;
        LevelData = null;
        MapData = null;
        go = null;
        BgGo = null;
        totalDotNum = -1;
    }

    /// <summary>
    /// Must run before any cell is written, because it allocates both grids. Each manager is given
    /// this chunk through Init.
    /// </summary>
    private void InitMapBaseInfo(WordMapEntity mapData, LevelGrid level)
    {
        MapData = mapData;
        State = ChunkState.Loading;

        PortalMan = GameEntry.ObjPool.Alloc<PortalMgr>();
        NpcMan = GameEntry.ObjPool.Alloc<NpcMgr>();
        ItemMan = GameEntry.ObjPool.Alloc<ItemMgr>();
        PortalMan.Init(this);
        NpcMan.Init(this);
        ItemMan.Init(this);
        TileList = new TileBase[level.Height, level.Width];
        DotList = new DotBase[level.Height, level.Width];
        Width = level.Width;
        Height = level.Height;
        LevelData = level;
    }

    /// <summary>
    /// curNum goes up by one as each item load is requested, not when its asset arrives, because
    /// placement happens later in AddItemToChunk's callback. A null or empty dictionary sends no
    /// progress event at all.
    /// </summary>
    private void LoadDynamicItem(Dictionary<Vector2Int, MapItemInfo> mapItemInfos, ref int curNum)
    {
        if (mapItemInfos == null || mapItemInfos.Count == 0)
        {
            return;
        }

        foreach (var kv in mapItemInfos)
        {
            AddItemToChunk(kv.Value);
            curNum += 1;
        }
        
        SendMapLoadingEvent(curNum);
    }
    
    /// <summary>
    /// Fills a CommonEvent from the event system with the current progress count and dispatches it
    /// immediately. SendMapLoadStartEvent below sends the expected total instead.
    /// </summary>
    private void SendMapLoadingEvent(int num)
    {
        var p = GameEntry.Event.GetUserData<CommonEvent>();
        p.IntValue = num;
        GameEntry.Event.SendImmediately(EventId.MapLoadingChanged, p);
    }

    private void SendMapLoadStartEvent()
    {
        var p = GameEntry.Event.GetUserData<CommonEvent>();
        p.IntValue = totalDotNum;
        GameEntry.Event.SendImmediately(EventId.MapLoadingStart, p);
    }

    private int totalDotNum = -1;

    /// <summary>
    /// Uses the first MeshRenderer found among the children. It falls back to a SpriteRenderer only
    /// when there is no mesh, and it leaves a disabled sprite renderer untouched.
    /// </summary>
    private void SetRenderLayer(Transform trans, int layerId)
    {
        var meshRenderer = trans.GetComponentInChildren<MeshRenderer>();
        if (meshRenderer != null)
        {
            meshRenderer.sortingLayerID = layerId;
            return;
        }

        var spriteRenderer = trans.GetComponentInChildren<SpriteRenderer>();
        if (spriteRenderer != null && spriteRenderer.enabled)
        {
            spriteRenderer.sortingLayerID = layerId;
        }
    }

    public IEnumerator LoadLevel( WordMapEntity mapData, LevelGrid level)
    {
        var contextData = GameEntry.Context.GetContext<FightContext>();
        var itemRefresh = contextData.ItemRefreshCtrl;

        var levelItemData = itemRefresh.GetMapItemData(mapData.Id);
        var itemNum = levelItemData == null ? 0 : levelItemData.Count;
        // Expected progress total. For example, 20 static tiles, 10 dynamic tiles and 2 items give
        // 20 + 10 + 3 + 2 + 1 = 36.
        totalDotNum = level.StaticTileList.Count + level.DynamicTileList.Count + 3 + itemNum + 1;
        SendMapLoadStartEvent();
        int prefabNum = 0;

        InitMapBaseInfo(mapData, level);
        GameObject go = new GameObject("Grid");
        this.go = go;
        // The root stays inactive while cells are filled in and is shown only in LoadOver.
        this.go.SetActive(false);

        var bg = new GameObject("bg");
        bg.transform.SetParent(go.transform);
        // The background callback only bumps prefabNum and sends no event of its own. BgGo is
        // later used as the camera scope and is despawned to the Second pool grade in Release.
        GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Second, level.BackgroundgSpritePath, trans =>
        {
            BgGo = trans.gameObject;
            trans.SetParent(bg.transform);
            trans.position = new Vector3(level.BackgroundPosX, level.BackgroundPosY, 0);
            trans.gameObject.SetActive(true);
            prefabNum++;
        });


        // tilemap
        GameObject tileParent = new GameObject("TileParent");
        tileParent.transform.SetParent(go.transform);

        prefabNum += 1;

        // Each yield return 0 hands control back for one frame between loading phases.
        yield return 0;
        foreach (var tile in level.StaticTileList)
        {
            var word = GameEntry.DataTable.WordDB.GetEntity(tile.Id);
            // The callback may run after the loop has moved on. A cell at grid (col 3, row 5) with
            // GridPos (gx, gy) lands at (gx + 3·TileWidth, gy + 5·TileWidth). Static tiles get a
            // plain pooled DotBase typed None and are not registered with any manager.
            GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Third, word.AssetPath, trans =>
            {
                var posF = new Vector3(level.GridPos.X + tile.GridPos.X * WordGameConstData.TileWidth,
                    level.GridPos.Y + tile.GridPos.Y * WordGameConstData.TileWidth, 0);
                trans.position = posF;
                SetRenderLayer(trans, tile.SortingLayer);
                trans.SetParent(tileParent.transform);

                var tileData = GameEntry.ObjPool.Alloc<TileBase>();
                tileData.Init(tile.GridPos.Y, tile.GridPos.X, LevelGrid.Types.WordType.None, posF);
                this.TileList[tile.GridPos.Y, tile.GridPos.X] = tileData;

                var dotData = GameEntry.ObjPool.Alloc<DotBase>();
                dotData.Init(tile.GridPos.Y, tile.GridPos.X, posF, trans.gameObject, LevelGrid.Types.WordType.None,
                    word, tile.TemplateId);
                this.DotList[tile.GridPos.Y, tile.GridPos.X] = dotData;
                trans.gameObject.SetActive(true);
                prefabNum++;
                SendMapLoadingEvent(prefabNum);
            });
        }

        yield return 0;

        foreach (var tile in level.DynamicTileList)
        {
            var word = GameEntry.DataTable.WordDB.GetEntity(tile.Id);
            // Unlike static tiles, these use tile.Type and a DotFactory instance. Each is
            // registered with the matching manager, and the returned key is stored in MyKey so
            // that MgrListOnInteractive and MgrListOnCover can find it later.
            GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Third, word.AssetPath, trans =>
            {
                var posF = new Vector3(level.GridPos.X + tile.GridPos.X * WordGameConstData.TileWidth,
                    level.GridPos.Y + tile.GridPos.Y * WordGameConstData.TileWidth, 0);
                trans.position = posF;
                SetRenderLayer(trans, tile.SortingLayer);
                trans.SetParent(tileParent.transform);

                var tileData = GameEntry.ObjPool.Alloc<TileBase>();
                tileData.Init(tile.GridPos.Y, tile.GridPos.X, tile.Type, posF);
                this.TileList[tile.GridPos.Y, tile.GridPos.X] = tileData;

                var dotData = DotFactory.GetDotByType(tile.Type);
                dotData.Init(tile.GridPos.Y, tile.GridPos.X, posF, trans.gameObject, tile.Type, word,
                    tile.TemplateId);
                this.DotList[tile.GridPos.Y, tile.GridPos.X] = dotData;
                dotData.MyKey = AddToTypeList(dotData, tile.TemplateId, tile.Type);
                trans.gameObject.SetActive(true);
                prefabNum++;
                SendMapLoadingEvent(prefabNum);
            });
        }

        yield return 0;
        // load dynamic item 
        LoadDynamicItem(levelItemData, ref prefabNum);
        yield return 0;
       
        
        prefabNum += 5;
        SendMapLoadingEvent(prefabNum);
    }

    /// <summary>
    /// Does not rebuild any cells. It resends the start event with the previously computed total,
    /// reloads portals, and then steps progress by two each frame. With totalDotNum 36, total is
    /// 40, so events 0, 2, …, 38 are sent over 20 frames.
    /// </summary>
    public IEnumerator ReloadLevel()
    {
        SendMapLoadStartEvent();
       
        yield return 0;
        PortalMan.OnReLoad();
        yield return 0;
        var total = totalDotNum + 4;
        for (int i = 0; i < total; i += 2)
        {
            SendMapLoadingEvent(i);
            yield return 0;
        }
    }

    /// <summary>
    /// strPos[0] is the column (x) and strPos[1] is the row (y). The player is detached from any
    /// parent so that it is not under the chunk root, and Release skips Player-typed dots so the
    /// player's object is kept.
    /// </summary>
    public void LoadOver(List<int> strPos)
    {
        var posF = new Vector3(LevelData.GridPos.X + strPos[0] * WordGameConstData.TileWidth, LevelData.GridPos.Y + strPos[1] * WordGameConstData.TileWidth, 0);
        var playerTrans = GameEntry.Fight.Player.go.transform;
        playerTrans.position = posF;
        SetRenderLayer(playerTrans, LayersHelper.DPLAYER_SORTING_LAYER);
        playerTrans.SetParent(null);
        var tileData = GameEntry.ObjPool.Alloc<TileBase>();
        tileData.Init(strPos[1], strPos[0], LevelGrid.Types.WordType.Player, posF);
        this.TileList[strPos[1], strPos[0]] = tileData;

        var dotData = GameEntry.Fight.Player;
        var playerEntity = GameEntry.DataTable.WordPlayerDB.GetEntity(GameEntry.Fight.LevelData.PlayerId);
        var wordEntity = GameEntry.DataTable.WordDB.GetEntity(playerEntity.Word1Id);
        dotData.Init(strPos[1], strPos[0], posF, playerTrans.gameObject, LevelGrid.Types.WordType.Player, wordEntity,
            GameEntry.Fight.LevelData.PlayerId);
        this.DotList[strPos[1], strPos[0]] = dotData;
        playerTrans.gameObject.SetActive(true);
        dotData.HideDirection(true);

        // Move camera follow dot
        var gameContext = GameEntry.Context.GetContext<GameContext>();
        gameContext.SetFollowTarget(playerTrans.transform);
        gameContext.SetCameraActivityScope(BgGo);
        State = ChunkState.Loaded;
        this.go.SetActive(true);
        
        GameEntry.Context.GetContext<FightContext>().TaskRefreshCtrl.CheckShow(MapData.Id);
    }

    /// <summary>
    /// Returns the key issued by the matching manager. Types other than Portal, Npc and Item are
    /// not registered and get Vector2Int.zero.
    /// </summary>
    public Vector2Int AddToTypeList(DotBase dot, int templateId, LevelGrid.Types.WordType type)
    {
        if (type == LevelGrid.Types.WordType.Portal)
        {
            return PortalMan.AddNode(dot, templateId);
        }

        if (type == LevelGrid.Types.WordType.Npc)
        {
            return NpcMan.AddNode(dot, templateId);
        }

        if (type == LevelGrid.Types.WordType.Item)
        {
            return ItemMan.AddNode(dot, templateId);
        }

        return Vector2Int.zero;
    }
    /// <summary>
    /// Registers only dots whose MyType is Item, passing entityId as well. AddDot's literal 0 binds
    /// to this int overload, so dots added there are registered only when they are Items.
    /// </summary>
    public Vector2Int AddToTypeList(DotBase dot, int templateId, int entityId)
    {
        if (dot.MyType== LevelGrid.Types.WordType.Item)
        {
            return ItemMan.AddNode(dot, templateId, entityId);
        }

        return Vector2Int.zero;
    }
    /// <summary>
    /// Looks up the dot in its manager by MyKey. Item dots are handled only through MgrListOnCover,
    /// and other types are ignored.
    /// </summary>
    public void MgrListOnInteractive(DotBase dot)
    {
        if (dot.MyType == LevelGrid.Types.WordType.Portal)
        {
            PortalMan.OnInteractive(dot.MyKey);
            return;
        }

        if (dot.MyType == LevelGrid.Types.WordType.Npc)
        {
            NpcMan.OnInteractive(dot.MyKey);
            return;
        }
    }

    public void MgrListOnCover(DotBase dot)
    {
        if (dot.MyType == LevelGrid.Types.WordType.Item)
        {
            ItemMan.OnCover(dot.MyKey);
            return;
        }
    }

    /// <summary>
    /// An item covers the inclusive rectangle from StartPos to EndPos, with x as the column and y
    /// as the row. Every covered cell releases its old dot and gets its own TileBase and DotBase,
    /// but all of them share one GameObject and the start corner's position. Start (2,3) to End
    /// (3,4) gives four cells and a scale of (2,2,1).
    /// </summary>
    public void AddItemToChunk(MapItemInfo mapItemInfo)
    {
        var itemData = GameEntry.DataTable.WordItemDB.GetEntity(mapItemInfo.ItemId);
        var word = GameEntry.DataTable.WordDB.GetEntity(itemData.WordID);
        GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Third, word.AssetPath, trans =>
        {
            var posF = new Vector3(LevelData.GridPos.X + mapItemInfo.StartPos.x * WordGameConstData.TileWidth,
                LevelData.GridPos.Y + mapItemInfo.StartPos.y * WordGameConstData.TileWidth, 0);
            trans.position = posF;
            SetRenderLayer(trans, LayersHelper.DYNAMIC_SORTING_LAYER);
            trans.SetParent(go.transform);

            for (int col = mapItemInfo.StartPos.x; col <= mapItemInfo.EndPos.x; col++)
            {
                for (int row = mapItemInfo.StartPos.y; row <= mapItemInfo.EndPos.y; row++)
                {
                    var oldDot = this.DotList[row, col];
                    ReleaseDot(oldDot);
                    var tileData = GameEntry.ObjPool.Alloc<TileBase>();
                    tileData.Init(row, col, LevelGrid.Types.WordType.Item, posF);
                    this.TileList[row, col] = tileData;

                    var dotData = GameEntry.ObjPool.Alloc<DotBase>();
                    dotData.Init(row, col, posF, trans.gameObject, LevelGrid.Types.WordType.Item, word, mapItemInfo.ItemId);
                    this.DotList[row, col] = dotData;

                    dotData.MyKey = AddToTypeList(dotData, mapItemInfo.ItemId, mapItemInfo.EntityId);
                    trans.gameObject.SetActive(true);
                }
            }

            trans.localScale = new Vector3((mapItemInfo.EndPos.x - mapItemInfo.StartPos.x + 1), (mapItemInfo.EndPos.y - mapItemInfo.StartPos.y + 1), 1);
            trans.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Unlike RemoveDot, this calls Exit on the tile and keeps it in TileList, and it releases the
    /// dot.
    /// </summary>
    public void RemoveEntity(List<DotBase> dots)
    {
        foreach (var dot in dots)
        {
            DotList[dot.Row, dot.Col] = null;
            TileList[dot.Row, dot.Col].Exit();
            dot.Release();
        }
    }

    /// <summary>
    /// The old dot in the target cell is replaced only inside the callback, once the asset has
    /// arrived, so it stays in place until then.
    /// </summary>
    public void AddDot(int wordId, int type, int templateId, int row, int col)
    {
        var word = GameEntry.DataTable.WordDB.GetEntity(wordId);
        GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Third, word.AssetPath, trans =>
        {
            var oldDot = this.DotList[row, col];
            ReleaseDot(oldDot);
            
            var posF = new Vector3(LevelData.GridPos.X + col * WordGameConstData.TileWidth,
                LevelData.GridPos.Y + row * WordGameConstData.TileWidth, 0);
            
            
            var tileData = GameEntry.ObjPool.Alloc<TileBase>();
            tileData.Init(row, col, (LevelGrid.Types.WordType)type, posF);
            this.TileList[row, col] = tileData;

            var dotData = DotFactory.GetDotByType((LevelGrid.Types.WordType)type);
            dotData.Init(row, col, posF, trans.gameObject, (LevelGrid.Types.WordType)type, word, templateId);
            this.DotList[row, col] = dotData;
            dotData.MyKey = AddToTypeList(dotData, templateId, 0);
            trans.position = posF;
            SetRenderLayer(trans, LayersHelper.DYNAMIC_SORTING_LAYER);
            
            trans.SetParent(go.transform);
            trans.gameObject.SetActive(true);
           
            
           
        });
    }

    /// <summary>
    /// Grows the dot into a size-by-size square that extends up and to the right from its own cell.
    /// The origin cell is kept as it is. Size 2 at row 4, col 6 fills (4,7), (5,6) and (5,7) with
    /// DotBase copies that share the GameObject and origin position, are registered with their
    /// manager, and hold key zero.
    /// </summary>
    public void ChangeDotSize(DotBase dot, int size)
    {
        var trans = dot.go.transform;
        trans.localScale = new Vector3(size, size, 1);

        for (int col = dot.Col; col < dot.Col + size; col++)
        {
            for (int row = dot.Row; row < dot.Row + size; row++)
            {
                if (col == dot.Col && row == dot.Row)
                {
                    continue;
                }
                var tileData = GameEntry.ObjPool.Alloc<TileBase>();
                tileData.Init(row, col, dot.MyType, dot.CurrentTilePos);
                this.TileList[row, col] = tileData;

                var dotData = GameEntry.ObjPool.Alloc<DotBase>();
                dotData.Init(row, col, dot.CurrentTilePos, trans.gameObject, dot.MyType, dot.WordData, dot.MyTemplateId);
                this.DotList[row, col] = dotData;

                AddToTypeList(dotData, dot.MyTemplateId, dot.MyType);
                dotData.MyKey = Vector2Int.zero;
            }
        }
    }

    /// <summary>
    /// A null dot is ignored. The cell's TileBase stays in the grid after Exit is called on it.
    /// </summary>
    public void ReleaseDot(DotBase dot)
    {
        if (dot == null)
        {
            return;
        }
        this.DotList[dot.Row, dot.Col ] = null;
        this.TileList[dot.Row, dot.Col ].Exit();
        dot.Release();
    }

    /// <summary>
    /// Drops the references from both grids without calling Release or Exit on either object.
    /// </summary>
    public void RemoveDot(DotBase dot)
    {
        this.DotList[dot.Row, dot.Col ] = null;
        this.TileList[dot.Row , dot.Col ] = null;
    }
    
    // row(tileline: y/0.44f)  col (tileline: x/0.44f)
    public bool isVaild(int row, int col)
    {
        return (row >= 0 && row < Height) && (col >= 0 && col < Width);
    }

    public Vector3 GetPos(int row, int col)
    {
        // x/0.44 左下角
        return new Vector3(LevelData.GridPos.X + col * WordGameConstData.TileWidth, LevelData.GridPos.Y + row * WordGameConstData.TileWidth, 0);
    }

    /// <summary>
    /// Creates an Empty tile for any cell that has none yet, so a valid index never returns null.
    /// An out-of-range index throws IndexOutOfRangeException.
    /// </summary>
    public TileBase GetTile(int row, int col)
    {
        var tile = TileList[row, col];

        if (tile == null)
        {
            var newTile = GameEntry.ObjPool.Alloc<TileBase>();
            var posF = new Vector3(LevelData.GridPos.X + col * WordGameConstData.TileWidth, LevelData.GridPos.Y + row * WordGameConstData.TileWidth, 0);
            newTile.Init(row, col, TileState.Empty, posF);
            this.TileList[row, col] = newTile;
            tile = newTile;
        }

        return tile;
    }

    public DotBase GetDot(int row, int col)
    {
        if (!isVaild(row, col))
        {
            return null;
        }
        return DotList[row, col];
    }

    /// <summary>
    /// Inverse of GetPos. Flooring maps any point inside a cell to that cell. With a TileWidth of
    /// 0.5 and an offset of (1.2, 0.7) from GridPos, the result is row 1, col 2, and points below
    /// or left of GridPos give negative values.
    /// </summary>
    public (int row, int col) GetRowAndCol(Vector3 pos)
    {
        var row = Mathf.FloorToInt((pos.y - LevelData.GridPos.Y) / WordGameConstData.TileWidth);
        var col = Mathf.FloorToInt((pos.x - LevelData.GridPos.X) / WordGameConstData.TileWidth);

        return (row, col);
    }

    /// <summary>
    /// Moves rather than swaps: whatever was at (r2, c2) is overwritten and the source is cleared.
    /// The dot's own Row and Col and TileList are left unchanged.
    /// </summary>
    public void SwapDot(int r1, int c1, int r2, int c2)
    {
        // 交换DOT
        this.DotList[r2, c2] = this.DotList[r1, c1];
        this.DotList[r1, c1] = null;
    }

    /// <summary>
    /// Multi-cell items and grown dots have a separate DotBase in each cell, so each of those cells
    /// receives its own OnUpdate.
    /// </summary>
    public void OnUpdate(float time)
    {
        for (int i = 0; i < DotList.GetLength(0); i++)
        {
            for (int j = 0; j < DotList.GetLength(1); j++)
            {
                if (DotList[i, j] != null)
                {
                    DotList[i, j].OnUpdate(time);
                }
            }
        }
    }

    /// <summary>
    /// Spreads the work over about ten frames. step is the cell count divided by 10, and a yield
    /// happens whenever the linear index i·w + j passes index. With 300 cells, step is 30 and
    /// yields happen at 1, 31, 61 and so on. With fewer than ten cells, step is 0 and every cell
    /// after the first yields.
    /// </summary>
    public IEnumerator Release()
    {
        State = ChunkState.Releasing;
        if (BgGo != null)
        {
            GameEntry.GameObjectPool.DeSpawn(PoolGrade.Second, BgGo.transform);
        }
        
        go.SetActive(false);
        int step = DotList.GetLength(0) * DotList.GetLength(1) / 10;
        int w = DotList.GetLength(1);
        int index = 0;
        
        for (int i = 0; i < DotList.GetLength(0); i++)
        {
            for (int j = 0; j < DotList.GetLength(1); j++)
            {
                // Player dots are not released here, so the player object is kept.
                if (DotList[i, j] != null && DotList[i, j].MyType != LevelGrid.Types.WordType.Player)
                {
                    DotList[i, j].Release();
                    DotList[i, j] = null;
                }

                if (TileList[i, j] != null)
                {
                    TileList[i, j].Release();
                    TileList[i, j] = null;
                }
                
                if (i * w + j > index)
                {
                    index += step;
                    yield return 0;
                }
            }
        }
        
        yield return 0;
        DotList = null;
        TileList = null;
        yield return 0;
        // Managers are released only after every dot is gone. The chunk is then returned to
        // ObjPool as the last step.
        ReleaseMgr();
        State = ChunkState.Released;
        // 释放ChunkMgr
        GameObject.Destroy(go);
        GameEntry.ObjPool.Release(this);
    }

    /// <summary>
    /// Releases each manager and nulls the field. A second call would therefore dereference null.
    /// </summary>
    void ReleaseMgr()
    {
        PortalMan.Release();
        PortalMan = null;
        NpcMan.Release();
        NpcMan = null;
        ItemMan.Release();
        ItemMan = null;
    }

    /// <summary>
    /// Toggles the root only when its active state differs from the requested one. Show below works
    /// the same way in reverse.
    /// </summary>
    public void Hide()
    {
        if (go.activeInHierarchy)
        {
            go?.SetActive(false);
        }
    }

    public void Show()
    {
        if (!go.activeInHierarchy)
        {
            go?.SetActive(true);
        }
    }
}
