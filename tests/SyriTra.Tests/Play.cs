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

        public void NoScriptFailed() => Assert.Empty(Engine.Exceptions);
    }
}
