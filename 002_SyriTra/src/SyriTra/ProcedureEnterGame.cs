/*
 * Procedure whose only work is opening the main word UI form on entry; its update, leave and
 * destroy hooks are empty.
 */
using GF.Core.Event;
using GF.UI;
using UnityEngine;

namespace SyriTra
{
    public class ProcedureEnterGame : ProcedureBase
    {
        private const string TAG = "ProcedureEnterGame";

        public override void OnEnter()
        {
            //打开主界面
            GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);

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
