using System;

namespace SyriTra.Host
{
    /// <summary>Starts the game (or, with "lightmap", 001_GFTests' test scene) and reads typed commands from standard input.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = new Session(args.Length > 0 ? args[0] : "game", Console.Out);
            Console.WriteLine(Session.Help);
            string line;
            while (!session.Quit && (line = Console.ReadLine()) != null)
            {
                try { session.Execute(line); }
                catch (Exception e) { Console.WriteLine($"command failed: {e.Message}"); }
            }
            if (!session.Quit) UnityEngine.Engine.Quit();
            return 0;
        }
    }
}
