using System;

namespace SyriTra
{
	/// <summary>
	/// The player's server-side data; the word game keeps none.
	/// </summary>
	public class UserDataManager : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
