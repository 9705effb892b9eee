/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace SyriTra
{
	public class FightComponent : UnityEngine.MonoBehaviour
	{
	}
}
