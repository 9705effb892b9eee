/*
 * On start, clones Prefab, attaches LightmapSettingData globally and IndexRenderersData to the
 * clone, then combines the clone for static batching when StaticBatching is set.
 */
using BRIRETO.Rendering;
using UnityEngine;

namespace GFTests.Renderer.LightmapAttach
{
    public partial class Test : MonoBehaviour
    {
        protected void Start()
        {
            var instance = GameObject.Instantiate(Prefab);
            LightmapSettingData.Attach();
            IndexRenderersData.Attach(instance);
            if (StaticBatching) StaticBatchingUtility.Combine(instance);
        }
    }
}
