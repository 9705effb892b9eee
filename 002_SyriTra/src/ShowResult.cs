using SyriTra;
using UnityEngine;

public class ShowResult : FlowActionBase
{ 
    public override void OnStart()
    {
        base.OnStart();
        // Calls Fight.Success before opening the result form, then closes the four battle forms.
        GameEntry.Fight.Success();
        GameEntry.UI.OpenUIForm(UIViewID.ResultForm);
        GameEntry.UI.CloseUIForm(UIViewID.FightMain);
        GameEntry.UI.CloseUIForm(UIViewID.FightPassive);
        GameEntry.UI.CloseUIForm(UIViewID.FightSkillView);
        GameEntry.UI.CloseUIForm(UIViewID.FightOperate);
    }
}
