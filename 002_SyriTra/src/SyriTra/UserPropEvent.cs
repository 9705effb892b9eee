using GF.Core.Event;

namespace SyriTra
{
	/// <summary>
	/// Pooled payload of "the bag was used": it carries nothing.
	/// </summary>
	public class UserPropEvent : IPoolUserData
	{
		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
		}
	}
}
