// Stand-in for Behavior Designer's runtime (BehaviorDesigner.Runtime.Tasks): the task base classes the game's tree
// tasks derive from, their status and the attributes they carry.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    /// <summary>One node of a tree; a Behavior copies it per run and calls OnAwake once, OnStart, then OnUpdate each tick.</summary>
    public abstract class Task
    {
        public Behavior Owner { get; internal set; }
        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        internal Task CopyFor(Behavior owner) { var t = (Task)MemberwiseClone(); t.Owner = owner; return t; }
    }

    public abstract class Action : Task { }
    public abstract class Conditional : Task { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TaskCategoryAttribute : Attribute
    {
        public TaskCategoryAttribute(string category) { Category = category; }
        public string Category { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TaskDescriptionAttribute : Attribute
    {
        public TaskDescriptionAttribute(string description) { Description = description; }
        public string Description { get; }
    }
}
