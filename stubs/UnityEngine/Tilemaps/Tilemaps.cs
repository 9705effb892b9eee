// Stand-in for the Unity engine (UnityEngine.Tilemaps): the tile asset the game's tile class derives from and the data
// a tile hands to its tilemap. No tilemap is drawn. (No TileBase here: the game has a global class of that name.)
using System;

namespace UnityEngine.Tilemaps
{
    [Flags]
    public enum TileFlags { None = 0, LockColor = 1, LockTransform = 2, LockAll = LockColor | LockTransform }

    /// <summary>The tilemap a tile is asked about.</summary>
    public class ITilemap { }

    public struct TileData
    {
        public Sprite sprite;
        public Color color;
        public Matrix4x4 transform;
        public GameObject gameObject;
        public TileFlags flags;
        public Tile.ColliderType colliderType;
    }

    public class Tile : ScriptableObject
    {
        public enum ColliderType { None, Sprite, Grid }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Matrix4x4 m_Transform = Matrix4x4.identity;
        [SerializeField] GameObject m_InstancedGameObject;
        [SerializeField] TileFlags m_Flags = TileFlags.LockColor;
        [SerializeField] ColliderType m_ColliderType = ColliderType.Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public Matrix4x4 transform { get => m_Transform; set => m_Transform = value; }
        public GameObject gameObject { get => m_InstancedGameObject; set => m_InstancedGameObject = value; }
        public TileFlags flags { get => m_Flags; set => m_Flags = value; }
        public ColliderType colliderType { get => m_ColliderType; set => m_ColliderType = value; }

        /// <summary>Fills the data the tilemap shows for this tile at the position.</summary>
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            tileData.sprite = m_Sprite;
            tileData.color = m_Color;
            tileData.transform = m_Transform;
            tileData.gameObject = m_InstancedGameObject;
            tileData.flags = m_Flags;
            tileData.colliderType = m_ColliderType;
        }
    }
}
