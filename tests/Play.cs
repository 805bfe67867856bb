// Drives the game as the start does: the scenes that example/ builds, the host's commands, the frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter printed = new StringWriter();
    public static string Printed => printed.ToString();

    /// <summary>Forgets what was printed so far.</summary>
    public static void Mark() => Console.SetOut(printed = new StringWriter());

    /// <summary>A first start of the game: nothing saved, the game's statics as on a new run.</summary>
    public static void Boot()
    {
        Game.Reset();
        Game.currentUnloackIndex = 1;
        Game.gameState = Game.GameState.None;
        GamePlayGUI.isRestarted = false;
        AudioSettings.soundStatus = AudioSettings.musicStatus = 1;
        UnityEngine.Random.seed = 1;
        Mark();
        Scenes.Start(null);
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Run(c);
    }

    /// <summary>From a new start, with what the setup saved, to a round in play.</summary>
    public static void Round(Action setup = null)
    {
        Boot();
        setup?.Invoke();
        Run("press MainScreen PlayButtonClicked", "wait 0.1", "press GamePlayGUI StartButtonClicked");
    }

    /// <summary>Holds the next plank at x, taps and waits for the climb.</summary>
    public static void Shoot(float x, string wait = "wait 2")
    {
        var plank = Host.NextPlank();
        plank.GetComponent<PlatformScript>().speed = 0;
        plank.position = new Vector3(x, plank.position.y, 0);
        Run("tap", wait);
    }

    /// <summary>Moves every plank above aside, taps and waits past the game-over popup.</summary>
    public static void Miss()
    {
        foreach (var p in GameObject.FindGameObjectsWithTag("Platform").Where(p => p.transform.position.y > PlayerScript.instance.transform.position.y))
        {
            p.GetComponent<PlatformScript>().speed = 0;
            p.transform.position = new Vector3(2, p.transform.position.y, 0);
        }
        Run("tap", "wait 2.5");
    }

    public static int Score => int.Parse(GameManager.instance.score);
}
