// Stand-in for the in-house framework (GF): the kernel that creates the managers and runs the registered behaviours,
// the queued events, the timers and the main-thread callbacks from the frame loop (through KernelDriver).
using System;
using System.Collections;
using System.Collections.Generic;
using GF.Core;
using GF.Core.Event;
using GF.DataTable;
using GF.Fsm;
using GF.Http;
using GF.Localization;
using GF.Net.Tcp;
using GF.Resource;
using GF.Threads.Tasks;
using GF.Timer;
using GF.UI;
using UnityEngine;

public class KernelInitializeData
{
    public int RetryInterval;
    public List<Type> EventTypes;
    public bool LuaEnableHighPerformanceLog;

    public KernelInitializeData RestoreToDefault()
    {
        RetryInterval = 3;
        EventTypes = new List<Type>();
        LuaEnableHighPerformanceLog = false;
        return this;
    }
}

public static class Kernel
{
    static readonly List<GF.Core.Behaviour.BaseBehaviour> s_Behaviours = new List<GF.Core.Behaviour.BaseBehaviour>();

    public static EventCenter EventCenter { get; private set; }
    public static SysDataTableManager SysDataTableManager { get; private set; }
    public static LocalizationManager LocalizationManager { get; private set; }
    public static HttpManager HttpManager { get; private set; }
    public static GameObjectPoolManager GameObjectPoolManager { get; private set; }
    public static SocketManager SocketManager { get; private set; }
    public static FsmManager FsmManager { get; private set; }
    public static ResourceManager ResourceManager { get; private set; }
    public static ResourceLoaderManager ResourceLoaderManager { get; private set; }
    public static UIManager UGUIManager { get; private set; }
    public static TimerManager TimeManager { get; private set; }
    public static ObjectPoolManager ObjectPool { get; private set; }
    public static PoolsManager PoolsManager { get; private set; }
    internal static MainThreadQueue MainThread { get; private set; }

    static Kernel() { Engine.Resetting += Reset; }

    /// <summary>Creates the managers and adds the driver to the host; done when the returned routine is yielded.</summary>
    public static IEnumerator Initialize(MonoBehaviour host, KernelInitializeData data)
    {
        GF.Lua.LuaSettings.EnableHighPerformanceLog = data != null && data.LuaEnableHighPerformanceLog;
        MainThread = new MainThreadQueue();
        EventCenter = new EventCenter();
        SysDataTableManager = new SysDataTableManager();
        LocalizationManager = new LocalizationManager();
        HttpManager = new HttpManager(MainThread);
        GameObjectPoolManager = new GameObjectPoolManager();
        SocketManager = new SocketManager();
        FsmManager = new FsmManager();
        ResourceManager = new ResourceManager(EventCenter);
        ResourceLoaderManager = new ResourceLoaderManager();
        UGUIManager = new UIManager();
        TimeManager = new TimerManager();
        ObjectPool = new ObjectPoolManager();
        PoolsManager = new PoolsManager();
        if (host.gameObject.GetComponent<GF.Core.Kernel.KernelDriver>() == null) host.gameObject.AddComponent<GF.Core.Kernel.KernelDriver>();
        return Array.Empty<object>().GetEnumerator();
    }

    /// <summary>Registers a behaviour in ascending priority order (registration order among equals).</summary>
    internal static void Register(GF.Core.Behaviour.BaseBehaviour b)
    {
        int i = s_Behaviours.Count;
        while (i > 0 && s_Behaviours[i - 1].Priority > b.Priority) i--;
        s_Behaviours.Insert(i, b);
    }

    /// <summary>One kernel frame: main-thread callbacks, the events queued before it, new behaviours' OnInitialize,
    /// the timers, then every behaviour's OnUpdate.</summary>
    internal static void Update(float deltaTime)
    {
        MainThread?.Run();
        EventCenter?.DispatchQueued();
        foreach (var b in s_Behaviours.ToArray())
            if (!b.m_Initialized) { b.m_Initialized = true; GF.Core.Utility.SafeCall.Run(b.OnInitialize); }
        if (TimeManager != null) GF.Core.Utility.SafeCall.Run(() => TimeManager.OnUpdate(deltaTime));
        foreach (var b in s_Behaviours.ToArray())
            if (b.m_Initialized && s_Behaviours.Contains(b)) GF.Core.Utility.SafeCall.Run(() => b.OnUpdate(deltaTime));
    }

    internal static void LateUpdate(float deltaTime)
    {
        foreach (var b in s_Behaviours.ToArray())
            if (b.m_Initialized && s_Behaviours.Contains(b)) GF.Core.Utility.SafeCall.Run(() => b.OnLateUpdate(deltaTime));
    }

    /// <summary>The driver is gone: every behaviour gets OnRelease and the state machines are destroyed.</summary>
    internal static void Release()
    {
        var list = s_Behaviours.ToArray();
        s_Behaviours.Clear();
        foreach (var b in list) GF.Core.Utility.SafeCall.Run(b.OnRelease);
        FsmManager.DestroyAll();
    }

    static void Reset()
    {
        s_Behaviours.Clear();
        FsmManager.DestroyAll();
        EventCenter = null; SysDataTableManager = null; LocalizationManager = null; HttpManager = null;
        GameObjectPoolManager = null; SocketManager = null; FsmManager = null; ResourceManager = null; ResourceLoaderManager = null;
        UGUIManager = null; TimeManager = null; ObjectPool = null; PoolsManager = null; MainThread = null;
    }
}

namespace GF.Core.Kernel
{
    /// <summary>Added to the host's GameObject by Kernel.Initialize; runs the kernel from the frame loop.</summary>
    public sealed class KernelDriver : MonoBehaviour
    {
        void Update() => global::Kernel.Update(Time.deltaTime);
        void LateUpdate() => global::Kernel.LateUpdate(Time.deltaTime);
        void OnDestroy() => global::Kernel.Release();
    }
}

namespace GF
{
    /// <summary>Ids of the events the framework itself sends (the game's own ids stay below 10000).</summary>
    public static class GFEventId
    {
        /// <summary>ResourceManager.InitStreamingAssetsBundleInfo has listed the bundles.</summary>
        public const int BundleInfoReady = 10000;
    }
}

namespace GF.Lua
{
    /// <summary>The Lua settings the kernel was started with.</summary>
    public static class LuaSettings
    {
        public static bool EnableHighPerformanceLog { get; set; }
    }
}
