/*
 * On Awake, hands itself and its materials to the ResContext, which keeps a reference.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SyriTra
{
	public class ResComponent : UnityEngine.MonoBehaviour
	{
		public Material ImageFlash;
		public List<Material> materials;

		void Awake()
		{
			GameEntry.Context.GetContext<ResContext>().Initialize(this);
		}
	}
}
