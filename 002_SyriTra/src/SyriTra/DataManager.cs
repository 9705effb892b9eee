/*
 * Behaviour that owns the user and system data managers. It creates both in its constructor and
 * disposes both in OnRelease. Each update only checks a tick interval and moves m_NextRunTime
 * forward once that interval has passed.
 */
using GF.Common;
using GF.Common.Debug;
using GF.Common.Json;
using GF.Core;
using GF.Core.Behaviour;
using GF.Core.Event;
using GF.Core.FSM;
using UnityEngine;
using GF.DataTable;
using GF.FileSystemV2;

namespace SyriTra
{
	public class DataManager : BaseBehaviour
    {
	    public UserDataManager UserDataManager { get; private set; }
	    public SysDataManager SysDataManager { get; private set; }
	    
		long m_NextRunTime;
		private long m_NextRunDelta = 30000;
		
		public DataManager() : base(nameof(DataManager), priority: -9977, BehaviourGroup.Default.ToString())
        {
	        UserDataManager = new UserDataManager();
	        SysDataManager = new SysDataManager();
        }

		public override void OnUpdate(float deltaTime)
		{
			// m_NextRunTime starts at 0, so this first holds once the startup tick count passes
			// 30000. After that it holds again each time the count passes the last reset by 30000.
			if (MDebug.GetTicksSinceStartup() > m_NextRunTime + m_NextRunDelta)
			{
				m_NextRunTime = MDebug.GetTicksSinceStartup();
			}
		}
		
		public override void OnRelease()
		{
			UserDataManager.Dispose();
			SysDataManager.Dispose();
		}
    }
}
