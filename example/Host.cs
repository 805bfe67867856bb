// The host's input and output: the typed commands a person plays with, and the status line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns each typed line into engine input and frames, and builds the status line that Program
/// prints after every command.
/// </summary>
public static class Host
{
    public const string Help = "Commands: tap, back, wait <seconds>, press <object> <method> [argument], click <object>, alert <button>, quit";

    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces are ignored and a blank line returns before
        // any frame runs.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // This holds the words after the command, rejoined with single spaces: "click Play
        // Button" gives "Play Button".
        var rest = string.Join(" ", w.Skip(1));
        switch (w.FirstOrDefault())
        {
            case null: return;
            case "tap": Input.Touch(); Frames(1); break;
            case "back": Input.Press(KeyCode.Escape); Frames(1); break;
            // Each second becomes 60 frames, rounded, so "wait 0.5" runs 30. A missing or
            // unreadable number makes double.Parse throw, and Program prints that as an error.
            case "wait": Frames((int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * 60)); break;
            case "press": Press(w.Skip(1).ToArray()); Frames(1); break;
            case "click": Click(rest); break;
            case "alert": EtceteraAndroidManager.PressAlertButton(rest); Frames(1); break;
            case "quit": Application.Quit(); break;
            // An unknown word prints the help and runs no frame.
            default: Console.WriteLine(Help); break;
        }
    }

    public static void Frames(int n)
    {
        // Stops early once a quit is requested; a count of zero or less runs nothing.
        for (int i = 0; i < n && !Engine.quitRequested; i++) Engine.Step();
    }

    /// <summary>
    /// Falls back to the "(Clone)" name that Engine.Clone gives copies, so instantiated popups
    /// answer to their prefab's name.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");

    // A button wired to that handler on that object's scripts, unless the game hides it; the object's name may hold spaces.
    static void Press(string[] w)
    {
        if (UIManager.instance && UIManager.instance.blockInput) { Console.WriteLine("Input is blocked"); return; }
        // The longest object name is tried first, with w[i] as the method and the rest as one
        // argument. For "Main Menu Button OnClick", i = 3 calls OnClick on "Main Menu Button" with
        // no argument before i = 2 tries method "Button" on "Main Menu". A single word reports no
        // such button.
        for (int i = w.Length - 1; i > 0; i--)
        {
            var g = Find(string.Join(" ", w.Take(i)));
            // Engine.Send converts this string to the parameter's type, and it only finds methods
            // whose parameter count matches.
            var args = i + 1 < w.Length ? new object[] { string.Join(" ", w.Skip(i + 1)) } : new object[0];
            // A hidden button ends the search rather than letting a shorter name be tried.
            if (g != null && Hidden(g, w[i])) { Console.WriteLine($"The button for {w[i]} is hidden"); return; }
            if (g != null && Engine.SendMessage(g, w[i], args)) return;
        }
        Console.WriteLine("No such button: " + string.Join(" ", w));
    }

    /// <summary>Whether the object's script holds the handler's button and the game hides it: a bird's select, the main menu's reset.</summary>
    static bool Hidden(GameObject g, string method)
    {
        var bird = g.GetComponent<BirdItemScript>();
        var main = g.GetComponent<MainScreen>();
        var button = method == "SelectButtonClicked" && bird ? bird.selectButton.gameObject : method == "ResetButtonClicked" && main ? main.resetButton : null;
        return button != null && !button.activeInHierarchy;
    }

    static void Click(string name)
    {
        var g = Find(name);
        if (g == null) { Console.WriteLine("No such object: " + name); return; }
        Engine.SendMessage(g, "OnMouseDown");
        // Thirty frames is half a second on the engine's 1/60 s clock; the scale read between the
        // two halves shows the object while it is held.
        Frames(30);
        var pressed = g.transform.localScale;
        Engine.SendMessage(g, "OnMouseUp");
        Frames(30);
        Console.WriteLine($"{name}: scale {pressed} pressed, {g.transform.localScale} released");
    }

    public static string Status()
    {
        var s = $"[{Application.loadedLevelName}] state {Game.gameState}";
        if (GamePlayGUI.instance) s += ", score " + GamePlayGUI.instance.scoreText.text;
        s += $", best {Game.highScore}, up: {Up()}";
        var hint = GamePlayGUI.instance && GamePlayGUI.instance.missionText.gameObject.activeInHierarchy ? GamePlayGUI.instance.missionText.text : "";
        // Splitting on null breaks at any whitespace, so line breaks and runs of spaces become
        // single spaces.
        if (hint != "") s += ", hint " + string.Join(" ", hint.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        if (BackgroundMovementScript.instance) s += ", sky " + Sky(BackgroundMovementScript.instance);
        if (!PlayerScript.instance) return s;
        var plank = NextPlank();
        var next = plank ? plank.position : Vector3.zero;
        // "0.##" keeps up to two decimals, so 3.456 prints 3.46 and 2 prints 2; with no plank
        // above, x and height print 0.
        return s + string.Format(CultureInfo.InvariantCulture, ", height {0:0.##}, next plank x {1:0.##} height {2:0.##}",
            PlayerScript.instance.transform.position.y, next.x, next.y);
    }

    /// <summary>The lowest plank above the player, or null.</summary>
    public static Transform NextPlank()
    {
        float y = PlayerScript.instance.transform.position.y;
        // Callers check PlayerScript.instance first. The 0.01 margin leaves out a plank at the
        // player's own height.
        return GameObject.FindGameObjectsWithTag("Platform").Concat(GameObject.FindGameObjectsWithTag("BrockenPlatform"))
            .Select(p => p.transform).Where(p => p.position.y > y + 0.01f).OrderBy(p => p.position.y).FirstOrDefault();
    }

    static string Up()
    {
        if (GameOverPopupScript.instance)
        {
            var p = GameOverPopupScript.instance;
            return $"game over popup (score {p.scoreText.text}, best {p.highScoreText.text}{(p.newText.activeSelf ? ", new" : "")})";
        }
        if (SaveMeScript.instance) return "save me popup " + SaveMeScript.instance.Timer.text;
        // The selection screen only exists as a clone of its inactive prefab.
        if (GameObject.Find("PlayerSelection(Clone)") != null) return $"player selection ({Birds(CharacterPanelScript.instance.characterScrollList.transform)})";
        // Scenes builds the pause screen at x 6, so it counts as shown only once it sits within 1
        // unit of (-20, 20, 2).
        if (PauseScreenScript.instance && (PauseScreenScript.instance.transform.position - new Vector3(-20, 20, 2)).magnitude < 1) return "pause screen";
        var options = GameObject.Find("Options Screen");
        // This is an exact match: the GUI camera's x must equal the screen's x, which is 20 in
        // Scenes.
        if (options != null && MainMenuCameraMovement.GUICameraTransform.position.x == options.transform.position.x)
            return $"options screen ({AudioSettings.instance.soundText.text}, {AudioSettings.instance.musicText.text})";
        if (GamePlayGUI.instance && Game.gameState == Game.GameState.Start) return "menu";
        return Application.loadedLevel == 0 ? "main menu" : "none";
    }

    /// <summary>Each row of the list in order: the bird's name and what the row shows.</summary>
    static string Birds(Transform list) => string.Join(", ", Enumerable.Range(0, list.childCount).Select(i =>
    {
        var b = list.GetChild(i).GetComponent<BirdItemScript>();
        // Trim drops the space that an empty state leaves, giving just the name.
        var state = b.selectImage.activeSelf ? "selected" : b.selectButton.gameObject.activeSelf ? "select button"
            : b.lockedText.activeSelf ? "locked" + (b.scoreReq.gameObject.activeSelf ? " at " + b.scoreReq.text : "") : "";
        return (b.itemNameText.text + " " + state).Trim();
    }));

    /// <summary>The texture each tile shows, and rain, lightning and the moon while they show.</summary>
    static string Sky(BackgroundMovementScript b)
    {
        // Both tiles must exist, or Find gives null and this throws.
        var tiles = new[] { "Bg1", "Bg2" }.Select(n => GameObject.Find(n).renderer.material.mainTexture.name);
        return string.Join(" / ", tiles) + (b.rainPfx.emit ? ", rain" : "") + (b.lightining.activeSelf ? ", lightning" : "") + (b.moonGo.activeSelf ? ", moon" : "");
    }
}
