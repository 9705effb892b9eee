using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
	/// <summary>
	/// Pooled payload of a word item that goes to the bag: which item and how many, where on which map it was
	/// (key), and how its word looks for the fly-to-bag effect.
	/// </summary>
	public class AddWordItemEvent : IPoolUserData
	{
		public int ItemId;
		public int ItemCount;
		public int MapId;
		public Vector2Int key;
		public Vector3 StartPos;
		public string WordPath;
		public Vector3 scale;
		public Color color;

		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
			WordPath = null;
		}
	}
}
