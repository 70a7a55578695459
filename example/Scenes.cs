/*
 * Builds each scene's objects in code and registers the builders under the scene names the runner
 * loads. Register must run before any scene loads, and it registers the prefabs first. Many object
 * names here are read back by name elsewhere: Report finds the Difficulty button, the GO and Pause
 * labels, the Dialog parent, the Row parents and the sample transforms. Renaming any of them
 * changes what the log reports.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Portrait order for the dialog panel. BossBar skips the first three names, so the boss icons
    /// run from Tumulus to Final Demon.
    /// </summary>
    private static readonly string[] _speakers = { "Lily", "Lily Live", "Hero", "Tumulus", "Fighter", "Saw", "Witch", "Worm", "Final Demon" };

    public static void Register()
    {
        Prefabs.Register();
        Host.RegisterScene("First", First);
        Host.RegisterScene("Menu", Menu);
        Host.RegisterScene("Game", Game);
        Host.RegisterScene("Final Cartoons", FinalCartoons);
        Host.RegisterScene("DOTween Samples", Samples);
    }

    public static void First()
    {
        var canvas = Canvas();
        // Logo and Tip are world pictures, while the tip text is a canvas label with the "Game
        // Tip" key.
        Parts.Part<FirstScene>(null, "First Scene", "_logo", Parts.Picture(null, "Logo"), "_tip", Parts.Picture(null, "Tip"),
            "_tipText", Parts.Label(canvas, "Tip Text", "Game Tip"));
    }

    public static void Menu()
    {
        // Report finds this object by the exact name "Difficulty" and expects exactly one.
        var difficulty = Parts.Widget<ButtonValues>(Canvas(), "Difficulty");
        Parts.Set(difficulty, "_text", Parts.Label(difficulty.gameObject, "Text"), "_values", new[] { "EASY", "NORMAL", "HARD" },
            "_valueColors", new[] { new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 0) });
    }

    public static void Game()
    {
        var canvas = Canvas();
        var hero = Prefabs.Hero();
        var style = Parts.Widget<StyleCalculator>(canvas, "Style");
        Parts.Set(style, "_rankText", Parts.Label(style.gameObject, "Rank"), "_comboText", Parts.Label(style.gameObject, "Combo"));
        // The Antena and Aid prefabs are loaded by the keys Prefabs.Register used. The Pause and
        // GO label names are the ones Report polls.
        Parts.Part<Game>(null, "Game", "_hero", hero, "_gamepad", Gamepad(canvas), "_cameraFollow", MainCamera(), "_dialogPanel", Dialogs(canvas),
            "_styleCalculator", style, "_underground", Parts.Picture(null, "Underground", 0, -5), "_bossHealthBar", BossBar(canvas),
            "_completedWindow", Completed(canvas), "_defeatedWindow", Defeated(canvas), "_pausePanel", Parts.Label(canvas, "Pause", "PAUSE").gameObject,
            "_goSign", Parts.Label(canvas, "GO", "GO!").gameObject, "_antenaPrefab", Resources.Load<Antena>("Antena"),
            "_aidPrefab", Resources.Load<Aid>("Aid"), "_music", new[] { Parts.Part<AudioSource>(null, "Music") });
    }

    public static void FinalCartoons()
    {
        var canvas = Canvas();
        var player = Parts.Part<CartoonPlayer>(null, "Cartoons");
        // Six cartoon frames, each starting inactive with an animated picture.
        for (int i = 0; i < 6; i++)
        {
            Parts.Add<Animator>(Parts.Picture(Parts.Child(player.gameObject, "Cartoon " + i, 0, 0, false), "Picture").gameObject);
        }

        // The dialog object is named "Dialog" so that Report's cartoon watcher finds its Text.
        var dialog = Parts.Ui(canvas, "Dialog");
        Parts.Set(player, "_dialog", dialog, "_dialogText", Parts.Label(dialog, "Text"), "_music", Parts.Part<AudioSource>(null, "Music"),
            "_dialogKey", "final dialog", "_nextScene", "Menu");
    }

    public static void Samples()
    {
        var basics = Parts.Part<Basics>(null, "Basics");
        // Cube A, Cube B and Target are the transforms Report.Samples looks up by name.
        basics.cubeA = Parts.Picture(null, "Cube A", 2, 0).transform;
        basics.cubeB = Parts.Picture(null, "Cube B", 2, -2).transform;
        Parts.Part<Sequences>(null, "Sequences").target = Parts.Picture(null, "Target", -3, -2).transform;
    }

    /// <summary>
    /// Each call adds its own EventSystem and input checker along with the canvas; every builder
    /// here calls it once.
    /// </summary>
    public static GameObject Canvas()
    {
        Parts.Part<EventSystem>(null, "EventSystem");
        Parts.Part<InputModeChecker>(null, "Input Mode Checker");
        return Parts.Ui(null, "Canvas");
    }

    public static CameraFollow MainCamera()
    {
        var camera = Parts.Child(null, "Main Camera");
        camera.transform.position = new Vector3(0, 4, -10);
        Parts.Add<Camera>(camera).orthographicSize = 7;
        // The camera starts at (0, 4, -10) with orthographic size 7. CameraFollow gets a zero-size
        // zone at height 4.
        return Parts.Add<CameraFollow>(camera, "_zone", new Rect(0, 4, 0, 0));
    }

    public static VirtualGamepad Gamepad(GameObject canvas)
    {
        var gamepad = Parts.Widget<VirtualGamepad>(canvas, "Gamepad");
        var cursor = Parts.Ui(gamepad.gameObject, "Cursor");
        var buttons = Parts.Ui(gamepad.gameObject, "Buttons");
        Parts.Set(gamepad, "_cursor", cursor.transform, "_buttons", buttons.transform, "_nextWeapon", Parts.Widget<Image>(buttons, "Next Weapon"),
            "_prevWeapon", Parts.Widget<Image>(buttons, "Prev Weapon"), "_weaponsSprites", new[] { "Sword", "Hammer", "Scythe" }.Select(Parts.Blank).ToArray());
        // Button fields are filled by naming convention: the field is "_" plus the button's object
        // name, so "left" fills _left. These names are also what the usage text calls #BUTTON.
        foreach (string name in new[] { "left", "right", "up", "down" })
        {
            Host.SetField(gamepad, "_" + name, Parts.Widget<MyButton>(cursor, name));
        }

        foreach (string name in new[] { "jump", "shoot", "attack", "specialAttack", "energy", "pause" })
        {
            Host.SetField(gamepad, "_" + name, Parts.Widget<MyButton>(buttons, name));
        }

        return gamepad;
    }

    public static DialogPanel Dialogs(GameObject canvas)
    {
        var dialogs = Parts.Widget<DialogPanel>(canvas, "Dialog Panel");
        var panel = Parts.Ui(dialogs.gameObject, "Panel");
        // One portrait per speaker, all under Panel in _speakers order.
        return Parts.Set(dialogs, "_panel", panel, "_text", Parts.Label(panel, "Text"), "_skipButton", Parts.Widget<Button>(panel, "Skip"),
            "_portraits", _speakers.Select(s => Parts.Widget<Image>(panel, s).gameObject).ToArray());
    }

    public static BossHealthBar BossBar(GameObject canvas)
    {
        var bar = Parts.Widget<BossHealthBar>(canvas, "Boss Health Bar");
        return Parts.Set(bar, "_healthBar", Parts.Widget<Image>(bar.gameObject, "Health"), "_iconImage", Parts.Widget<Image>(bar.gameObject, "Icon"),
            "_icons", _speakers.Skip(3).Select(Parts.Blank).ToArray());
    }

    public static CompletedWindow Completed(GameObject canvas)
    {
        var window = Window<CompletedWindow>(canvas, "Completed Window", "COMPLETED");
        // Five rows, each a Text and a Value under "Row i". Row 0's text has no key; the others
        // get localized headings.
        var texts = new Text[5];
        var values = new Text[5];
        string[] keys = { null, "Combat Style:", "Damages:", "Overall:", "Points Earned:" };
        for (int i = 0; i < 5; i++)
        {
            var row = Parts.Ui(window.gameObject, "Row " + i);
            texts[i] = Parts.Label(row, "Text", keys[i]);
            values[i] = Parts.Label(row, "Value");
        }

        // Passing true also finds inactive objects, which matters because Window creates the
        // window inactive. Header is the first Text that Window adds.
        return Parts.Set(window, "_headerText", window.GetComponentInChildren<Text>(true), "_texts", texts, "_values", values,
            "_rankColors", new[] { Color.gray, Color.white, new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 0) },
            "_record", Parts.Label(window.gameObject, "Record", "RECORD").gameObject, "_death", Parts.Label(window.gameObject, "Death", "DEATH").gameObject,
            "_recordTip", Parts.Label(window.gameObject, "Record Tip", "Points Tip").gameObject,
            "_nextLevelButton", Parts.Widget<Button>(window.gameObject, "Next Level"), "_rankAudio", Parts.Part<AudioSource>(window.gameObject, "Rank Audio"));
    }

    public static DefeatedWindow Defeated(GameObject canvas)
    {
        var window = Window<DefeatedWindow>(canvas, "Defeated Window", "DEFEATED");
        // The video button gets its own Image, Animator and an icon child.
        var video = Parts.Widget<Button>(window.gameObject, "Video");
        Parts.Add<Image>(video.gameObject);
        Parts.Add<Animator>(video.gameObject);
        Parts.Widget<Image>(video.gameObject, "Icon");
        return Parts.Set(window, "_text", Parts.Label(window.gameObject, "Text", "Defeat Tip"), "_tipText", Parts.Label(window.gameObject, "Tip", "Revive Tip"),
            "_videoButton", video);
    }

    /// <summary>
    /// Shared end-window frame. The window object starts inactive and holds its header, black
    /// backdrop, exit and restart buttons, and audio.
    /// </summary>
    private static T Window<T>(GameObject canvas, string name, string header) where T : BaseLevelEndWindow
    {
        var window = Parts.Widget<T>(canvas, name, false);
        var go = window.gameObject;
        return Parts.Set(window, "_header", Parts.Label(go, "Header", header).transform, "_black", Parts.Widget<Image>(go, "Black"),
            "_window", go.transform, "_exitButton", Parts.Widget<Button>(go, "Exit"), "_restartButton", Parts.Widget<Button>(go, "Restart"),
            "_audio", Parts.Part<AudioSource>(go, "Audio"));
    }
}
