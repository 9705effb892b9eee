// Plain stand-in for the BRIRETO rendering helpers (baked lightmap data re-attached at run time). It lays the
// scene's one lightmap out as a strip: each renderer under a root gets its slice, in hierarchy order.
using UnityEngine;

namespace BRIRETO.Rendering
{
    public static class LightmapSettingData
    {
        /// <summary>Makes the baked lightmap the scene's current set.</summary>
        public static void Attach()
        {
            LightmapSettings.lightmaps = new[] { new LightmapData { lightmapColor = new Texture2D { name = "Lightmap-0_comp_light" } } };
        }
    }

    public static class IndexRenderersData
    {
        /// <summary>Gives each renderer under the root lightmap 0 and its own slice of it.</summary>
        public static void Attach(GameObject root)
        {
            var renderers = root.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].lightmapIndex = 0;
                renderers[i].lightmapScaleOffset = new Vector4(1f / renderers.Length, 1, (float)i / renderers.Length, 0);
            }
        }
    }
}
