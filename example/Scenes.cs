// The host's part that Unity's scene files would play: "Main Menu" and "Game Play" in their plainest
// working form, each object with just what its scripts look up or are given, the art blank.
using System;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code; Engine calls MainMenu or GamePlay for the scene registered
/// under that name and wakes their scripts once the build returns.
/// </summary>
public static class Scenes
{
    /// <summary>Clears the world, registers the two scenes, loads "Main Menu" and runs the frame that loads it and the one that starts it.</summary>
    public static void Start(string prefsFile)
    {
        // Reset also points PlayerPrefs at no file, so the prefs file must be set after it.
        Engine.Reset();
        PlayerPrefs.UseFile(prefsFile);
        // Registration order gives the indices: "Main Menu" is level 0 and "Game Play" is 1.
        // LoadLevel(0) here and Host's level check both rely on this.
        Engine.AddScene("Main Menu", MainMenu);
        Engine.AddScene("Game Play", GamePlay);
        Application.LoadLevel(0);
        // A pending load takes effect only at the end of Engine.Step, so the first step builds the
        // menu and the second runs its Start and first Update.
        Engine.Step();
        Engine.Step();
    }

    static void MainMenu()
    {
        var gui = Go("GUI Camera");
        var camera = Add<Camera>(gui, c => c.orthographicSize = 8);
        Add<UIManager>(Go("UIManager"));
        // The fader's panel, built for this scene's one camera, is handed to
        // MainMenuCameraMovement.
        Add<MainMenuCameraMovement>(gui, m => m.faderPanel = Fader(camera));
        var main = Go("MainScreen");
        // Host.Hidden reads this GameObject to tell whether the reset button is showing.
        Add<MainScreen>(main, m => m.resetButton = Button("Reset Button", main).gameObject);
        Add<ButtonPressedScript>(Button("Play Button", main).gameObject);
        var options = Go("Options Screen", 20);
        Add<OptionsScreenScript>(options);
        var audio = Go("AudioSettings", 0, 0, options);
        Add<AudioSettings>(audio, a =>
        {
            a.soundButton = Add<UIStateToggleBtn>(Go("Sound Button", 0, 0, audio));
            a.musicButton = Add<UIStateToggleBtn>(Go("Music Button", 0, 0, audio));
            a.soundText = Text("Sound Text", audio);
            a.musicText = Text("Music Text", audio);
        });
        Sound(Go("Menu Music", 0, 0, audio, "Music"));
        var plugins = Go("Plugins");
        // Every plug-in script sits on one object. AdColonyManager and AdSettings set their static
        // instance in Awake, which runs in this order of adding.
        Add<PluginPrefabScript>(plugins);
        Add<InAppController>(plugins);
        Add<InAppControllerAndroid>(plugins);
        Add<NativeAlertManager>(plugins);
        Add<NativeSocialScript>(plugins);
        Add<AdSettings>(plugins);
        Add<AdColonyManager>(plugins);
        Add<AndroidScript>(plugins);
    }

