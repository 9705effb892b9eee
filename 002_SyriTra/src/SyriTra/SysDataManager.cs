using System;

namespace SyriTra
{
	/// <summary>
	/// System data: the channel this build runs in.
	/// </summary>
	public class SysDataManager : IDisposable
	{
		public ChannelConfig CurrChannelConfig { get; private set; } = new ChannelConfig();

		public void Dispose()
		{
			CurrChannelConfig = null;
		}
	}

	public class ChannelConfig
	{
		public int ChannelId;
		public int InnerVersion;
	}
}
