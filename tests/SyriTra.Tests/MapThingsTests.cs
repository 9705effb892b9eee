/*
 * Drives level 4 through the Play host with scripted joystick, click, drag and wait commands, then
 * reads the scene's text dump and the GameEntry managers to check the map, the bag and the
 * dialogue. Three chained helpers each add steps to the previous one, so every test starts from a
 * fixed point in the task flow. Bag parses the dump for filled stone slots, and GiveStones adds
 * items through the event system without a pickup on the map. The tests share static game state,
 * which is why parallel test runs are disabled for the assembly.
 */
using System.Collections.Generic;
using SyriTra;
using UnityEngine;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>
    /// Level 4 (the ferry, maps 4 and 5): the NPC, the portals, the items and the bag, props, the ad prompt (jobs 14-17,
    /// 19), then the rules they rest on: the dialogue the task picks, bag stacks and capacity, where a prop is used.
    /// </summary>
    public class MapThingsTests
    {
        /// <summary>Level 4 with its first task's banner closed: the player stands at (1,1) on map 4, the old man
        /// (NPC 40) to the right, the boat (portal 40) two cells up.</summary>
        static Play AtTalkTask() => Play.Level4().Do("click closeBtn");

        /// <summary>Talks to the old man to the end of his dialogue (task 401 done) and closes the next task's banner.</summary>
        static Play Talked() => AtTalkTask().Do("joystick 1 0 0.2", "click btn_next", "click btn_next", "wait 1", "click closeBtn");

        /// <summary>Takes the boat to map 5 (task 402 done) and closes the next task's banner: the player stands at (1,1),
        /// the boat back to the left, two stones to the right, the river in column 5.</summary>
        static Play OnFarShore() => Talked().Do("joystick 0 1 0.2", "wait 0.3", "joystick 0 1 0.2", "wait 3", "click closeBtn");

        /// <summary>The counts the bag's stone slots show, from the left.</summary>
        static List<string> Bag(Play play)
        {
            // Strips carriage returns so that splitting on '\n' also works for CRLF dumps. Each
            // line is one node of an indented tree.
            var lines = play.Screen().Replace("\r", "").Split('\n');
            var counts = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                // Only a slot node starts a scan. The trimmed name must match exactly, and the
                // slot's children are then found by their deeper indentation.
                if (lines[i].Trim() != "GridImage(Clone)") continue;
                string num = null;
                bool filled = false;
                // Children are the following lines that start with the slot's indentation plus one
                // space, because the name is replaced by a single space. Example: "
                // GridImage(Clone)" gives the prefix of five spaces, so the loop stops at the next
                // line that sits at the slot's level or above it.
                for (int j = i + 1; j < lines.Length && lines[j].StartsWith(lines[i].Replace("GridImage(Clone)", " ")); j++)
                {
                    // A slot counts only when its item image shows the stone icon. Empty slots are
                    // skipped, so the list holds filled slots from left to right, not slot
                    // positions.
                    if (lines[j].Trim() == "ItemImage  image UI/Icon/stone") filled = true;
                    // Keeps the text after the label with its quotes stripped. If the slot has no
                    // ItemNum line, its entry stays null.
                    if (lines[j].Trim().StartsWith("ItemNum  ")) num = lines[j].Trim().Substring("ItemNum  ".Length).Trim('"');
                }
                if (filled) counts.Add(num);
            }
            return counts;
        }

        /// <summary>Puts stones into the bag one by one, as a task reward does (the word-item event with no map word).</summary>
        static void GiveStones(int n)
        {
            for (int i = 0; i < n; i++)
            {
                var e = GameEntry.Event.GetUserData<AddWordItemEvent>();
                // Item 40 is the stone, the same id the capacity test reads back. Each call sends
                // one stone with a count of 1, so the bag applies its stacking and capacity rules
                // one item at a time.
                e.ItemId = 40;
                e.ItemCount = 1;
                // The event is handled at once, so the bag has already changed when this helper
                // returns.
                GameEntry.Event.SendImmediately(EventID.AddWordItem, e);
            }
        }

        [Fact]
        public void BumpingTheNpcOpensItsBubbleAndDialogueWhoseEndCompletesTheTalkTask()
        {
            // A short push to the right bumps the NPC in cell (2,1) instead of moving the player,
            // who stays at (1,1).
            var play = AtTalkTask().Do("joystick 1 0 0.2", "wait 1");
            Assert.Equal(new Vector2Int(1, 1), Play.PlayerCell);
            var screen = play.Screen();
            Assert.Contains("UINpcBubbler(Clone)", screen);
            Assert.Contains("three  image UI/Emoji/talk", screen);
            Assert.Contains("txt_content  \"老人家，我想过河。\"", screen);
            // Each btn_next moves on one line. The wait lets the next line show before the screen
            // is read.
            play.Do("click btn_next", "wait 1");
            Assert.Contains("txt_content  \"坐上面那条舟，去对岸吧。\"", play.Screen());
            // Going past the last line closes both the bubble and the dialogue and opens the
            // task-end form, which completes task 401.
            play.Do("click btn_next");
            screen = play.Screen();
            Assert.DoesNotContain("UINpcBubbler", screen);
            Assert.DoesNotContain("UIWordDialogue", screen);
            Assert.Contains("UIWordFlowTaskEnd(Clone)", screen);
            play.Do("wait 1");
            // Once the end form has passed, the next task's banner shows the boat goal.
            Assert.Contains("desc  \"坐舟到对岸去\"", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void BumpingTheBoatLoadsTheFarShoreAtItsLandingAndTheBoatBackReusesTheFerry()
        {
            // The first push moves the player to (1,2), just below the boat. The wait lets the
            // step finish before the current chunk is captured.
            var play = Talked().Do("joystick 0 1 0.2", "wait 0.3");
            // Kept so the return trip can be checked to reuse this same chunk object rather than
            // load a new one.
            var ferry = GameEntry.ChunkList.CurrentChunk;
            // The second push bumps the boat. Three seconds covers the load of map 5.
            play.Do("joystick 0 1 0.2", "wait 3");
            Assert.Equal(5, GameEntry.ChunkList.CurrentChunk.MapData.Id);
            Assert.Equal(new Vector2Int(1, 1), Play.PlayerCell);
            var screen = play.Screen();
            Assert.Contains("MapText  \"对岸\"", screen);
            // World units are 0.44 per cell, so (0.88, 0.44) is cell (2,1). On map 5 that cell
            // holds a stone, and on map 4 it holds weng; the checks on the way back show that map
            // 5's objects went away and map 4's came back.
            Assert.Contains("stone(Clone)  sprite Word/stone at (0.88, 0.44, 0.00)", screen);
            Assert.DoesNotContain("weng(Clone)", screen);
            Assert.Contains("desc  \"背包里要有两块石头\"", screen);
            // From (1,1) on map 5, a push to the left bumps the boat back.
            play.Do("click closeBtn", "joystick -1 0 0.2", "wait 3");
            Assert.Same(ferry, GameEntry.ChunkList.CurrentChunk);
            // The player lands at (1,2), the cell below the boat, not at map 4's starting cell.
            Assert.Equal(new Vector2Int(1, 2), Play.PlayerCell);
            screen = play.Screen();
            Assert.Contains("weng(Clone)  sprite Word/weng at (0.88, 0.44, 0.00)", screen);
            Assert.DoesNotContain("stone(Clone)", screen);
            play.NoScriptFailed();
        }

        [Fact]
        public void SteppingOnAStoneFliesItToTheBagWhichStacksItWithTheNext()
        {
            // One step right onto cell (2,1) picks up the first stone.
            var play = OnFarShore().Do("joystick 1 0 0.2");
            var screen = play.Screen().Replace("\r", "");
            Assert.DoesNotContain("stone(Clone)  sprite Word/stone at (0.88, 0.44, 0.00)", screen);
            // The map copy has left (0.88, 0.44), but a root-level stone object, one not indented
            // in the dump, still exists while it flies to the bag.
            Assert.Contains("\nstone(Clone)  sprite Word/stone", screen);
            // The bag already counts the stone while it is still flying.
            Assert.Equal(new[] { "1" }, Bag(play));
            play.Do("wait 1.5");
            Assert.DoesNotContain("\nstone(Clone)", play.Screen().Replace("\r", ""));
            // The second stone, at (3,1), joins the same slot, which then shows "2" rather than
            // two slots of "1". Holding two stones ends the task.
            play.Do("joystick 1 0 0.2", "wait 0.3");
            Assert.Equal(new Vector2Int(3, 1), Play.PlayerCell);
            Assert.Equal(new[] { "2" }, Bag(play));
            Assert.Contains("UIWordFlowTaskEnd(Clone)", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void DraggingAStackOntoAnEmptyCellDiscardsItAndAStoneOntoTheRiverFillsIt()
        {
            // Picks up both stones, then waits for the flights and the task end to finish.
            var play = OnFarShore().Do("joystick 1 0 0.2", "wait 0.3", "joystick 1 0 0.2", "wait 2.5");
            Assert.Equal(new[] { "2" }, Bag(play));
            // The last two drag arguments are the target cell. Dropping the whole stack of two on
            // the empty cell (3,3) discards all of it: the bag empties and no stone is placed on
            // the map.
            play.Do("drag GridImage(Clone) 1 3 3");
            Assert.Empty(Bag(play));
            Assert.DoesNotContain("stone(Clone)", play.Screen());
            GiveStones(1);
            play.Do("drag GridImage(Clone) 1 5 1");
            var screen = play.Screen();
            // 2.20 = 5 × 0.44, so the stone now stands at river cell (5,1) in place of its water.
            // The water at (5,2) remains, so only the cell dropped on is filled.
            Assert.Contains("stone(Clone)  sprite Word/stone at (2.20, 0.44, 0.00)", screen);
            Assert.DoesNotContain("water(Clone)  sprite Word/water at (2.20, 0.44, 0.00)", screen);
            Assert.Contains("water(Clone)  sprite Word/water at (2.20, 0.88, 0.00)", screen);
            Assert.Empty(Bag(play));
            // After a second, no water and no stone objects are left in the dump, so walking three
            // cells right from (3,1) crosses column 5 and reaches (6,1), which wins the level.
            play.Do("wait 1");
            screen = play.Screen();
            Assert.DoesNotContain("water(Clone)", screen);
            Assert.DoesNotContain("stone(Clone)", screen);
            play.Do("joystick 1 0 0.2", "wait 0.3", "joystick 1 0 0.2", "wait 0.3", "joystick 1 0 0.2", "wait 0.5");
            Assert.Equal(new Vector2Int(6, 1), Play.PlayerCell);
            Assert.Contains("UIWordResultWin(Clone)", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void AdButtonOpensThePromptCancelClosesItAndWatchShowsOnlyAReadyVideo()
        {
            // ADBtn opens the prompt, and CancelBtn closes it without asking for any video.
            var play = AtTalkTask().Do("click ADBtn");
            Assert.Contains("UIAdTip(Clone)", play.Screen());
            play.Do("click CancelBtn");
            Assert.DoesNotContain("UIAdTip", play.Screen());
            // No placement has been reported loaded yet, so AdBtn closes the prompt and makes no
            // show request.
            play.Do("click ADBtn", "click AdBtn");
            Assert.DoesNotContain("UIAdTip", play.Screen());
            Assert.Empty(RewardedVideo.Instance.ShowRequests);
            // Once the placement is reported loaded, the next AdBtn asks to show exactly that
            // placement, one time.
            RewardedVideo.Instance.ReportLoaded("reward_video");
            play.Do("click ADBtn", "click AdBtn");
            Assert.Equal(new[] { "reward_video" }, RewardedVideo.Instance.ShowRequests);
            // A show request alone puts nothing in the bag.
            Assert.Empty(Bag(play));
            play.NoScriptFailed();
        }

        [Fact]
        public void TheNpcSaysTheAfterDialogueOfItsTaskTheBeforeOfItsNextTaskAndItsAsideOtherwise()
        {
            var play = AtTalkTask().Do("joystick 1 0 0.2", "wait 1");
            Assert.Contains("txt_content  \"老人家，我想过河。\"", play.Screen());
            // btn_jump skips to the end of the dialogue, which completes task 401; closeBtn then
            // shuts the next banner.
            play.Do("click btn_jump", "wait 1", "click closeBtn");
            // Up to (1,2), right to (2,2), then down bumps the NPC from above. During the boat
            // task, the NPC says that task's opening line.
            play.Do("joystick 0 1 0.2", "wait 0.3", "joystick 1 0 0.2", "wait 0.3", "joystick 0 -1 0.2", "wait 1");
            Assert.Contains("txt_content  \"舟就在上面，快去对岸吧。\"", play.Screen());
            play.Do("click btn_jump", "joystick -1 0 0.2", "wait 0.3", "joystick 0 1 0.2", "wait 3");
            // Back on map 4 the player lands at (1,2), then bumps the NPC again from (2,2). With
            // the boat task behind it, the NPC falls back to its aside.
            play.Do("click closeBtn", "joystick -1 0 0.2", "wait 3", "joystick 1 0 0.2", "wait 0.3", "joystick 0 -1 0.2", "wait 1");
            Assert.Equal(new Vector2Int(2, 2), Play.PlayerCell);
            Assert.Contains("txt_content  \"对岸的石头，能把河填平。\"", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void BagStacksUpToTheItemsLimitPerSlotAndAFullBagRefusesWithATip()
        {
            var play = AtTalkTask();
            GiveStones(3);
            play.Do("frames 1");
            // Three stones fill one slot with two and start a second slot with one, so a slot here
            // holds at most two.
            Assert.Equal(new[] { "2", "1" }, Bag(play));
            GiveStones(17);
            play.Do("frames 1");
            // Twenty stones in total fill all 10 slots with two each, and no tip appears yet.
            Assert.Equal(10, Bag(play).Count);
            Assert.DoesNotContain("TipText", play.Screen());
            GiveStones(1);
            play.Do("frames 1");
            // The 21st stone is refused: the count stays at 20, the slots stay at 10, and the
            // full-bag tip is shown.
            Assert.Equal(20, GameEntry.PropDataMgr.GetItemCountWithID(40));
            Assert.Equal(10, Bag(play).Count);
            Assert.Contains("TipText  \"背包已满，无法拾取。\"", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void APropIsUsedOnlyOnItsAreaInItsLevelAndUsingItCountsTheHoldTaskDown()
        {
            // A stone dropped on cell (0,1), the boat's cell, is refused: it stays in the bag and
            // the boat still stands there.
            var play = OnFarShore().Do("joystick 1 0 0.2", "wait 1.5", "drag GridImage(Clone) 1 0 1");
            Assert.Equal(new[] { "1" }, Bag(play));
            Assert.Contains("boat(Clone)  sprite Word/boat at (0.00, 0.44, 0.00)", play.Screen());
            // Dropped on river cell (5,2), the stone is used: the bag empties, the water goes, and
            // the tracker still shows the two-stone task.
            play.Do("drag GridImage(Clone) 1 5 2", "wait 1");
            Assert.Empty(Bag(play));
            Assert.DoesNotContain("water(Clone)", play.Screen());
            Assert.Contains("TaskDecTxt  \"背包里要有两块石头\"", play.Screen());
            play.NoScriptFailed();

            // In the level that LevelTests.AtTask reaches, the same drop on (5,1) empties the bag
            // but places no stone on the map.
            play = LevelTests.AtTask();
            GiveStones(1);
            play.Do("drag GridImage(Clone) 1 5 1");
            Assert.Empty(Bag(play));
            Assert.DoesNotContain("stone(Clone)", play.Screen());

            // A mouse drag has no touch: its first motion comes with the pointer's data.
            GiveStones(1);
            var slot = GameObject.Find("UIRoot/UIBackPack(Clone)/pack/ScrollList/Content/GridImage(Clone)");
            // The handler is called directly with a nonzero delta and no touch.
            slot.GetComponent<PropDragItem>().OnBeginDrag(new UnityEngine.EventSystems.PointerEventData(null) { delta = new Vector2(0, 10) });
            // Once the drag begins, the item image is no longer a child of the slot.
            Assert.Null(slot.transform.Find("ItemImage"));
            play.NoScriptFailed();
        }
    }
}
