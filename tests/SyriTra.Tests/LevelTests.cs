/*
 * Plays level 1, and level 2 after it, through the Play harness. Tests drive clicks, joystick
 * pushes, waits and frame steps, then read the screen dump, the player's cell and the game
 * managers. AtTask and Won are shared starting points. AtTask skips the monologue and closes the
 * task banner so the player can move; Won walks on from there to the win form. FlowTreeTests also
 * starts from AtTask. Most checks are Contains or DoesNotContain on screen text, so they depend on
 * object names and on how the dump prints them.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>Playing level 1 (map change, monologue, task, move-to-cell, cut-scene) and level 2 (jobs 6-12, 18, 20, 21, 27).</summary>
    public class LevelTests
    {
        /// <summary>Level 1 up to the task banner, closed: the player can walk.</summary>
        internal static Play AtTask() => Play.Level(1).Do("click btn_jump", "wait 0.2", "click closeBtn");

        [Fact]
        public void StartingALevelSpawnsThePlayerAndRunsItsStepsInOrder()
        {
            var play = Play.Level(1);
            Assert.Equal(1, GameEntry.Fight.LevelData.Id);
            // The player spawns on cell (1,1), and the screen dump prints it at (0.44, 0.44).
            Assert.Equal(new Vector2Int(1, 1), Play.PlayerCell);
            var screen = play.Screen();
            Assert.Contains("player(Clone)  spine wo_idle at (0.44, 0.44, 0.00)", screen);
            Assert.Contains("UIWordMonologue(Clone)", screen);
            Assert.DoesNotContain("UIWordFlowTaskStart", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void MapChangeBuildsTheMapFromItsGridAndOpensTheJoystickAndHud()
        {
            var play = Play.Level(1);
            Assert.Equal(1, GameEntry.ChunkList.CurrentChunk.MapData.Id);
            var screen = play.Screen();
            Assert.Contains("wall(Clone)  sprite Word/wall at (0.44, 1.32, 0.00)", screen);
            Assert.Contains("wall(Clone)  sprite Word/wall at (2.20, 1.32, 0.00)", screen);
            Assert.Contains("MapText  \"小村\"", screen);
            Assert.Contains("canvas_group  alpha 0.00", screen);
            Assert.True(GameEntry.UI.IsExists(UIFormId.UIJoystick));
            Assert.True(Play.Playing("Sound/bgm_village"));
            play.NoScriptFailed();
        }

        [Fact]
        public void MonologueTypesItsLinesAndNextAndSkipEndTheStep()
        {
            // Five frames after btn_next the line is still being typed, so its full text is
            // absent; a second later it is complete.
            var play = Play.Level(1).Do("click btn_next", "frames 5");
            var typed = play.Screen();
            Assert.DoesNotContain("txt_content  \"欢迎来到文字村。先走到路口看看吧。\"", typed);
            play.Do("wait 1");
            var screen = play.Screen();
            Assert.Contains("txt_name_right  \"村长\"", screen);
            Assert.Contains("txt_content  \"欢迎来到文字村。先走到路口看看吧。\"", screen);
            // btn_jump ends the monologue step, and after 0.2 s the next step's task description
            // is on screen.
            play.Do("click btn_jump", "wait 0.2");
            screen = play.Screen();
            Assert.DoesNotContain("UIWordMonologue", screen);
            Assert.Contains("desc  \"走到小路的路口\"", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void TaskShowsItsMarkerCompletesOnTheCellAndDropsItsRewardIntoTheBag()
        {
            var play = AtTask();
            Assert.Contains("dest_point(Clone)  sprite Effect/dest_point at (1.32, 0.44, 0.00)", play.Screen());
            // A 0.4 s push right reaches the marker's cell and completes the task. The end banner
            // opens within 0.1 s, and the marker is gone half a second later.
            play.Do("joystick 1 0 0.4", "wait 0.1");
            var screen = play.Screen();
            Assert.Contains("UIWordFlowTaskEnd(Clone)", screen);
            play.Do("wait 0.5");
            screen = play.Screen();
            Assert.DoesNotContain("dest_point", screen);
            Assert.Contains("TaskDecTxt  \"无\"", screen);
            // Carriage returns are stripped so this two-line check, the key icon followed by a
            // count of 1, holds with either newline style.
            Assert.Contains("ItemImage  image UI/Icon/key\n            ItemNum  \"1\"", screen.Replace("\r", ""));
            play.Do("wait 2");
            Assert.DoesNotContain("UIWordFlowTaskEnd", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void EffectsFlashAndWobbleTheMarkerAndSlideTheCompleteBannerAway()
        {
            var play = AtTask();
            var marker = GameObject.Find("dest_point(Clone)");
            // Alpha is sampled at once and compared half a second later: the flash has lowered it
            // and the wobble has turned the marker off zero.
            var alpha = marker.GetComponent<SpriteRenderer>().color.a;
            play.Do("wait 0.5");
            Assert.True(marker.GetComponent<SpriteRenderer>().color.a < alpha);
            Assert.NotEqual(0f, marker.transform.eulerAngles.z);
            play.Do("joystick 1 0 0.4");
            var banner = GameObject.Find("UIRoot/UIWordFlowTaskEnd(Clone)/Complete").transform;
            // The banner's x is taken right after the completing push. A second later it has slid
            // more than 500 units left, and 1.1 s after that the end form no longer exists.
            var x = banner.localPosition.x;
            play.Do("wait 1");
            Assert.True(banner.localPosition.x < x - 500);
            play.Do("wait 1.1");
            Assert.False(GameEntry.UI.IsExists(UIFormId.UIWordFlowTaskEnd));
            play.NoScriptFailed();
        }

        [Fact]
        public void JoystickWalksOneCellAtATimeShowsItsArrowAndWallsBlock()
        {
            // While the task banner is still open the push does nothing and the player stays on
            // (1,1).
            var play = Play.Level(1).Do("click btn_jump", "wait 0.2", "joystick 0 1 0.4");
            Assert.Equal(new Vector2Int(1, 1), Play.PlayerCell);
            // After closing the banner, a 0.1 s push up shows the up arrow while stepping and the
            // player lands on (1,2). A further push up leaves the player on (1,2), blocked by a
            // wall, and the arrow is gone.
            play.Do("click closeBtn", "joystick 0 1 0.1");
            Assert.Contains("up  sprite Word/arrow_up", play.Screen());
            play.Do("wait 0.3");
            Assert.Equal(new Vector2Int(1, 2), Play.PlayerCell);
            play.Do("joystick 0 1 0.4", "wait 0.3");
            Assert.Equal(new Vector2Int(1, 2), Play.PlayerCell);
            Assert.DoesNotContain("arrow_up", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void MoveToCellStepEndsOnlyOnItsCellAndTheCutSceneThenPlaysToTheWin()
        {
            // A 0.2 s push moves one cell (the pause test goes from (1,1) to (2,1)). So 0.4 s
            // takes the player from (1,1) to (3,1), where the task completes, and one 0.2 s push
            // more gives (4,1). That is not the move step's cell, so no timeline plays yet.
            var play = AtTask().Do("joystick 1 0 0.4", "wait 1", "joystick 1 0 0.2", "wait 0.5");
            Assert.Equal(new Vector2Int(4, 1), Play.PlayerCell);
            Assert.DoesNotContain("timeline", play.Screen());
            // One more cell right ends the move step. The cut-scene hides the player, and the win
            // form appears only after it, with the player back and the win sound playing.
            play.Do("joystick 1 0 0.2", "wait 0.5");
            var screen = play.Screen();
            Assert.Contains("timeline", screen);
            Assert.DoesNotContain("player(Clone)", screen);
            Assert.DoesNotContain("UIWordResultWin", screen);
            play.Do("wait 2");
            screen = play.Screen();
            Assert.Contains("UIWordResultWin(Clone)", screen);
            Assert.Contains("player(Clone)", screen);
            Assert.True(Play.Playing("Sound/win"));
            play.NoScriptFailed();
        }

        /// <summary>Level 1 played to its win form.</summary>
        static Play Won() => AtTask().Do("joystick 1 0 0.4", "wait 1", "joystick 1 0 0.4", "wait 3");

        [Fact]
        public void WinsNextButtonStartsTheNextLevel()
        {
            // NextButton on level 1's win form loads level 2, whose task requires a key in the
            // bag.
            var play = Won().Do("click NextButton", "wait 3");
            Assert.Equal(2, GameEntry.Fight.LevelData.Id);
            Assert.Contains("desc  \"背包里要有一个钥字\"", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void RestartReturnsToTheMenuAndThePickerShowsTheNextLevelAsCurrent()
        {
            // After restarting, the level picker marks the next level as current: the row whose
            // LevelText names level two is followed by a flag image.
            var play = Won().Do("click RestartButton", "wait 1", "click btn_read");
            var screen = play.Screen().Replace("\r", "");
            Assert.DoesNotContain("player(Clone)", screen);
            Assert.Contains("        LevelText  \"第二关\"\n        flag  image", screen);
            // Level 2 is picked and its banner closed. Its key is on the map, and its win form
            // appears a second later without a NextButton.
            play.Do("click UI_WordSelectLevelItem(Clone) 2", "wait 3", "click closeBtn", "wait 1");
            Assert.Contains("key(Clone)  sprite Word/key at (2.64, 1.76, 0.00)", play.Screen());
            play.Do("wait 1");
            screen = play.Screen();
            Assert.Contains("UIWordResultWin(Clone)", screen);
            Assert.DoesNotContain("NextButton", screen);
            play.Do("click RestartButton", "wait 1", "click btn_read");
            Assert.Contains("NextButton", play.Screen());
            // Replaying level 1 and leaving through pause and BtnReturn still leaves NextButton in
            // the screen dump.
            play.Do("click UI_WordSelectLevelItem(Clone) 1", "wait 3", "click btn_jump", "wait 0.2", "click closeBtn", "click PauseBtn",
                "click BtnReturn", "wait 1", "click btn_read");
            Assert.Contains("NextButton", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void PauseShowsTheLevelAndTaskAndContinuesReplaysOrReturns()
        {
            // The pause form shows the level's title and the current task's text.
            var play = AtTask().Do("click PauseBtn");
            var screen = play.Screen();
            Assert.Contains("LvTitle  \"初入小村\"", screen);
            Assert.Contains("TaskTxt  \"走到小路的路口\"", screen);
            play.Do("click BtnContinue", "joystick 1 0 0.2", "wait 0.2");
            Assert.Equal(new Vector2Int(2, 1), Play.PlayerCell);
            // An unset pooled FlowProcess is added as a background process, so the replay has to
            // run with it pending.
            GameEntry.Fight.AddBackgroudProcess(GameEntry.ObjPool.Alloc<FlowProcess>());
            // BtnReplay restarts the level: the player is back on (1,1) and the monologue is open
            // again.
            play.Do("click PauseBtn", "click BtnReplay", "wait 3");
            Assert.Equal(new Vector2Int(1, 1), Play.PlayerCell);
            Assert.Contains("UIWordMonologue(Clone)", play.Screen());
            // BtnReturn goes to the main menu and removes the player and the bag form.
            play.Do("click btn_jump", "wait 0.2", "click closeBtn", "click PauseBtn", "click BtnReturn", "wait 1");
            screen = play.Screen();
            Assert.Contains("UIWordMain(Clone)", screen);
            Assert.DoesNotContain("player(Clone)", screen);
            Assert.DoesNotContain("UIBackPack", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void PlayersDeathOpensTheFailFormWhoseButtonsReturnToTheMenu()
        {
            var play = AtTask();
            // The hero death event is sent at once; one frame later the fail form is open and the
            // joystick form is gone.
            GameEntry.Event.SendImmediately((int)HeroEvent.Die);
            play.Do("frames 1");
            var screen = play.Screen();
            Assert.Contains("UIWordResultFail(Clone)", screen);
            Assert.DoesNotContain("UIJoystick", screen);
            // The fail form's NextButton returns to the main menu and removes the player.
            play.Do("click NextButton", "wait 1");
            screen = play.Screen();
            Assert.Contains("UIWordMain(Clone)", screen);
            Assert.DoesNotContain("player(Clone)", screen);
            play.NoScriptFailed();
        }
    }
}
