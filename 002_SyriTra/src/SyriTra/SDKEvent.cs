/*
 * Pooled SDK event payload; OnRelease clears the three strings but leaves EventId unchanged.
 */
using GF.Core.Event;
namespace SyriTra
{
	public class SDKEvent : IPoolUserData
	{
		public SDKEventID EventId;
		public string EventName;
		public string ParamName;
		public string ParamValue;
		public void OnAlloc()
		{
		}
		public void OnRelease()
		{
			EventName = null;
			ParamName = null;
			ParamValue = null;
		}
	}
}
