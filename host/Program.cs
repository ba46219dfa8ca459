// Starts the game and reads the player's commands, one a line, from standard input.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Start();
            var commands = new Commands(Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line.Trim());
                if (!commands.Run(line)) return;
            }
            PlayerPrefs.Save();
        }
    }
}
