// Stand-in for the in-house framework (GF): kernel behaviours (registered on construction, run by the kernel by
// priority), the update interfaces and the guarded call the kernel runs every callback through.
using System;
using UnityEngine;

namespace GF.Core.Behaviour
{
    public enum BehaviourGroup { Default }

    /// <summary>A plain object the kernel runs: OnInitialize once on the first kernel update after construction,
    /// then OnUpdate/OnLateUpdate every frame in ascending priority, OnRelease when the kernel goes away.</summary>
    public class BaseBehaviour
    {
        internal bool m_Initialized;
        public string Name { get; }
        public int Priority { get; }
        public string Group { get; }

        public BaseBehaviour() : this(null) { }
        public BaseBehaviour(string name) : this(name, 0, BehaviourGroup.Default.ToString()) { }
        public BaseBehaviour(string name, int priority, string group)
        {
            Name = name ?? GetType().Name;
            Priority = priority;
            Group = group;
            global::Kernel.Register(this);
        }

        public virtual void OnInitialize() { }
        public virtual void OnUpdate(float deltaTime) { }
        public virtual void OnLateUpdate(float deltaTime) { }
        public virtual void OnRelease() { }
    }
}

namespace GF.Core
{
    public interface IUpdate { void OnUpdate(float deltaTime); }
    public interface ILateUpdate { void OnLateUpdate(float deltaTime); }
}

namespace GF.Core.Utility
{
    /// <summary>Runs one callback; an exception is logged (as the engine logs a script's) and the caller goes on.</summary>
    public static class SafeCall
    {
        public static void Run(Action action)
        {
            try { action?.Invoke(); }
            catch (Exception e) { Engine.LogException(e); }
        }
    }
}
