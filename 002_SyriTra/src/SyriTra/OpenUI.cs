/*
 * A flow action that opens the UI form whose id is stored in UIID when it starts.
 */
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// Open ui.
    /// </summary>
    public class OpenUI:FlowActionBase
    {
        public int UIID; 
        public override void OnStart()
        {
            base.OnStart();
            GameEntry.UI.OpenUIForm(UIID, null);
        }
    }
}
