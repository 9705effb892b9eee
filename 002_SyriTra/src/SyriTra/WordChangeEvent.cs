using GF.Core.Event;

namespace SyriTra
{
	/// <summary>
	/// Pooled payload of a map change request: the map to load, the portal the player comes through (-1 for
	/// none) and the level being played.
	/// </summary>
	public class WordChangeEvent : IPoolUserData
	{
		public int MapId;
		public int PortalId;
		public int LevelId;

		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
		}
	}
}
