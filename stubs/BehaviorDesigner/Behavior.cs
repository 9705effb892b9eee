// Stand-in for Behavior Designer's runtime (BehaviorDesigner.Runtime): a Behavior runs its tree, an ordered list of
// tasks, as one sequence. A view writes the list inline, either on the component ("tasks": [ { "type": "PlayTimeline",
// "Id": 3 }, ... ]) or as its asset ("ExternalBehavior": { "type": "BehaviorDesigner.Runtime.ExternalBehaviorTree",
// "tasks": [...] }). The list lives in an ExternalBehavior asset, so instantiated copies share it; every
// EnableBehavior runs fresh copies of the tasks. Nothing runs by itself: the owner calls EnableBehavior and Tick.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour
    {
        [SerializeField] ExternalBehavior m_ExternalBehavior;
        List<Task> m_Running;
        int m_Index;
        bool m_TaskStarted;

        public ExternalBehavior ExternalBehavior { get => m_ExternalBehavior; set => m_ExternalBehavior = value; }
        /// <summary>The tree's tasks in order; setting them gives this behaviour a tree of its own.</summary>
        public List<Task> tasks
        {
            get => m_ExternalBehavior?.tasks;
            set => m_ExternalBehavior = new ExternalBehavior { tasks = value };
        }
        /// <summary>Inactive before the first EnableBehavior, Running while it runs, then Success or Failure.</summary>
        public TaskStatus ExecutionStatus { get; private set; } = TaskStatus.Inactive;

        /// <summary>Starts the tree from its first task (OnAwake on every task); does nothing while it is running.</summary>
        public void EnableBehavior()
        {
            if (ExecutionStatus == TaskStatus.Running) return;
            m_Running = new List<Task>();
            if (m_ExternalBehavior?.tasks != null)
                foreach (var t in m_ExternalBehavior.tasks) if (t != null) m_Running.Add(t.CopyFor(this));
            m_Index = 0;
            m_TaskStarted = false;
            ExecutionStatus = TaskStatus.Running;
            foreach (var t in m_Running) t.OnAwake();
        }

        /// <summary>Runs the tree until a task reports Running (or the tree ends): a task that succeeds hands on to the next
        /// in the same tick, a Failure ends the tree.</summary>
        public void Tick()
        {
            if (ExecutionStatus != TaskStatus.Running) return;
            while (m_Index < m_Running.Count)
            {
                var task = m_Running[m_Index];
                if (!m_TaskStarted) { m_TaskStarted = true; task.OnStart(); }
                var status = task.OnUpdate();
                if (status == TaskStatus.Running) return;
                m_TaskStarted = false;
                if (status == TaskStatus.Failure) { ExecutionStatus = TaskStatus.Failure; return; }
                m_Index++;
            }
            ExecutionStatus = TaskStatus.Success;
        }
    }

    /// <summary>A tree kept as an asset; Behaviors that name it share its task list.</summary>
    public class ExternalBehavior : ScriptableObject
    {
        [SerializeField] List<Task> m_Tasks = new List<Task>();
        public List<Task> tasks { get => m_Tasks; set => m_Tasks = value; }
    }

    public abstract class SharedVariable { }

    public abstract class SharedVariable<T> : SharedVariable
    {
        [SerializeField] protected T mValue;
        public T Value { get => mValue; set => mValue = value; }
    }
}
