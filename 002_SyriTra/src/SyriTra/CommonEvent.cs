/*
 * Event payload of loose value fields for the event system; OnAlloc and OnRelease reset nothing,
 * so each field keeps its last value.
 */
using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
	public class CommonEvent : IPoolUserData
	{
		public bool BoolValue;
		public int IntValue;
		public int IntValue2;
		public float FloatValue;
		public string StringValue;
		public int[] IntListValue;
		public float[] FloatListValue;
		public Vector2Int Vector2IntValue;
		
		public void OnAlloc()
		{
			
		}
		public void OnRelease()
		{
			
		}
	}
}
