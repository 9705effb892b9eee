/*
 * Process that drives a FightFlowComponent. It idles until SetData supplies the component, starts
 * the flow on the first execute that has one, then ticks it on every execute. It never returns
 * anything but Running, so it ends only when its owner leaves it. OnEnter resets the start flag,
 * so a reused instance starts the flow again.
 */
using GF;
using GF.Common;
using GF.Core;
using GF.Core.Event;
using GF.Core.Kernel;
using GF.Core.Utility;
using GF.UI;
using UnityEngine;

namespace SyriTra
{
    public class FlowProcess : ProcessBase
    {
        private FightFlowComponent _flowComponent;
        
        private bool started;
        public override void OnEnter()
        {
            base.OnEnter();
            started = false;
            GameEntry.Timeline.CheckId();
        }

        public override ProcessResult OnExecute(float deltaTime)
        {
            if (_flowComponent == null)
            {
                return ProcessResult.Running;
            }
            if (!started)
            {
                _flowComponent.StartFlow();
                started = true;
            }
            _flowComponent.Tick();
            return ProcessResult.Running;
        }

        /// <summary>
        /// Gives the process the flow component it runs. Returns this so calls can be chained.
        /// </summary>
        public FlowProcess SetData(FightFlowComponent flowComponent)
        {
            _flowComponent = flowComponent;
            return this;
        }

        public override void OnLeave()
        {
            base.OnLeave();
            if (_flowComponent == null)
            {
                return;
            }
            // The reference is cleared only after base.OnLeave has released this process to the
            // pool.
            _flowComponent = null;
        }
    }
}
