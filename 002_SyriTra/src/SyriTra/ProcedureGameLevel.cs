/*
 * Procedure placeholder whose enter, update, leave and destroy hooks all do nothing, so entering
 * it changes no game state.
 */
using UnityEngine;

namespace SyriTra
{
    public class ProcedureGameLevel : ProcedureBase
    {
        private const string TAG = "ProcedureEnterGame";

        public override void OnEnter()
        {
        }

        public override void OnUpdate()
        {
            
        }

        public override void OnLeave()
        {

        }

        public override void OnDestroy()
        {

        }
    }
}
