using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// The sorting layers the map draws on, and the render layer of effects drawn by the UI camera.
    /// </summary>
    public static class LayersHelper
    {
        public static readonly int DPLAYER_SORTING_LAYER = SortingLayer.NameToID("DPlayer");
        public static readonly int DYNAMIC_SORTING_LAYER = SortingLayer.NameToID("Dynamic");

        /// <summary>
        /// Puts the object and everything under it on the layer.
        /// </summary>
        public static void ChangeLayer(Transform trans, int layer)
        {
            trans.gameObject.layer = layer;
            foreach (Transform child in trans)
            {
                ChangeLayer(child, layer);
            }
        }
    }

    public enum LayerType
    {
        DrawCoin = 8,
    }
}
