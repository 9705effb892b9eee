/*
 * Gives the partial Test class a public Prefab reference and a StaticBatching flag.
 */
using UnityEngine;

namespace GFTests.Renderer.LightmapAttach
{
    public partial class Test
    {
        public GameObject Prefab;
        public bool StaticBatching;
    }
}
