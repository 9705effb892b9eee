namespace SyriTra
{
	/// <summary>
	/// Analytics events sent through SdkManager.SendCustomEvent.
	/// </summary>
	public enum SDKEventID
	{
		EnterGame,
		Login,
		ApplicationFocus,
		ApplicationPause,
		ApplicationQuit,
		LevelFlow,
		PlayerDie,
		AD,
	}
}
