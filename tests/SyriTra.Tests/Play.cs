using System;
using System.IO;
using SyriTra.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyriTra.Tests
{
    /// <summary>Starts a scene through the host, as the program does, with its saved data in a fresh folder.</summary>
    public sealed class Play
    {
        public readonly Session Session;
        readonly StringWriter m_Out = new StringWriter();

        public Play(string scene, string dataDir = null)
        {
            dataDir ??= Path.Combine(Path.GetTempPath(), "syritra-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SYRITRA_DATA_DIR", dataDir);
            DataDir = dataDir;
            Session = new Session(scene, m_Out);
        }

        public string DataDir { get; }
        public string Output => m_Out.ToString();

        public Play Do(params string[] commands)
        {
            foreach (var c in commands) Session.Execute(c);
            return this;
        }

        public string Screen() => Session.Screen();

        /// <summary>Boots and starts the n-th level of the first group from the picker; its map is loaded.</summary>
        public static Play Level(int n, string dataDir = null) =>
            new Play("game", dataDir).Do("wait 3", "click btn_read", $"click UI_WordSelectLevelItem(Clone) {n}", "wait 3");

        /// <summary>Boots with levels 1 to 3 won (as their win forms record it: levels 1 and 2, then level 3 once the
        /// picker has moved on to the second group) and starts that group's second level, level 4; its map is loaded.</summary>
        public static Play Level4(string dataDir = null)
        {
            var play = new Play("game", dataDir).Do("wait 3");
            SyriTra.GameEntry.SelectLevelManage.ChangeLevel();
            SyriTra.GameEntry.SelectLevelManage.ChangeLevel();
            play.Do("click btn_read", "click NextButton");
            SyriTra.GameEntry.SelectLevelManage.ChangeLevel();
            return play.Do("click BackButton", "click btn_read", "click UI_WordSelectLevelItem(Clone) 2", "wait 3");
        }

        /// <summary>The cell the player stands in (column, row).</summary>
        public static Vector2Int PlayerCell => new Vector2Int(SyriTra.GameEntry.Fight.Player.Col, SyriTra.GameEntry.Fight.Player.Row);

        /// <summary>Whether a sound of that path is playing (the game's audio sources sit under GameEntry/Audio).</summary>
        public static bool Playing(string path)
        {
            foreach (var source in GameObject.Find("GameEntry/Audio").GetComponents<AudioSource>())
                if (source.isPlaying && source.clip.name == path) return true;
            return false;
        }

        public void NoScriptFailed() => Assert.Empty(Engine.Exceptions);
    }
}
