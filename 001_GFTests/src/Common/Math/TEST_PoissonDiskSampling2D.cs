/*
 * Declares an empty MonoBehaviour component that adds no fields or methods.
 */
using BRIRETO;
using UnityEngine;

namespace GFTests.Common.Math
{
    public class TEST_PoissonDiskSampling2D : MonoBehaviour
    {
    }
}
