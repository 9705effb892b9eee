/*
 * Procedure placeholder whose enter, update, leave and destroy hooks are all empty, so entering it
 * changes no game state.
 */
using UnityEngine;

namespace SyriTra
{
    public class ProcedureWorldMap : ProcedureBase
    {
        private const string TAG = "ProcedureWorldMap";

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
