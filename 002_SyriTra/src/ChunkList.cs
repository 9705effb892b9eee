/*
 * Keeps a map-id-keyed set of Chunk objects and runs one load at a time. LoadChunk picks an
 * existing chunk or takes one from the object pool, then fetches the map's text asset and starts a
 * load or reload coroutine. Update promotes the loading chunk to CurrentChunk once its State reads
 * Loaded, and ticks that chunk every frame. When ChunkLoadSuccessfully arrives, the matching chunk
 * is shown and given a player position from a portal or from its map data. Release starts release
 * coroutines for built chunks, returns the rest to the pool and clears all tracking.
 */
using System;
using System.Collections.Generic;
using Data.PB;
using GF;
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using Random = UnityEngine.Random;


public class ChunkList : MonoBehaviour
{
    /// <summary>
    /// Chunks by map id. An entry is added as soon as LoadChunk allocates it, before its asset
    /// arrives, so a chunk found here may not be built yet.
    /// </summary>
    Dictionary<int, Chunk> chunkLists = new Dictionary<int, Chunk>();
    /// <summary>
    /// Chunks whose Release coroutine is running. Update drops each one once its state reads
    /// Released.
    /// </summary>
    List<Chunk> ReleasingChunkList = new List<Chunk>();

    /// <summary>
    /// Scratch list reused by Update, so that entries are not removed from ReleasingChunkList while
    /// it is being enumerated.
    /// </summary>
    List<Chunk> waitRemove = new List<Chunk>();

    public Chunk CurrentChunk { get; set; }
    public Chunk LoadingChunk { get; set; }

    /// <summary>
    /// Set by LoadChunk and cleared by Update on promotion or by Release. While it is set, further
    /// LoadChunk calls return without effect.
    /// </summary>
    private bool IsLoading { get; set; }

    void OnEnable()
    {
        GameEntry.Event.AddListenner((int) GameEventEnum.ChunkLoadSuccessfully, OnMapLoadEnd);
    }

    void OnDisable()
    {
        GameEntry.Event.RemoveListenner((int) GameEventEnum.ChunkLoadSuccessfully, OnMapLoadEnd);
    }

    /// <summary>
    /// IntValue carries the map id and IntValue2 the portal id. A map id not in the list is
    /// ignored, for instance once Release has cleared it.
    /// </summary>
    void OnMapLoadEnd(int eventID, bool isImmediately, IUserData userData)
    {
        var args = userData as CommonEvent;
        if (args == null)
        {
            return;
        }

        int mapId = args.IntValue;
        if (!chunkLists.ContainsKey(mapId))
        {
            return;
        }

        chunkLists[mapId].Show();
        int portalId = args.IntValue2;
        // A positive portal id takes the spawn string from that portal's table row. Zero or a
        // negative id falls back to the map's own PlayerPos.
        if (portalId > 0)
        {
            var portal = GameEntry.DataTable.WordPortalDB.GetEntity(portalId);
            string playerPos = portal.PlayerPos;
            chunkLists[mapId].LoadOver(playerPos.SplitString2IntList('|'));
        }
        else
        {
            string playerPos = chunkLists[mapId].MapData.PlayerPos;
            chunkLists[mapId].LoadOver(playerPos.SplitString2IntList('|'));
        }
    }


    /// <summary>
    /// A call made while another load is pending is dropped, not queued.
    /// </summary>
    public void LoadChunk(int mapId)
    {
        if (LoadingChunk != null || IsLoading)
        {
            return;
        }

        var map = GameEntry.DataTable.WordMapDB.GetEntity(mapId);

        if (map == null)
        {
            throw new Exception($"map id {mapId} 不存在");
        }

        IsLoading = true;
        bool isLoaded = false;
        // A chunk already in the list is loaded again with ReloadLevel instead of being parsed from
        // the asset.
        if (chunkLists.ContainsKey(mapId))
        {
            LoadingChunk = chunkLists[mapId];
            isLoaded = true;
        }
        else
        {
            LoadingChunk = GameEntry.ObjPool.Alloc<Chunk>();
            chunkLists.Add(mapId, LoadingChunk);
        }

        // The callback runs when the asset is ready. isLoaded is captured now, so the
        // reload-or-parse branch is fixed at request time.
        GameEntry.ObjectPoolHelper.LoadAsset<TextAsset>(map.AssetPath, asset =>
        {
            // A Release that came before the asset drops this load.
            if (LoadingChunk == null)
            {
                return;
            }

            if (isLoaded)
            {
                StartCoroutine(LoadingChunk.ReloadLevel());
            }
            else
            {
                var levelData = LevelGrid.Parser.ParseFrom(asset.bytes);
                StartCoroutine(LoadingChunk.LoadLevel(map, levelData));
            }
        });
    }

    public void Release()
    {
        foreach (var item in chunkLists)
        {
            // Built chunks, loaded or still loading, are released; one whose asset has not arrived
            // holds nothing yet and goes straight back to the pool.
            if (item.Value.State == Chunk.ChunkState.Loaded || item.Value.State == Chunk.ChunkState.Loading)
            {
                ReleasingChunkList.Add(item.Value);
                StartCoroutine(item.Value.Release());
            }
            else
            {
                GameEntry.ObjPool.Release(item.Value);
            }
        }

        // After this, a later LoadChunk for any map allocates a fresh chunk and parses the asset
        // again. Nulling LoadingChunk makes a pending asset callback return early.
        chunkLists.Clear();

        CurrentChunk = null;
        LoadingChunk = null;
        IsLoading = false;
    }

    public void HideChunk(int mapId)
    {
        if (!chunkLists.ContainsKey(mapId))
        {
            return;
        }

        var lastChunk = chunkLists[mapId];
        if (lastChunk.State != Chunk.ChunkState.Loaded)
        {
            return;
        }

        lastChunk.Hide();
    }

    public void Update()
    {
        // Promotion is polled every frame, because the end of the load coroutine is seen only
        // through the chunk's State.
        if (LoadingChunk != null && LoadingChunk.State == Chunk.ChunkState.Loaded)
        {
            IsLoading = false;
            CurrentChunk = LoadingChunk;
            LoadingChunk = null;
        }

        if (CurrentChunk != null && CurrentChunk.State == Chunk.ChunkState.Loaded)
        {
            CurrentChunk.OnUpdate(Time.deltaTime);
        }

        waitRemove.Clear();
        foreach (var chunk in ReleasingChunkList)
        {
            if (chunk.State == Chunk.ChunkState.Released)
            {
                waitRemove.Add(chunk);
            }
        }

        if (waitRemove.Count > 0)
        {
            foreach (var chunk in waitRemove)
            {
                ReleasingChunkList.Remove(chunk);
            }
        }
    }
}
