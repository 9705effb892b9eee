using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace SyriTra.Host
{
    /// <summary>
    /// The host's side of the engine: builds a scene, runs its frame loop and takes the typed commands.
    /// The program and the tests both play through it.
    /// </summary>
    public sealed class Session
    {
        public const string Help =
            "commands: click <name> | key <KeyCode> | frames <n> | wait <seconds> | screen | help | quit";
        readonly TextWriter m_Out;

        public Session(string scene, TextWriter output)
        {
            m_Out = output;
            Engine.Reset();
            if (scene == "lightmap") Scenes.Lightmap();
            else throw new ArgumentException($"unknown scene '{scene}'");
            Engine.Step();
        }

        public bool Quit => Engine.QuitRequested;

        /// <summary>Runs one typed command; a command that acts on the game is followed by one frame.</summary>
        public void Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0].ToLowerInvariant())
            {
                case "frames": Engine.Step(int.Parse(words[1])); break;
                case "wait": Engine.Step((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime)); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1], true)); Engine.Step(); break;
                case "click": Click(words[1]); Engine.Step(); break;
                case "screen": m_Out.Write(Screen()); break;
                case "quit": Engine.Quit(); break;
                case "help": m_Out.WriteLine(Help); break;
                default: m_Out.WriteLine($"unknown command '{words[0]}'. {Help}"); break;
            }
        }

        void Click(string name)
        {
            m_Out.WriteLine($"no button named '{name}' is shown");
        }

        /// <summary>The stand-in's whole rendering: every active object that shows something, with what it shows.</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            foreach (var root in Engine.Roots()) Print(root.transform, 0, sb);
            return sb.ToString();
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy) return;
            var shown = new List<string>();
            foreach (var c in t.GetComponents<Component>())
            {
                var d = Describe(c);
                if (d != null) shown.Add(d);
            }
            sb.Append(' ', depth * 2).Append(t.name);
            if (shown.Count > 0) sb.Append("  ").Append(string.Join("  ", shown));
            sb.AppendLine();
            foreach (Transform child in t) Print(child, depth + 1, sb);
        }

        static string Describe(Component c)
        {
            switch (c)
            {
                case Renderer r:
                    var s = $"{r.GetType().Name} lightmap {r.lightmapIndex} {r.lightmapScaleOffset}";
                    return r.isPartOfStaticBatch ? s + " static-batched" : s;
                default: return null;
            }
        }
    }

    /// <summary>The start objects of the scenes; scenes are not written, so they are built here in code.</summary>
    public static class Scenes
    {
        /// <summary>001_GFTests' LightmapAttach test scene: a Test object whose Prefab is a small view with renderers.</summary>
        public static void Lightmap()
        {
            var test = new GameObject("Test").AddComponent<GFTests.Renderer.LightmapAttach.Test>();
            test.Prefab = Resources.Load<GameObject>("LightmapAttach/LightmapBuilding");
            test.StaticBatching = true;
            new GameObject("PoissonDiskSampling").AddComponent<GFTests.Common.Math.TEST_PoissonDiskSampling2D>();
        }
    }
}
