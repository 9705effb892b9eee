/*
 * Boots the full game scene through Play and checks the loading screen, the start screen, the main
 * menu buttons, the settings toggles, the level picker and what lasts across a restart. Results
 * are read from the screen dump, from GameEntry managers and from the saved prefs file. Each boot
 * gets a fresh data folder unless one is passed in; the restart test passes the first run's folder
 * so that the second boot reads what the first one saved.
 */
using System.IO;
using SyriTra;
using UnityEngine;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>Boot, the start screen, the main menu, settings, the level picker and saved progress (jobs 1-5, 22).</summary>
    public class MenuTests
    {
        /// <summary>
        /// Three seconds covers table loading and the switch to the start screen.
        /// </summary>
        static Play Boot(string dataDir = null) => new Play("game", dataDir).Do("wait 3");

        [Fact]
        public void BootLoadsEveryTableSeedsLevelOneAndOpensTheStartScreenThenTheMenu()
        {
            // At half a second the loading screen's progress text is still showing.
            var play = new Play("game").Do("wait 0.5");
            Assert.Contains("ProgressTxt", play.Screen());
            play.Do("wait 2.5");
            // Fifty tables are registered, and the loaded count matches that total.
            Assert.Equal(50, GameEntry.DataTable.TotalTableCount);
            Assert.Equal(GameEntry.DataTable.TotalTableCount, GameEntry.DataTable.CurrLoadTableCount);
            Assert.Equal("100%", GameEntry.Context.GetContext<GameContext>().Loading.ProgressTxt.text);
            Assert.Equal(ProcedureState.ChangeScene, GameEntry.Procedure.CurrProcedureState);
            var screen = play.Screen();
            Assert.DoesNotContain("ProgressTxt", screen);
            Assert.Contains("startBtn  [button]", screen);
            Assert.Contains("HpText  \"精气  5\"", screen);
            // quit writes the prefs file, and after a first boot it already holds level 1's module
            // key.
            play.Do("quit");
            var prefs = File.ReadAllText(Path.Combine(play.DataDir, "playerprefs.json"));
            Assert.Contains("Module-Level-1", prefs);
            play.NoScriptFailed();
        }

        [Fact]
        public void StartButtonClosesTheStartScreenAndOpensTheMenu()
        {
            var play = Boot().Do("click startBtn");
            var screen = play.Screen();
            Assert.DoesNotContain("UILoading", screen);
            Assert.Contains("UIWordMain(Clone)", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void MenuButtonsOpenTheNoticeTheSettingsAndThePicker()
        {
            // The achievement button has no screen of its own, so it only shows the in-development
            // notice.
            var play = Boot().Do("click AchievementButton");
            Assert.Contains("功能开发中", play.Screen());
            play.Do("click btn_help", "click SetButton");
            Assert.Contains("UIWordSetting(Clone)", play.Screen());
            // Pressing btn_read plays the click sound and replaces the main menu with the picker.
            play.Do("click btn_read");
            Assert.True(Play.Playing("Sound/UI/btn_click"));
            var screen = play.Screen();
            Assert.Contains("UIWordSelectLevel(Clone)", screen);
            Assert.DoesNotContain("UIWordMain", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void SettingsSwitchSoundAndMusicAndShowTheCurrentState()
        {
            var play = Boot().Do("click SetButton");
            var screen = play.Screen();
            // The buttons name the action, so with sound on, only the button that turns it off is
            // shown.
            Assert.Contains("CloseSoundButton", screen);
            Assert.DoesNotContain("OpenSoundButton", screen);
            play.Do("click CloseSoundButton", "click CloseMusicButton");
            Assert.Equal(0, GameEntry.AudioMgr.SoundEffectVolume);
            Assert.Equal(0, GameEntry.AudioMgr.BackgroundVolume);
            // When settings reopen, the buttons are rebuilt from the current volumes and show the
            // turn-on buttons.
            play.Do("click CloseUIButton", "click SetButton");
            screen = play.Screen();
            Assert.Contains("OpenSoundButton", screen);
            Assert.Contains("OpenMusicButton", screen);
            Assert.DoesNotContain("CloseMusicButton", screen);
            play.Do("click OpenSoundButton");
            // Turning sound back on sets the effect volume to 1.
            Assert.Equal(1, GameEntry.AudioMgr.SoundEffectVolume);
            play.NoScriptFailed();
        }

        [Fact]
        public void PickerShowsTheGroupWithItsCurrentAndLockedLevelsAndGoesBack()
        {
            var play = Boot().Do("click btn_read");
            var screen = play.Screen();
            Assert.Contains("TitleName  \"第一章\"", screen);
            Assert.Contains("DescText  \"推开文字，走出小村。\"", screen);
            // Matched on the exact indented lines, so the order and depth of the item's children
            // are checked as well as their text.
            Assert.Contains("      UI_WordSelectLevelItem(Clone)  [button]\n        LockImg  image\n        LevelName  \"初入小村\"\n        LevelText  \"第一关\"\n        flag  image", screen.Replace("\r", ""));
            Assert.Contains("        UnlockImg  image\n        LevelName  \"村口小路\"", screen.Replace("\r", ""));
            // Only the first group is reachable, so neither group-switch button is shown.
            Assert.DoesNotContain("NextButton", screen);
            Assert.DoesNotContain("LastButton", screen);
            // Clicking a level that has not been reached keeps the picker open and sets no level
            // data.
            play.Do("click UI_WordSelectLevelItem(Clone) 2");
            Assert.Contains("UIWordSelectLevel(Clone)", play.Screen());
            Assert.Null(GameEntry.Fight.LevelData);
            play.Do("click BackButton");
            screen = play.Screen();
            Assert.DoesNotContain("UIWordSelectLevel", screen);
            Assert.Contains("UIWordMain(Clone)", screen);

            // A group whose flow string holds a single id gives that id as the current level, and
            // its name at index 0.
            var single = new GFScripts.WordGame.SelectLevelData();
            single.Create(new WordLevelGroupEntity { LevelFlowId = "2" }, 0);
            Assert.Equal(2, single.GetCurrentLevelId());
            Assert.Equal("村口小路", single.GetLevelName(0));
            play.NoScriptFailed();
        }

        [Fact]
        public void PickerMovesToTheNextGroupOnceAGroupIsDoneAndBack()
        {
            var play = Boot();
            // Two calls record levels 1 and 2 as won, which finishes the first group and brings up
            // NextButton.
            GameEntry.SelectLevelManage.ChangeLevel();
            GameEntry.SelectLevelManage.ChangeLevel();
            play.Do("click btn_read", "click NextButton");
            var screen = play.Screen();
            Assert.Contains("TitleName  \"第二章\"", screen);
            Assert.Contains("LevelName  \"河边\"", screen);
            play.Do("click LastButton");
            screen = play.Screen();
            Assert.Contains("TitleName  \"第一章\"", screen);
            Assert.Contains("NextButton", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void ProgressAndSettingsSurviveARestart()
        {
            // Music is switched off and the game quits, then a second boot on the same folder
            // finds music still off.
            var first = Boot().Do("click SetButton", "click CloseMusicButton", "quit");
            var second = Boot(first.DataDir).Do("click SetButton");
            Assert.Equal(0, GameEntry.AudioMgr.BackgroundVolume);
            Assert.Contains("OpenMusicButton", second.Screen());
            second.NoScriptFailed();
        }
    }
}
