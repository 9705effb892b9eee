/*
 * Pause menu form. On open it shows the level name and the current task description, adding a
 * collected/required count when the task's row names an item. All four buttons play a click sound.
 * Replay closes the fight forms and restarts the level; continue resumes the game. Return closes
 * those forms, exits the level and opens the world main form; tip only plays the sound.
 */
using GF.Core.Event;
using GF.UI;
using SyriTra;
using UnityEngine.UI;

public class UIPause : UIFormBase
{
    Text LvTitle;
    Text TaskTxt;
    Button ReplayBtn, ContinueBtn, ReturnBtn, TipBtn;

    /// <summary>
    /// Widgets are fetched by name from the Manifest, and their click listeners are wired here
    /// rather than in OnOpenForm.
    /// </summary>
    protected override void OnInitFormData(object userData)
    {
        Framework.Manifest mf = GetComponent<Framework.Manifest>();
        LvTitle = mf.GetItem<Text>("LvTitle");
        TaskTxt = mf.GetItem<Text>("TaskTxt");
        ReplayBtn = mf.GetItem<Button>("BtnReplay");
        ContinueBtn = mf.GetItem<Button>("BtnContinue");
        ReturnBtn = mf.GetItem<Button>("BtnReturn");
        TipBtn = mf.GetItem<Button>("BtnTip");
        
        
        ReplayBtn.onClick.AddListener(() => { OnReplay(); });
        ContinueBtn.onClick.AddListener(() => { OnContinue(); });
        ReturnBtn.onClick.AddListener(() => { OnReturn(); });
        TipBtn.onClick.AddListener(() => { OnTip(); });
    }

    protected override void OnOpenForm(object userData)
    {
        LvTitle.text = GameEntry.Fight.LevelData.Name;
        var taskData = GameEntry.FlowTaskManage.CurrentTaskdata;
        var id = taskData.TaskID;
        var task = GameEntry.DataTable.WordTaskDB.GetEntity(id);
        // Param5 is the item id to count, and zero means a plain description. Otherwise the held
        // count comes from propDic, defaulting to 0 when the id is absent, and is shown against
        // Param6. For example, holding 3 of 5 shows as 3/5 in two colours.
        if (task.Param5 == 0)
        {
            TaskTxt.text = $"{taskData.TaskDesc}";
        }
        else
        {
            var collected = GameEntry.PropDataMgr.propDic.ContainsKey(task.Param5)
                ? GameEntry.PropDataMgr.propDic[task.Param5]
                : 0;
            var required = task.Param6;
            TaskTxt.text = $"{taskData.TaskDesc}\n{string.Format("<color=#C66C53>{0}</color>",collected)}/{string.Format("<color=#507146>{0}</color>",required)}";
        }
    }

    private void OnReplay()
    {
        GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
        GameEntry.UI.CloseUIForm(UIFormId.UIFight);
        GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);
        GameEntry.AudioMgr.BtnClickSound();
        GameEntry.Fight.ReplayLevel();
        Close();
    }

    private void OnContinue()
    {
        GameEntry.AudioMgr.BtnClickSound();
        GameEntry.Fight.ContinueGame();
        Close();
    }

    private void OnReturn()
    {
        GameEntry.AudioMgr.BtnClickSound();
        Close();
        GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
        GameEntry.UI.CloseUIForm(UIFormId.UIFight);
        GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);
        GameEntry.Fight.ExitLevel();
        GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);
    }

    void OnTip()
    {
        GameEntry.AudioMgr.BtnClickSound();
    }
}
