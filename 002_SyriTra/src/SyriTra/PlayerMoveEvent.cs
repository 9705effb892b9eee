using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
	/// <summary>
	/// Pooled payload of a finished player step: the cell (x = column, y = row) and the map.
	/// </summary>
	public class PlayerMoveEvent : IPoolUserData
	{
		public Vector2Int Pos;
		public int MapId;

		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
		}
	}
}
