namespace SyriTra
{
	/// <summary>
	/// Event name types registered with the kernel's event center at start-up.
	/// </summary>
	public static class CommonEventName
	{
	}

	public static class SocketEventName
	{
	}
}
