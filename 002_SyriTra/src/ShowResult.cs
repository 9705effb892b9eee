/*
 * Reports the fight as won, opens the win result form, and closes the backpack, fight and joystick
 * forms.
 */
using SyriTra;
using UnityEngine;

public class ShowResult : FlowActionBase
{ 
    public override void OnStart()
    {
        base.OnStart();
        GameEntry.Fight.Success();
        GameEntry.UI.OpenUIForm(UIFormId.UIResultWin);
        GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);
        GameEntry.UI.CloseUIForm(UIFormId.UIFight);
        GameEntry.UI.CloseUIForm(UIFormId.UIFight);
        GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
    }
}
