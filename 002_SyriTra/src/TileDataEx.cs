using UnityEngine.Tilemaps;

/// <summary>
/// A tile's data with the word id of a WordGameTile.
/// </summary>
public struct TileDataEx
{
    public TileData tileData;
    public int wordId;
}
