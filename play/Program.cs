using System;
using System.Linq;

namespace Play
{
    /// <summary>
    /// Starts the game on its menu, then reads one command a line (or from the arguments, joined by ';').
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Start();
            var lines = args.Length > 0
                ? string.Join(" ", args).Split(';').Select(l => l.Trim())
                : ReadLines();
            foreach (string line in lines)
            {
                if (line.Length == 0) continue;
                if (!Game.Command(line)) return 0;
            }
            Game.Command("quit");
            return 0;
        }

        static System.Collections.Generic.IEnumerable<string> ReadLines()
        {
            string line;
            while ((line = Console.ReadLine()) != null) yield return line.Trim();
        }
    }
}