    static void GamePlay()
    {
        var view = Go("Main Camera", 0, 0, null, "MainCamera");
        var main = Add<Camera>(view, c => c.orthographicSize = 8);
        // The walls are children of the view, 1 wide and 40 tall at x ±3.5, so their inner edges
        // stay at ±3 as the view moves.
        Box(Go("Left Wall", -3.5f, 0, view, "Walls"), 1, 40, true);
        Box(Go("Right Wall", 3.5f, 0, view, "Walls"), 1, 40, true);
        // The view follows the player 4 above it, so the top wall's lower edge is 9.5 above the player: past the next
        // plank (7 at most), short of the one after it (12 at least).
        Box(Go("UpWall", 0, 6, view, "UpWall"), 10, 1, true);
        // The GUI camera sits at x -20, the same x as the GamePlayGUI root built below.
        var gui = Add<Camera>(Go("GUI Camera", -20, 10), c => c.orthographicSize = 12);
        Add<UIManager>(Go("UIManager"));
        Fader(main, gui);
        // The starting plank shares the player's height of -4 and stays active; unlike the copies,
        // its PlatformScript starts with hit set.
        var start = Plank("Platform", false, -4);
        start.GetComponent<PlatformScript>().hit = true;
        // Five plain planks and one broken one at index 5 are kept inactive as originals to copy.
        var planks = new GameObject[6];
        for (int i = 0; i < 5; i++) planks[i] = Prefab(Plank("Plank " + i, false));
        planks[5] = Prefab(Plank("Broken Plank", true));
        var manager = Go("GameManager");
        Add<GameManager>(manager, m => { m.currentPlank = start.transform; m.PlayerStayTime = 2; });
        Add<PlatformManager>(manager, m => m.pillerObject = planks);

        var player = Go("Player", 0, -4);
        var birds = new PackedSprite[8];
        for (int i = 0; i < birds.Length; i++) birds[i] = Add<PackedSprite>(Go("Bird " + i, 0, 0, player));
        Add<PlayerScript>(player, p =>
        {
            p.bowImage = Go("Bow", 0, 0.5f, player);
            p.playerImage = birds;
            p.eye1 = Go("Eye 1", 0, 0, player);
            p.eye2 = Go("Eye 2", 0, 0, player);
        });
        Add<PlayerFallScript>(player);
        // The rope hangs 0.5 above the player. Its tip, a 0.2 box tagged Arrow, sits 1.4 above the
        // rope and gets OnTriggerEnter from Engine when it meets another collider, such as a
        // plank's.
        var rope = Go("Rope", 0, -3.5f);
        var ropeCol = Go("RopeCol", 0, 0, rope);
        ropeCol.transform.localScale = new Vector3(2.55f, 1.4f, 1);
        var tip = Box(Go("ArrowTip", 0, 1.4f, rope, "Arrow"), 0.2f, 0.2f, true);
        Add<RopeRayCastScript>(tip);
        Add<RopeScript>(rope, r => { r.ropeCol = ropeCol.transform; r.arrowTioPos = Go("ArrowTipPos", 0, 1, ropeCol).transform; r.arrowTip = tip.transform; });
        Add<InputScript>(Go("InputScript"));

        var ui = Go("GamePlayGUI", -20);
        var hud = Go("HUD", 0, 0, ui);
        var menu = Go("Menu", 0, 0, ui);
        Add<GamePlayGUI>(ui, g =>
        {
            g.gameOverPopup = GameOverPopup();
            g.saveMePopup = SaveMe();
            g.playerSelectionScreen = PlayerSelection();
            g.startButton = Button("Start Button", menu).gameObject;
            g.homeButton = Button("Home Button", menu).gameObject;
            g.gameplayHud = hud;
            g.mainMenuStuffs = menu;
            g.scoreTitle = Go("Score Title", 0, 0, hud);
            g.scoreText = Text("Score", hud);
            g.perfectHintText = Go("Perfect Hint", 0, 0, ui);
            g.missionText = Text("Mission Text", ui);
        });
        Button("Pause Button", hud);
        Add<MissionScript>(Go("MissionScript"));
        var effect = Go("MainMenuEffect", 0, 0, menu);
        Add<MainMenuEffect>(effect, e => { e.uperPart = Go("Title Top", 0, 2, effect); e.lowerPart = Go("Title Bottom", 0, -2, effect); e.midPart = Text("Title", effect); });

        var fx = Go("SoundFxManager");
        Add<SoundFxManager>(fx, s =>
        {
            s.gameMusic = Sound(Go("Game Music", 0, 0, fx, "Music"));
            // The effect sounds all sit on the manager's own object, each a separate AudioSource
            // with its own clip.
            s.buttonTapSound = Sound(fx); s.jumpSound = Sound(fx); s.gateEntersound = Sound(fx); s.gameOverSound = Sound(fx);
            s.ropeReleaseSound = Sound(fx); s.playerReached = Sound(fx); s.platformBreack = Sound(fx); s.perfectHitSound = Sound(fx);
        });
        Add<AudioSettings>(Go("AudioSettings"));
        var effects = Go("GamePrefabs");
        Add<GamePrefabs>(effects, p =>
        {
            p.plankDestPfx = Go("Plank Break");
            // Prefab returns the same object, so plankDestPfx is already the inactive original.
            Add<ParticleEmitter>(Prefab(p.plankDestPfx));
            p.perfectHitPfx = Prefab(Go("Perfect Hit"));
            Add<TextMesh>(p.perfectHitPfx);
            Add<PerfectHitEffectScipt>(p.perfectHitPfx);
        });

        var bg = Go("Background");
        // The tiles are 10 high, with Bg2 at y 10 straight above Bg1. Each renderer starts on a
        // texture named after its tile plus "day", which are the names Host.Sky prints.
        foreach (var (name, y) in new[] { ("Bg1", 0f), ("Bg2", 10f) })
        {
            var tile = Go(name, 0, y, bg);
            tile.transform.localScale = new Vector3(9, 10, 1);
            Add<Renderer>(tile, r => r.material.mainTexture = new Texture2D(name + " day"));
            Add<BackgraoundShifting>(tile);
        }
        var moon = Go("Moon", 2, 6, bg);
        Add<MoonMovementScript>(moon);
        Add<BackgroundMovementScript>(bg, b =>
        {
            b.bg1Texture = new[] { new Texture2D("Bg1 day"), new Texture2D("Bg1 rain"), new Texture2D("Bg1 night") };
            b.bg2Texture = new[] { new Texture2D("Bg2 rain"), new Texture2D("Bg2 night") };
            b.rainPfx = Add<ParticleEmitter>(Go("Rain", 0, 0, bg));
            b.starPfx = Add<ParticleEmitter>(Go("Stars", 0, 0, bg));
            b.lightining = Go("Lightning", 0, 0, bg);
            // Lightning starts hidden, and Host.Sky reports it only while it is active.
            b.lightining.SetActive(false);
            b.moonGo = moon;
        });
        for (int i = 0; i < 2; i++)
        {
            var cloud = Go("Cloud " + i, 3 * i - 2, 3 - 5 * i);
            cloud.transform.localScale = new Vector3(2, 1, 1);
            Add<Renderer>(cloud);
            Add<CloudeMovementScript>(cloud);
        }
        var pause = Go("PauseScreen", 6);
        Add<PauseScreenScript>(pause, p => p.buttons = new[] { Button("Resume Button", pause), Button("Restart Button", pause), Button("Main Menu Button", pause) });
    }

