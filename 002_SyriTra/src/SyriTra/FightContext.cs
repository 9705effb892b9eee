/*
 * Per-fight context holding the level id, the item and task refresh controllers and a debug text
 * buffer. Reset subscribes to the hero death event and initializes both controllers. Release
 * removes that listener and releases both controllers. A hero death is passed on to
 * GameEntry.Fight.PlayerDie. IsLockedLevel checks a level's unlock rules against the scores stored
 * in LevelModel.
 */
using System.Text;
using UnityEngine;
using GF.Core.Event;

namespace SyriTra
{
	public class FightContext : ModuleContext
	{
		private StringBuilder _debugSb = new StringBuilder();

		public int LevelId;

		public ItemRefreshController ItemRefreshCtrl = new ItemRefreshController();
		public TaskRefreshController TaskRefreshCtrl = new TaskRefreshController();

		public void ClearDebugMsg()
		{
			_debugSb.Clear();
		}

		public override void Init()
		{
			base.Init();
		}

		public void Reset()
		{
			//战斗流转过程事件监听
			GameEntry.Event.AddListenner((int) HeroEvent.Die, onPlayerDie);

			ItemRefreshCtrl.Init();
			TaskRefreshCtrl.Init();
		}

		public void Release()
		{
			//战斗流转过程事件监听
			GameEntry.Event.RemoveListenner((int) HeroEvent.Die, onPlayerDie);

			ItemRefreshCtrl.Release();
			TaskRefreshCtrl.Release();
		}

		private void onPlayerDie(int eventID, bool isImmediately, IUserData userData)
		{
			GameEntry.Fight.PlayerDie();
		}

		/// <summary>
		/// Moves the scene context forward by one frame (the kernel moves the timers); it is skipped
		/// while it is null.
		/// </summary>
		public void OnUpdate(float deltaTime)
		{
			GameEntry.Context.GetContext<SceneContext>()?.OnUpdate(deltaTime);
		}

		public void OnLateUpdate(float deltaTime)
		{
		}

		
		// 判断关卡是否解锁
		public bool IsLockedLevel(int id)
		{
			// NeedUnLockLevel is a '|'-separated list of "levelId:score" entries. The level is
			// locked if any listed level has no record in LevelModel or a lower score. An entry
			// without a score needs only a record, and ids that do not parse to a positive number
			// are skipped. Example: "3:2|5" stays locked until level 5 has a record and level 3
			// scores at least 2. An empty string never locks.
			var needLv = GameEntry.DataTable.LevelDB.GetEntity(id).NeedUnLockLevel.Split('|');
			int index = needLv.Length;
			LevelModel levelModel = GameEntry.Model.GetModel<LevelModel>();
			while(index-- > 0)
			{
				var lv = needLv[index];
				if (!string.IsNullOrEmpty(lv))
				{
					var arr = lv.Split(':');
					int key = 0;
					int.TryParse(arr[0], out key);
					if (key > 0)
					{
						int value = 0;
						if (arr.Length > 1)
						{
							int.TryParse(arr[1], out value);
						}

						var levelData = levelModel.Get(key);
						if (levelData == null) return true;
						if (levelData.Score < value) return true;
					}
				}
			}

			return false;
		}
	}
}
