/*
 * Drives flow behaviour trees and the flow manager through the Play harness, then checks the
 * screen dump, tracking events, the shared bool state and the game context after timed waits. Each
 * test first sets up the game: a started level, or the game scene after clicking start. It then
 * hands a flow prefab to the fight as a background process, ticks hand-built trees itself, or
 * resets a level's flow rows. Every test ends with NoScriptFailed.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>A flow component runs its behaviour tree's actions; FlowManage runs a level's flow rows (job 26).</summary>
    public class FlowTreeTests
    {
        /// <summary>
        /// Loads a prefab by resource path, clones it into the scene and returns the
        /// FightFlowComponent on the clone's root; a prefab without one gives null.
        /// </summary>
        static FightFlowComponent Flow(string view) =>
            Object.Instantiate(Resources.Load<GameObject>(view)).GetComponent<FightFlowComponent>();

        [Fact]
        public void AFlowProcessRunsItsTreeHidingTheUiForTheCutSceneThenShowingTheResult()
        {
            var play = Play.Level(1);
            // Once the pooled process is added to the fight, the fight's own update ticks the
            // tree, so the test only waits and observes.
            var process = GameEntry.ObjPool.Alloc<FlowProcess>().SetData(Flow("Prefab/Flow/flow_900"));
            GameEntry.Fight.AddBackgroudProcess(process);
            play.Do("wait 0.5");
            // Last picks the newest LevelFlow event, so tracking events sent earlier in the level
            // cannot match.
            var flowEvent = Tracking.Instance.Events.Last(e => e.eventName == "LevelFlow");
            Assert.Equal("flow_900_start", flowEvent.extra["tag"]);
            Assert.True(GameEntry.Context.GetContext<GameContext>().UIHide);
            Assert.Contains("DialogText  \"村口的字", play.Screen());

            // Three more seconds take the tree past its cut-scene part. The UI is shown again, the
            // dialog is closed, the played flag is set and the win form is open.
            play.Do("wait 3");
            var screen = play.Screen();
            Assert.False(GameEntry.Context.GetContext<GameContext>().UIHide);
            Assert.DoesNotContain("DialogPopup", screen);
            Assert.True(FlowSetBoolState.GetBoolValue("flow_900_played"));
            Assert.Contains("UIWordResultWin(Clone)", screen);
            Assert.DoesNotContain("UIBackPack", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void ABoolStateHoldsTheTreeUntilAnotherTreeSetsItThenOpenUiOpensItsForm()
        {
            var play = new Play("game").Do("wait 3", "click startBtn");
            // Both trees use the bool named flow_test_gate: this one waits until it is true and
            // the second tree sets it.
            var waiting = new GameObject("waiting", typeof(BehaviorTree), typeof(FightFlowComponent));
            waiting.GetComponent<BehaviorTree>().tasks = new List<Task>
            {
                new FlowGetBoolState { Name = "flow_test_gate", Value = true },
                new SetPlayerPosition(),
                new OpenUI { UIID = UIFormId.UIWordSetting },
            };
            var setting = new GameObject("setting", typeof(BehaviorTree), typeof(FightFlowComponent));
            setting.GetComponent<BehaviorTree>().tasks = new List<Task> { new FlowSetBoolState { Name = "flow_test_gate", Value = true } };

            var flow = waiting.GetComponent<FightFlowComponent>();
            flow.StartFlow();
            // With the gate unset, two ticks leave the tree running on its first task, so
            // SetPlayerPosition and OpenUI have not run and no setting form is on screen.
            flow.Tick();
            flow.Tick();
            Assert.Equal(TaskStatus.Running, waiting.GetComponent<BehaviorTree>().ExecutionStatus);
            Assert.DoesNotContain("UIWordSetting", play.Screen());

            // One tick of the setter tree sets the gate. The next single tick of the waiting tree
            // then passes the check and runs the remaining tasks through OpenUI, ending in
            // Success.
            setting.GetComponent<FightFlowComponent>().StartFlow();
            setting.GetComponent<FightFlowComponent>().Tick();
            flow.Tick();
            Assert.Equal(TaskStatus.Success, waiting.GetComponent<BehaviorTree>().ExecutionStatus);
            Assert.Contains("UIWordSetting(Clone)", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void FlowManagePlaysALevelsTimelineRowThenStartsItsTaskRowWhenTheTimelineEnds()
        {
            var play = LevelTests.AtTask();
            // Timeline behaviour 900 is fetched before flow 900 is reset; the flow's timeline row
            // then plays on the following frames.
            GameEntry.Timeline.GetTimelineBehaviour(900);
            GameEntry.FlowManage.ResetFlow(900);
            // One second in, the timeline row is showing its dialog and the task row has not
            // opened its start form.
            play.Do("wait 1");
            var screen = play.Screen();
            Assert.Contains("DialogText  \"村口的字都在等你。\"", screen);
            Assert.DoesNotContain("UIWordFlowTaskStart", screen);
            // After 2.5 seconds more the timeline has ended, its dialog is gone, and the task row
            // has started: its description shows and task 901 is current.
            play.Do("wait 2.5");
            screen = play.Screen();
            Assert.DoesNotContain("DialogPopup", screen);
            Assert.Contains("desc  \"找到村口的钥字\"", screen);
            Assert.Equal(901, GameEntry.FlowTaskManage.CurrentTaskdata.TaskID);
            play.NoScriptFailed();
        }
    }
}
