namespace SyriTra
{
	/// <summary>
	/// Registers the handlers of the server's socket protocols; the word game talks to no socket server, so it
	/// has none to add.
	/// </summary>
	public static class SocketProtoListener
	{
		public static void AddListener()
		{
		}
	}
}
