/*
 * Plays level 3 with joystick moves and checks word rules through positions in the screen dump,
 * where each cell is 0.44 units, so x = 1.32 means column 3. The Level3 helper reaches the level
 * by recording the first group as won, opening the second group and skipping the opening dialogue.
 * Each test then pushes words along the rows and columns of the map and checks which words vanish,
 * appear, move, change colour or grow.
 */
using SyriTra;
using UnityEngine;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>Level 3's map holds one word rule per row and a sentence in a row and in a column (job 13).</summary>
    public class WordRuleTests
    {
        /// <summary>Level 3, the first of the second group, started from the picker once the first group is won.</summary>
        static Play Level3()
        {
            var play = new Play("game").Do("wait 3");
            // Two calls record levels 1 and 2 as won, so the picker offers NextButton.
            GameEntry.SelectLevelManage.ChangeLevel();
            GameEntry.SelectLevelManage.ChangeLevel();
            // btn_jump skips the opening dialogue, and the short wait lets the map take input.
            return play.Do("click btn_read", "click NextButton", "click UI_WordSelectLevelItem(Clone) 1", "wait 3", "click btn_jump", "wait 0.1");
        }

        /// <summary>
        /// GameObject.Find returns one match, so the name has to be unique in the scene.
        /// </summary>
        static Color ColorOf(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color;

        [Fact]
        public void PushingCombinesPushesSplitsAndEliminatesWords()
        {
            var play = Level3().Do("joystick 0 1", "joystick 1 0", "joystick 1 0", "wait 1.5");
            var screen = play.Screen();
            // ren and mu combine into xiu at cell (3,1), and both source words are gone.
            Assert.Contains("xiu(Clone)  sprite Word/xiu at (1.32, 0.44, 0.00)", screen);
            Assert.DoesNotContain("ren(Clone)", screen);
            Assert.DoesNotContain("mu(Clone)", screen);
            play.Do("joystick 1 0", "joystick 1 0", "wait 0.5");
            // xiu ends one cell further right, in column 4, with the player just behind it at
            // (3,1).
            Assert.Contains("xiu(Clone)  sprite Word/xiu at (1.76, 0.44, 0.00)", play.Screen());
            Assert.Equal(new Vector2Int(3, 1), Play.PlayerCell);
            play.Do("joystick -1 0", "joystick 0 1", "wait 3");
            screen = play.Screen();
            Assert.DoesNotContain("ming(Clone)", screen);
            // ming splits into ri and yue at cells (4,2) and (5,2).
            Assert.Contains("ri(Clone)  sprite Word/ri at (1.76, 0.88, 0.00)", screen);
            Assert.Contains("yue(Clone)  sprite Word/yue at (2.20, 0.88, 0.00)", screen);
            play.Do("joystick -1 0", "joystick 0 1 0.4", "joystick 1 0", "wait 1.5");
            screen = play.Screen();
            // shui and huo remove each other, and the player ends at (1,3).
            Assert.DoesNotContain("shui(Clone)", screen);
            Assert.DoesNotContain("huo(Clone)", screen);
            Assert.Equal(new Vector2Int(1, 3), Play.PlayerCell);
            play.NoScriptFailed();
        }

        [Fact]
        public void PushingRecoloursChangesAndResizesWords()
        {
            var play = Level3().Do("joystick 0 1 0.8", "joystick 1 0", "joystick 1 0", "wait 1.5");
            Assert.DoesNotContain("hong(Clone)", play.Screen());
            // hong is used up and turns hua pure red.
            Assert.Equal(new Color(1, 0, 0, 1), ColorOf("hua(Clone)"));
            play.Do("joystick 0 1", "joystick 1 0", "wait 1.5");
            var screen = play.Screen();
            // kou and shi are replaced by tian at cell (3,5).
            Assert.Contains("tian(Clone)  sprite Word/tian at (1.32, 2.20, 0.00)", screen);
            Assert.DoesNotContain("kou(Clone)", screen);
            Assert.DoesNotContain("shi(Clone)", screen);
            play.Do("joystick 0 1", "joystick 1 0", "wait 1.5");
            Assert.DoesNotContain("da(Clone)", play.Screen());
            // da is used up and doubles shitou's scale. The chunk then holds a dot at (7,4) and
            // none at (6,5) or (8,5).
            Assert.Equal(new Vector3(2, 2, 1), GameObject.Find("shitou(Clone)").transform.localScale);
            var chunk = GameEntry.ChunkList.CurrentChunk;
            Assert.NotNull(chunk.GetDot(7, 4));
            Assert.Null(chunk.GetDot(6, 5));
            Assert.Null(chunk.GetDot(8, 5));
            play.NoScriptFailed();
        }

        [Fact]
        public void ARowAndAColumnOfWordsFormASentenceThatTurnsIntoNewWords()
        {
            var play = Level3().Do("joystick 0 1 1.4", "joystick 1 0 1.4", "joystick 0 1", "joystick -1 0", "wait 0.6");
            // A sentence along a row triggers the combine effect before its words change.
            Assert.Contains("word_combine_effect  sprite Effect/word_combine at (1.28, 3.52, 0.00)", play.Screen());
            play.Do("wait 2.5");
            var screen = play.Screen();
            // Once the row sentence resolves, exactly one ni and one wo remain, and xin appears at
            // cell (11,0).
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "ni\\(Clone\\)"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "wo\\(Clone\\)"));
            Assert.Contains("xin(Clone)  sprite Word/xin at (4.84, 0.00, 0.00)", screen);
            // Pushing a word into place forms a column sentence, which after it resolves leaves no
            // ni, wo or ai.
            play.Do("joystick 0 -1 0.8", "joystick 1 0 0.6", "joystick 0 1", "wait 0.6");
            Assert.Contains("word_combine_effect  sprite Effect/word_combine at (3.96, 3.56, 0.00)", play.Screen());
            play.Do("wait 2.5");
            screen = play.Screen();
            Assert.DoesNotContain("ni(Clone)", screen);
            Assert.DoesNotContain("wo(Clone)", screen);
            Assert.DoesNotContain("ai(Clone)", screen);
            play.NoScriptFailed();
        }
    }
}
