/*
 * MonoBehaviour that boots the framework kernel and exposes the kernel's managers and the game's
 * own managers through static properties. Its Start coroutine keeps the object across scene loads,
 * configures the kernel and waits for it to start. It then fills the properties in order and
 * activates the Components object. Each property stays null until Start reaches its assignment,
 * which is why the application callbacks check Sdk first. OnDestroy releases the pool helper and
 * the audio manager and sets a listed group of properties back to null.
 */
using System;
using GF.Core;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using GF.Core.Event;
using GF.DataTable;
using GF.Http;
using GF.Localization;
using GF.Net.Tcp;
using GF.Timer;
using GF.UI;
using GF.Fsm;
using GF.Lua;
using GF.Resource;
using GFScripts.WordGame;
using GFScripts.WordGame.LevelFlow;

namespace SyriTra
{
	public class GameEntry : MonoBehaviour
	{
		public static EventCenter Event { get; private set; } //事件中心

		public static SysDataTableManager SysDataTable { get; private set; } //系统数据表

		public static TimerManager Timer { get; private set; } //定时器管理器

		public static UIManager UI { get; private set; } //UI管理器

		public static FsmManager Fsm { get; private set; } //状态机管理器

		public static SocketManager Socket { get; private set; } //網絡管理器

		public static HttpManager Http { get; private set; } // HTTP管理器

		public static LocalizationManager Localization { get; private set; } //本地化管理器

		public static ObjectPoolManager ObjPool { get; private set; } //对象池管理器

		public static GameObjectPoolManager GameObjectPool { get; private set; } //游戏对象池管理器

		public static ResourceManager Resource { get; private set; } //资源管理器

		public static ResourceLoaderManager ResourceLoader { get; private set; } //资源加载管理器
		public static PoolsManager PoolsManager { get; private set; }
		public static DataManager Data { get; private set; } //数据管理器

		public static ProcedureManager Procedure { get; private set; } //流程管理器

		public static DataTableManager DataTable { get; private set; } //Excel数据表

		const string TAG = nameof(GameEntry);

		[SerializeField]
		private GameObject Components; //脚本类事件

		public static LuaManager Lua { get; set; }

		public static TimelineManager Timeline { get; private set; }
		public static ModuleContextManager Context { get; private set; }
		public static DialogManager Dialog { get; private set; }
		public static ModelManager Model { get; private set; }

		public static ControlManager Control { get; private set; }
		public static SettingManager Setting { get; private set; }
		public static FightProcesser Fight { get; set; }

		public static ObjectPoolHelper ObjectPoolHelper { get; private set; }

		public static AudioManager AudioMgr { get; private set; }
		public static SdkManager Sdk { get; private set; }

		public static ChunkList ChunkList { get; private set; }

		public static FlowTaskManage FlowTaskManage { get; private set; }
		public static SelectLevelManage SelectLevelManage { get; private set; }

		public static PropDataMgr PropDataMgr { get; private set; }

		public static FlowManage FlowManage { get; private set; }
		
		IEnumerator Start()
		{
			// Given a component, DontDestroyOnLoad keeps its whole GameObject, children included,
			// across scene loads.
			DontDestroyOnLoad(this);
			var kernelInitData = new KernelInitializeData().RestoreToDefault();
			kernelInitData.RetryInterval = 1;
			kernelInitData.EventTypes = new List<Type>{typeof(CommonEventName), typeof(SocketEventName),};
			kernelInitData.LuaEnableHighPerformanceLog = true;
			// Start pauses here until kernel initialization finishes, so nothing below runs before
			// the kernel's managers exist.
			yield return Kernel.Initialize(this, kernelInitData);
			
			Event = Kernel.EventCenter;
			SysDataTable = Kernel.SysDataTableManager;
			Localization = Kernel.LocalizationManager;
			Http = Kernel.HttpManager;
			GameObjectPool = Kernel.GameObjectPoolManager;
			Socket = Kernel.SocketManager;
			Fsm = Kernel.FsmManager;
			Resource = Kernel.ResourceManager;
			ResourceLoader = Kernel.ResourceLoaderManager;
			UI = Kernel.UGUIManager;
			Timer = Kernel.TimeManager;
			ObjPool = Kernel.ObjectPool;
			PoolsManager = Kernel.PoolsManager;
			// From here on, this class builds the managers itself instead of taking them from the
			// kernel. PropDataMgr is the only one initialized right after it is constructed.
			DataTable = new DataTableManager();
			Procedure = new ProcedureManager();
			Data = new DataManager();
			Context = new ModuleContextManager();
			Dialog = new DialogManager();
			Model = new ModelManager();
			Control = new ControlManager();
			Fight = new FightProcesser();
			Timeline = new TimelineManager();
			FlowTaskManage = new FlowTaskManage();
			SelectLevelManage = new SelectLevelManage();
			FlowManage = new FlowManage();
			PropDataMgr = new PropDataMgr();
			PropDataMgr.OnInitialize();

			Setting = new SettingManager();
			Sdk = new SdkManager();

			SocketProtoListener.AddListener();

			// Activating Components after the managers above lets Awake methods under it use them.
			// ObjectPoolHelper, AudioMgr and ChunkList do not exist yet at that point.
			if (null != Components)
			{
				Components.SetActive(true);
			}

			ObjectPoolHelper = new ObjectPoolHelper(transform);
			AudioMgr = new AudioManager(transform);

			ChunkList = gameObject.GetOrAddCompontent<ChunkList>();
		}
		
		void Update()
		{
			// Logs a message when A is pressed and changes no state.
			if (Input.GetKeyDown(KeyCode.A))
			{
				Debug.Log("切换到爆炸尸体!");
			}
		}
		
		void OnDestroy()
		{
			if (null != Fight)
			{
				var player = Fight.Player;
			}

			// The helpers are null when the object is destroyed before Start has finished.
			ObjectPoolHelper?.Release();
			ObjectPoolHelper = null;

			// Only the statics listed here are set to null; others, such as Context, Model and
			// Fight, keep their references.
			Http = null;
			SysDataTable = null;
			GameObjectPool = null;
			Socket = null;
			Event = null;
			Fsm = null;
			Localization = null;
			DataTable = null;
			Procedure = null;
			Data = null;
			Resource = null;
			UI = null;
			AudioMgr?.Release();
			AudioMgr = null;
		}

		private void OnApplicationFocus(bool focusStatus)
		{
			// Sdk is null until Start creates it, so focus, pause and quit events that come
			// earlier are dropped. The flags are sent as "1" or "0".
			if(Sdk == null) return;
			Sdk.SendCustomEvent(SDKEventID.ApplicationFocus, "focusStatus", focusStatus ? "1" : "0");
		}
		
		private void OnApplicationQuit()
		{
			if (Sdk == null) return;
			Sdk.SendCustomEvent(SDKEventID.ApplicationQuit, null, null);
		}
		
		private void OnApplicationPause(bool pauseStatus)
		{
			if (Sdk == null) return;
			Sdk.SendCustomEvent(SDKEventID.ApplicationPause, "pauseStatus", pauseStatus ? "1" : "0");
		}
	}
}
