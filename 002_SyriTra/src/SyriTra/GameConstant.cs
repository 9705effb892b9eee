namespace SyriTra
{
	/// <summary>
	/// Event ids of start-up and loading. Every event id in the game is distinct across all id holders.
	/// </summary>
	public static class GameConstant
	{
		public static class EventID
		{
			public const int ShowLoadLoginViewProgressBar = 1;
			public const int HideLoginLoadViewProgressBar = 2;
			public const int OnLoadDataTableComplete = 3;
			public const int OnLoadOneSysDataTableComplete = 4;
			public const int RefreshLoadingImage = 5;
			public const int ShowDialog = 6;
			public const int HideDialog = 7;
			/// <summary>
			/// Every data table model sends it once its rows are loaded.
			/// </summary>
			public const int OnLoadOneDataTableComplete = 11;
			/// <summary>
			/// Sent by the framework's resource manager once it knows the bundles.
			/// </summary>
			public const int OnEnterPreload = GF.Resource.ResourceManager.OnBundleInfoReady;
		}
	}
}
