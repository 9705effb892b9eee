namespace SyriTra
{
	/// <summary>
	/// Event ids of the word game. One event has one name, and every id is distinct across all id
	/// holders (GameConstant.EventID, Constant.EventID and these).
	/// </summary>
	public static class EventID
	{
		/// <summary>
		/// A word item goes to the bag.
		/// </summary>
		public const int AddWordItem = 45;
		public const int WordChangeRequest = 46;
	}

	public static class EventId
	{
		public const int MapLoadingStart = 20;
		public const int MapLoadingChanged = 21;
		public const int UsePropByTask = 22;
		public const int DropPropt = 23;
		public const int PackFull = 24;
		public const int AddQualityItem = 25;
		public const int RemoveQualityItem = 26;
		public const int UpDataBackPack = 27;
		public const int UsePropSuccess = 28;
		public const int UseProp = 29;
	}

	public enum GameEventEnum
	{
		ChunkLoadSuccessfully = 30,
		NPCFinishItsDialogue,
		LevelFlowFinishItsDialogue,
	}

	public enum GameEventName
	{
		TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT = 33,
		TASK_DESC_CHANGE_EVENT,
		REFRESH_MAINPANEL_NPC_EVENT,
	}

	public static class GameResList
	{
		public enum Event
		{
			PLAYER_MOVE_COMPLETE = 36,
			EVENT_CLICK_NPC_ID,
		}
	}

	public enum CommonEventId
	{
		QuitFight = 38,
		FightFinish,
	}

	public enum HeroEvent
	{
		Die = 40,
	}

	public enum EventEnum
	{
		level_sdk_change_scene = 60,
		level_sdk_customevent,
		level_sdk_login,
		level_sdk_login_uuid,
		level_sdk_video_click,
		level_sdk_video_finish,
		on_sdk_logout,
		on_sdk_show_video,
		on_sdk_video_ready,
		on_touch_joystick_start,
		on_touch_joystick_end,
	}
}
