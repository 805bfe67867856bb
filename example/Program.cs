// The start: plays the engine's part. It builds the scenes, runs the frames and reads one command a
// line; after each it prints what the game printed meanwhile and a status line. The saved game is
// kept in prefs.txt beside the build output, written when the game quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start(Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
        Console.WriteLine(Host.Help);
        Console.WriteLine(Host.Status());
        for (string line; !Engine.quitRequested && (line = Console.ReadLine()) != null;)
        {
            try { Host.Run(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e); }
            Console.WriteLine(Host.Status());
        }
        PlayerPrefs.Save();
    }
}
