using Xunit;

namespace SyriTra.Tests
{
    /// <summary>A ShowDialog clip in a timeline shows the dialog popup, which types its line out, and hides it (job 25).</summary>
    public class TimelineDialogTests
    {
        const string Line = "DialogText  \"村口的字都在等你。\"";

        [Fact]
        public void ADialogClipShowsThePopupWhileItPlaysTypingTheLineOutThenHidesIt()
        {
            var play = new Play("game").Do("wait 3");
            GameEntry.Timeline.GetTimelineBehaviour(900);
            GameEntry.Timeline.Play(900);
            play.Do("frames 3");
            var screen = play.Screen();
            Assert.Contains("DialogPopup(Clone)", screen);
            Assert.Contains("DialogText  \"村\"", screen);
            play.Do("wait 1");
            Assert.Contains(Line, play.Screen());
            play.Do("wait 2");
            screen = play.Screen();
            Assert.DoesNotContain("DialogPopup", screen);
            Assert.False(GameEntry.Timeline.GetTimelineBehaviour(900).gameObject.activeSelf);
            play.NoScriptFailed();
        }

        [Fact]
        public void SkippingTheTimelineHidesItsPopupAtOnce()
        {
            var play = new Play("game").Do("wait 3");
            var timeline = GameEntry.Timeline.GetTimelineBehaviour(900);
            GameEntry.Timeline.Play(900);
            play.Do("wait 1");
            Assert.Contains(Line, play.Screen());
            timeline.Skip();
            play.Do("frames 1");
            Assert.DoesNotContain("DialogPopup", play.Screen());
            play.NoScriptFailed();
        }
    }
}
