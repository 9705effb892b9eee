/*
 * Tilemap tile that carries a word id alongside the standard tile data. GetTileDataEx fills the
 * normal tile fields and then the id into a TileDataEx.
 */
using System;
using Data.PB;
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.Tilemaps;

[Serializable]
public class WordGameTile : Tile
{
    [Header("word id")] [SerializeField] private int m_Id;

    public int id
    {
        set => m_Id = value;
        get => m_Id;
    }

    public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
    {
        // Copies this tile's own settings; position and tilemap are not used.
        tileData.sprite = sprite;
        tileData.color = color;
        tileData.transform = transform;
        tileData.gameObject = gameObject;
        tileData.flags = flags;
        tileData.colliderType = colliderType;
    }

    public void GetTileDataEx(Vector3Int position, ITilemap tilemap, ref TileDataEx tileData)
    {
        GetTileData(position, tilemap, ref tileData.tileData);
        tileData.wordId = id;
    }
}
