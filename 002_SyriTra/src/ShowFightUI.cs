/*
 * When Show is set, shows the game context UI and opens the backpack, fight and joystick forms.
 * Otherwise it only hides the context UI, without closing those forms here.
 */
using SyriTra;
using UnityEngine;


public class ShowFightUI : FlowActionBase
{
    public bool Show;
    public override void OnStart()
    {
        base.OnStart();
        if (Show)
        {
            GameEntry.Context.GetContext<GameContext>().ShowUI();
            GameEntry.UI.OpenUIForm(UIFormId.UIBackPack);
            GameEntry.UI.OpenUIForm(UIFormId.UIFight);
            GameEntry.UI.OpenUIForm(UIFormId.UIJoystick);
            // Returning here keeps HideUI from running right after the forms open.
            return;
        }

        GameEntry.Context.GetContext<GameContext>().HideUI();
    }
}
