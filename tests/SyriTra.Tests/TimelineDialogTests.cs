using Xunit;

namespace SyriTra.Tests
{
    /// <summary>A ShowDialog clip in the cut-scene that level 1 plays shows the dialog popup, which types its line out,
    /// and hides it (job 25).</summary>
    public class TimelineDialogTests
    {
        const string Line = "DialogText  \"村口的字都在等你。\"";

        /// <summary>Level 1 played onto the cell that ends its move-to-cell step: cut-scene 1 has just started.</summary>
        static Play AtCutScene() => LevelTests.AtTask().Do("joystick 1 0 0.4", "wait 1", "joystick 1 0 0.4");

        [Fact]
        public void ADialogClipShowsThePopupWhileItPlaysTypingTheLineOutThenHidesIt()
        {
            var play = AtCutScene().Do("frames 3");
            var screen = play.Screen();
            Assert.Contains("DialogPopup(Clone)", screen);
            Assert.DoesNotContain(Line, screen);
            play.Do("wait 1");
            Assert.Contains(Line, play.Screen());
            play.Do("wait 1.5");
            screen = play.Screen();
            Assert.DoesNotContain("DialogPopup", screen);
            Assert.Contains("UIWordResultWin(Clone)", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void SkippingTheTimelineHidesItsPopupAtOnce()
        {
            var play = AtCutScene().Do("wait 1");
            Assert.Contains(Line, play.Screen());
            GameEntry.Timeline.GetTimelineBehaviour(1).Skip();
            play.Do("frames 1");
            Assert.DoesNotContain("DialogPopup", play.Screen());
            play.NoScriptFailed();
        }
    }
}
