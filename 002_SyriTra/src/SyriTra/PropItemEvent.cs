using GF.Core.Event;

namespace SyriTra
{
	/// <summary>
	/// Pooled payload naming a bag item and a count.
	/// </summary>
	public class PropItemEvent : IPoolUserData
	{
		public int ItemId;
		public int ItemCount;

		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
		}
	}
}