    /// <summary>A plank: its image first, then the rope's stop, the perfect point and a narrow centre collider a little lower than the plank's own.</summary>
    static GameObject Plank(string name, bool broken, float y = 0)
    {
        // The collider is sized, not scaled, so the children below keep their own sizes. Broken
        // planks take the BrockenPlatform tag, which Host.NextPlank searches along with Platform.
        var g = Box(Go(name, 0, y, null, broken ? "BrockenPlatform" : "Platform"), 2, 0.5f, false);
        Add<Renderer>(Go("Image", 0, 0, g)).transform.localScale = new Vector3(2, 0.5f, 1);
        // The rope's stop sits at the plank's lower edge, half of the 0.5 height below its centre.
        Go("RopeStoper", 0, -0.25f, g);
        Go("Perfect Point", 0, 0, g);
        // It is 0.3 wide against the plank's 2, and tagged Perfect.
        Box(Go("Perfect", 0, 0, g, "Perfect"), 0.3f, 0.6f, false);
        if (broken) Add<PackedSprite>(Go("Floor", 0, 0, g));
        Add<Renderer>(g);
        Add<PlatformScript>(g);
        return g;
    }

    static GameObject GameOverPopup()
    {
        var g = Go("GameOverPopup");
        var upper = Go("Upper", 0, 0, g);
        var lower = Go("Lower", 0, 0, g);
        Add<GameOverPopupScript>(g, p =>
        {
            p.buttons = new[] { Button("Restart Button", lower), Button("Main Menu Button", lower) };
            p.scoreText = Text("Score", upper);
            p.highScoreText = Text("Best", upper);
            p.newText = Go("New", 0, 0, upper);
            p.uperPart = upper;
            p.lowerPart = lower;
        });
        return Prefab(g);
    }

