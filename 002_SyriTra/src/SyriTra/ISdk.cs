namespace SyriTra
{
	/// <summary>
	/// An SDK that SdkManager drives; InitSdk reports whether it started now.
	/// </summary>
	public interface ISdk
	{
		bool InitSdk();
	}
}
