using BehaviorDesigner.Runtime;
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// Sits beside a behaviour tree and runs it as a level flow: StartFlow starts the tree and each Tick runs it
    /// for one frame.
    /// </summary>
    public class FightFlowComponent : MonoBehaviour
    {
        private Behavior _tree;

        public void StartFlow()
        {
            _tree = GetComponent<Behavior>();
            _tree.EnableBehavior();
        }

        public void Tick()
        {
            if (_tree != null)
            {
                _tree.Tick();
            }
        }
    }
}
