/*
 * Pooled payload naming dialog ids and a tag; SetData returns the instance for chaining, and
 * OnRelease resets only FromTimeline.
 */
using GF.Core.Event;

namespace SyriTra
{
	public class ShowDialogEvent : IPoolUserData
	{
		public bool FromTimeline;
		public int GroupId;
		public int[] Ids { get; private set; }
		public int TagId { get; private set; }
		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
			FromTimeline = false;
		}
		public ShowDialogEvent SetData(int[] ids, int tagId)
		{
			Ids = ids;
			TagId = tagId;
			return this;
		}
	}
}
