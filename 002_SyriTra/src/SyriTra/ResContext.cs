/*
 * Stores the ResComponent passed to Initialize for lookup through GameEntry.Context.
 */
using UnityEngine;
namespace SyriTra
{
	public class ResContext : ModuleContext
	{
		public ResComponent component { get; private set; }
		public void Initialize(ResComponent component)
		{
			this.component = component;
		}
	}
}
