using GF.Core.Event;

namespace SyriTra
{
	/// <summary>
	/// Shows or hides the off-screen arrow on one side.
	/// </summary>
	public class ShowMonsterIndicatorEvent : IUserData
	{
		public MonsterIndicatorDirect Direct;
		public bool IsShow;
	}
}
