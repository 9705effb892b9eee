/*
 * Integer ids for UI forms, passed to the UI manager's OpenUIForm and CloseUIForm to choose a
 * form.
 */
namespace SyriTra
{
    public class UIFormId
    {
        /// <summary>
        /// The values are not declared in numeric order. A new id must not repeat an existing
        /// value, since two names with one value would open and close the same form.
        /// </summary>
        public const int UILoading = 1;
        public const int UIFight = 108;
       public const int UITaskForm = 106; 
       public const int UIDialog = 2;
       public const int UILevel = 109;
       public const int UILevelSelect = 110;
       public const int UISettlementVictory = 111;
       public const int UIBossWarning = 112;
       public const int UIMonsterIndicator = 113;
       public const int UIBossHp = 114;
       public const int UISettlementFail = 115;
       public const int UIHeadShotComboEffect = 116;
       public const int UIDebug = 117;
       public const int UI1Wave = 118;
       public const int UIJoystick = 119;
       public const int UIMapLoading = 120;
       public const int UIWordDialogue = 121;
       public const int UIWordMonologue = 122;
       public const int UIWordFlowTaskStart = 123;
       public const int UIWordFlowTaskEnd = 124;
       public const int UIBackPack = 125;
       public const int UIResultWin = 126;
       public const int UIResultFail = 127;
       public const int UIWordMain = 128;
       public const int UIPause = 129;
       public const int UIWordSelectLevel = 130;
       public const int UIJoyTip = 131;
       public const int UINpcBubbler = 132;
       public const int UIWordSetting = 133;
       public const int UIAdTip = 134;
       public const int UIDevelopping = 135;

    }
}
