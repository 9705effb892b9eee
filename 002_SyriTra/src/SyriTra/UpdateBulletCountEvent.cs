/*
 * Pooled payload carrying one unlimited-bullets flag, set through SetData and cleared on
 * allocation and release.
 */
using GF.Core.Event;

namespace SyriTra
{
	public class UpdateBulletCountEvent : IPoolUserData
	{
		public bool IsUnlimited { get; private set; }
		
		public void OnAlloc()
		{
			IsUnlimited = false;
		}
		public void OnRelease()
		{
			IsUnlimited = false;
		}

		public void SetData(bool unlimited)
		{
			IsUnlimited = unlimited;
		}
	}
}
