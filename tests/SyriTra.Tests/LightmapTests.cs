/*
 * Loads the lightmap scene and checks that the building clone and its Roof child each got lightmap
 * index 0 with their own scale-offset and were static-batched, and that exactly one lightmap is
 * registered.
 */
using Xunit;

namespace SyriTra.Tests
{
    public class LightmapTests
    {
        [Fact]
        public void LightmapSceneAttachesAndCombinesTheCopy()
        {
            var play = new Play("lightmap");
            var screen = play.Screen();
            Assert.Contains("LightmapBuilding(Clone)  MeshRenderer lightmap 0 (0.50, 1.00, 0.00, 0.00) static-batched", screen);
            Assert.Contains("Roof  MeshRenderer lightmap 0 (0.50, 1.00, 0.50, 0.00) static-batched", screen);
            Assert.Single(UnityEngine.LightmapSettings.lightmaps);
            play.NoScriptFailed();
        }
    }
}
