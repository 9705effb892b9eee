using UnityEngine;

namespace SyriTra
{
	/// <summary>
	/// Opens the NPC talk bubble: where the NPC's head is and the emoji sprite to show.
	/// </summary>
	public class NpcBubblerParam
	{
		public Vector3 Pos;
		public string SpritePath;
	}
}