    static GameObject SaveMe()
    {
        var g = Go("SaveMe", 0, 0, null, "SaveMe");
        Add<SaveMeScript>(g, s => s.Timer = Text("Timer", g));
        return Prefab(g);
    }

    static GameObject PlayerSelection()
    {
        var g = Go("PlayerSelection");
        var list = Add<UIScrollList>(Go("List", 0, 0, g));
        Add<CharacterSelectionScreen>(g, s =>
        {
            s.buttons = new[] { Button("Share Button", g), Button("Restart Button", g) };
            s.buyButtons = new[] { Go("Buy One", 0, 0, g), Go("Buy Two", 0, 0, g) };
            s.vedioAddButton = Go("Video Button", 0, 0, g);
        });
        // The bird row is its own root. Cloning the selection screen therefore copies the list but
        // leaves birdItemPrefab on this one inactive original, which UIScrollList.CreateItem
        // copies under the list as "BirdItem 0", "BirdItem 1" and so on.
        var item = Go("BirdItem");
        Add<UIListItem>(item);
        Add<BirdItemScript>(item, b =>
        {
            b.image = Add<PackedSprite>(Go("Image", 0, 0, item));
            b.lockedText = Go("Locked", 0, 0, item);
            b.itemNameText = Text("Name", item);
            b.selectButton = Button("Select", item);
            b.selectImage = Go("Selected", 0, 0, item);
            b.scoreReq = Text("Score", item);
            // selectButton is also what Host.Hidden tests for a bird's select handler.
            b.buttons = new[] { b.selectButton };
        });
        // The list is inside the screen, so a clone's script points at the clone's own list.
        Add<CharacterPanelScript>(g, c => { c.characterScrollList = list; c.birdItemPrefab = Prefab(item); });
        return Prefab(g);
    }

    /// <summary>
    /// Takes any number of cameras: one in the menu, and both the main and GUI cameras in play.
    /// </summary>
    static UIPanel Fader(params Camera[] cameras)
    {
        var g = Go("Fader");
        Add<Renderer>(g);
        var panel = Add<UIPanel>(g);
        Add<FaderScript>(g, f => f.cameras = cameras);
        return panel;
    }

    static GameObject Go(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x and y are offsets from the parent.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>();
        // The callback runs right after the component is added, before Engine.Build wakes
        // anything, so the fields it sets are in place for Awake.
        set?.Invoke(c);
        return c;
    }

    /// <summary>A box collider of that size; with a renderer of the same box where asked.</summary>
    static GameObject Box(GameObject g, float width, float height, bool scaled)
    {
        // Scaled boxes take their size from the transform and keep the collider's own size; the
        // others keep their scale and set the collider's size.
        if (scaled) { g.transform.localScale = new Vector3(width, height, 1); Add<Renderer>(g); }
        Add<Collider>(g, c => { if (!scaled) c.size = new Vector3(width, height, 1); });
        return g;
    }

    static GameObject Prefab(GameObject g)
    {
        // Engine.Live leaves out inactive objects, so no frame runs their scripts, triggers or
        // visibility; Engine.Clone turns each copy on.
        g.SetActive(false);
        return g;
    }

    static UIButton Button(string name, GameObject parent) => Add<UIButton>(Go(name, 0, 0, parent));
    static TextMesh Text(string name, GameObject parent) => Add<TextMesh>(Go(name, 0, 0, parent));
    static AudioSource Sound(GameObject g) => Add<AudioSource>(g, a => a.clip = new AudioClip());
}
