/*
 * Base for controllers with three lifecycle hooks. Init runs OnInit at most once per instance.
 * Enter and Exit forward to OnEnter and OnExit on every call, with no ordering checks between
 * them.
 */
namespace SyriTra
{
    public abstract class ControlBase
    {
        private bool _inited = false;

        public void Init()
        {
            if (_inited)
            {
                return;
            }

            _inited = true;
            OnInit();
        }

        public void Enter()
        {
            OnEnter();
        }

        public void Exit()
        {
            OnExit();
        }
        
        
        protected virtual void OnInit() 
        {
        }

        protected virtual void OnEnter()
        {
        }

        protected virtual void OnExit()
        {
        }
    }
}
