/*
 * Pooled payload describing a picked-up drop item. SetData fills the read-only properties. OnAlloc
 * and OnRelease reset only IsRemoveWeapon, so the other values stay until the next SetData.
 */
using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
	public class PickUpDropItemEvent : IPoolUserData
	{
		public DropItemType DropItemType { get; private set; }
		public int ItemId { get; private set; }
		public int ItemNum { get; private set; }
		public GameObject ItemObj { get; private set; }

		public bool IsRemoveWeapon { get; set;  }
		
		public void OnAlloc()
		{
			IsRemoveWeapon = false;
		}
		public void OnRelease()
		{
			IsRemoveWeapon = false;
		}

		public void SetData(DropItemType dropItemType, int itemId, int itemNum, GameObject itemObj)   
		{
			DropItemType = dropItemType;
			ItemId = itemId;
			ItemNum = itemNum;
			ItemObj = itemObj;
		}
	}
}
