/*
 * Drives scenes in fixed 1/60-second steps and prints a log of what changes: scene switches,
 * spawns and kills, waves, dialogs, health, pause, weapon, boss bar and end windows. Run goes from
 * the splash scene to the menu, picks the difficulty, loads Game, then loops applying the script,
 * stepping and calling Watch until Done or the time limit. Watch compares the game against the
 * fields below and prints only differences. It also marks the script anchors wave, go, dialog and
 * window at the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Report
{
    private const float Frame = 1f / 60f;

    private readonly Script _script;
    private readonly HashSet<EnemyController> _enemies = new HashSet<EnemyController>();
    private string _scene;
    /// <summary>
    /// Stays -1 until the Game loop starts. Until then, log lines carry no timestamp and reaching
    /// Menu does not count as done.
    /// </summary>
    private float _time = -1;
    private Dialog _dialog;
    /// <summary>
    /// NaN differs from every value, itself included, so the first reading after a reset is always
    /// printed.
    /// </summary>
    private float _leftWall = float.NaN;
    private float _health = float.NaN;
    private float _antenaHealth = float.NaN;
    private bool _go;
    private bool _bossBar;
    private float _windowTime = -1;
    private bool _windowPrinted;
    private bool _paused;
    private int _weapon;
    private float _timeScale = 1;
    private string _cartoon;
    private Game _game;

    public Report(Script script)
    {
        _script = script;
    }

    public bool Done { get; private set; }

    public void Run(int level, int difficulty, float limit)
    {
        SceneManager.LoadScene("First");
        // Steps at most 60 seconds of frames while waiting for the first scene to hand over to
        // Menu.
        for (float splash = 0; Host.SceneName != "Menu" && splash < 60; splash += Frame)
        {
            Watch();
            Host.Step(Frame);
        }

        Watch();
        Print("menu: cloud save " + App.SyncPlayerDataWithCloud());
        var values = Object.FindObjectsOfType<ButtonValues>().Single(b => b.name == "Difficulty");
        values.ValueChanged += index => App.CurrentDifficulty = index;
        // Each difficulty step is a pair of Press calls, true then false, one frame each.
        // Difficulty 2 therefore takes four frames.
        for (int i = 0; i < difficulty * 2; i++)
        {
            Script.Press(values.GetComponent<Button>(), i % 2 == 0);
            Host.Step(Frame);
        }

        Print("menu: the player chooses level " + (level + 1) + ", " + values.GetComponentInChildren<Text>().text);
        App.CurrentGameLevel = level;
        SceneLoader.LoadScene("Game");
        // Watch runs as the loop's step after the time advances, so each frame's changes are
        // logged with the new time.
        for (_time = 0; !Done && _time < limit; Watch())
        {
            _script.Apply(_time);
            Host.Step(Frame);
            _time += Frame;
        }

        if (!Done)
        {
            Print("time limit reached");
        }
    }

    public void Samples(float seconds)
    {
        SceneManager.LoadScene("DOTween Samples");
        var parts = new[] { "Cube A", "Cube B", "Target" }.Select(name => Object.FindObjectsOfType<Transform>().Single(t => t.name == name)).ToArray();
        // The extra half frame absorbs rounding in the summed 1/60 steps, so the frame at seconds
        // runs exactly once.
        for (_time = 0; _time < seconds + Frame / 2; _time += Frame)
        {
            // Prints on every 30th frame, half a second apart, counting frames by rounding instead
            // of testing the float time.
            if (Mathf.RoundToInt(_time / Frame) % 30 == 0)
            {
                Print(string.Join(", ", parts.Select(t => t.name + " " + t.position)) + ", rotation " + parts[2].eulerAngles + ", scale " + parts[2].localScale);
            }

            Host.Step(Frame);
        }
    }

    private void Watch()
    {
        var game = Game.Instance;
        // A new scene or a new Game instance resets all tracking. Reaching Menu after the level
        // loop started ends the run.
        if (Host.SceneName != _scene || game != _game)
        {
            Done = Done || Host.SceneName == "Menu" && _time >= 0;
            _scene = Host.SceneName;
            _game = game;
            _enemies.Clear();
            _leftWall = _health = _antenaHealth = float.NaN;
            _go = _bossBar = _paused = false;
            Print("scene " + _scene);
        }

        if (Time.timeScale != _timeScale)
        {
            _timeScale = Time.timeScale;
            Print("time scale " + _timeScale.ToString("0.##"));
        }

        // Cartoon text is any Text whose parent is named "Dialog", as in the final cartoons scene.
        // Empty text is ignored.
        var cartoon = Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.transform.parent != null && t.transform.parent.name == "Dialog");
        if (cartoon != null && cartoon.text != _cartoon && cartoon.text != "")
        {
            _cartoon = cartoon.text;
            Print("cartoon: " + _cartoon);
        }

        if (game == null)
        {
            return;
        }

        var hero = game.Hero;
        var enemies = game.GetEnemies();
        // HashSet.Add returns true only for enemies not yet tracked, so each one is reported once
        // when it spawns.
        foreach (var enemy in enemies.Where(e => _enemies.Add(e)))
        {
            Print("spawned " + Name(enemy) + " at x " + enemy.transform.position.x.ToString("0.#"));
        }

        // Tracked enemies missing from the game's list are reported as killed. ToList copies the
        // set because the loop modifies it.
        foreach (var enemy in _enemies.Except(enemies).ToList())
        {
            _enemies.Remove(enemy);
            Print("killed " + Name(enemy) + " (health " + enemy.MaxHealth.ToString("0.##") + ")");
        }

        if (hero.LeftWall != _leftWall)
        {
            _leftWall = hero.LeftWall;
            // Wave number comes from the hero's left wall. With WaveRange 10 and WaveDistance 20,
            // a wall at 30 gives round(35 / 30) + 1 = 2.
            Print("wave " + (Mathf.RoundToInt((_leftWall + game.WaveRange * 0.5f) / (game.WaveRange + game.WaveDistance)) + 1) + " of " + App.GetCurrentGameLevel().Waves.Count);
            _script.Mark("wave", _time);
        }

        bool go = Object.FindObjectsOfType<Text>().Any(t => t.name == "GO");
        if (go && !_go)
        {
            Print("GO!");
            _script.Mark("go", _time);
        }

        _go = go;
        // Only cinematic dialogs mark the "dialog" anchor; the others are printed as hints.
        if (game.DialogPanel.Current != _dialog)
        {
            _dialog = game.DialogPanel.Current;
            if (_dialog != null)
            {
                Print(_dialog.Type + ": " + game.DialogPanel.GetComponentInChildren<Text>().text + (_dialog.IsCinematic ? "" : " (hint)"));
                if (_dialog.IsCinematic)
                {
                    _script.Mark("dialog", _time);
                }
            }
        }

        if (hero.Health != _health)
        {
            _health = hero.Health;
            Print("hero health " + _health.ToString("0.##"));
        }

        if (game.Antena != null && game.Antena.Health != _antenaHealth)
        {
            _antenaHealth = game.Antena.Health;
            Print("antenna health " + _antenaHealth.ToString("0.##"));
        }

        // Reports only when the bar appears or disappears, adding its fill in percent when it
        // appears.
        var bar = Object.FindObjectsOfType<BossHealthBar>().FirstOrDefault();
        if ((bar != null) != _bossBar)
        {
            _bossBar = bar != null;
            Print(_bossBar ? "boss health bar shown (" + bar.GetComponentInChildren<Image>().fillAmount * 100 + " %)" : "boss health bar hidden");
        }

        bool paused = Object.FindObjectsOfType<Text>().Any(t => t.name == "Pause");
        if (paused != _paused)
        {
            _paused = paused;
            Print(paused ? "paused" : "resumed");
        }

        // _weapon starts at 0, so the starting weapon is not printed. The index picks the name in
        // sword, hammer, scythe order.
        if (hero.WeaponIndex != _weapon)
        {
            _weapon = hero.WeaponIndex;
            Print("hero weapon " + new[] { "sword", "hammer", "scythe" }[_weapon]);
        }

        // A window's first sighting records the time and marks the "window" anchor. After more
        // than 4 seconds its content is printed once, and a hidden window resets the timer.
        var window = Object.FindObjectsOfType<BaseLevelEndWindow>().FirstOrDefault();
        if (window == null)
        {
            _windowTime = -1;
        }
        else if (_windowTime < 0)
        {
            _windowTime = _time;
            _windowPrinted = false;
            Print(Name(window) + " shows");
            _script.Mark("window", _time);
        }
        else if (_time - _windowTime > 4 && !_windowPrinted)
        {
            PrintWindow(window);
            _windowPrinted = true;
        }

        // The run is done once the window has been printed, is still shown, and no script item
        // anchored to it is still pending.
        Done = Done || _windowPrinted && window != null && !_script.Pending("window", _time);
    }

    private void PrintWindow(BaseLevelEndWindow window)
    {
        Print(Name(window) + ":");
        // Texts whose parent name starts with "Row" are grouped into one line per row; every other
        // Text gets its own line.
        foreach (var line in window.GetComponentsInChildren<Text>().GroupBy(t => t.transform.parent.name.StartsWith("Row") ? (object)t.transform.parent : t))
        {
            Print("    " + string.Join(" ", line.Select(t => t.text)));
        }

        Print("    buttons: " + string.Join(", ", window.GetComponentsInChildren<Button>().Select(Name)));

        if (window is CompletedWindow)
        {
            var data = App.LoadPlayerData();
            // Each rank value from 0 to 4 maps to D, C, B, A or S, and a negative value prints as
            // a dash.
            Print("saved: XP " + data.XpPoints + ", weapons " + data.WeaponsCount + ", energy " + data.IsEnergyActive
                + ", ranks " + string.Join(" ", data.LevelRanks.Select(r => r.Key + ":" + string.Concat(r.Value.Select(v => v < 0 ? "-" : "DCBAS"[v].ToString()))))
                + ", kills by weapon " + string.Join(" ", data.DemonsKilled.Select(k => k.Key + ":" + k.Value))
                + ", max combo " + data.MaxCombo + ", hits at once " + data.HitsAtOnce + ", played " + data.PlayedTime);
        }
    }

    private static string Name(Object item)
    {
        // Removes the "(Clone)" suffix Unity adds to instantiated copies, so names match their
        // prefabs.
        return item.name.Replace("(Clone)", "");
    }

    private void Print(string text)
    {
        // Timestamps use two decimals padded to seven characters, e.g. "[  12.50] ".
        Console.WriteLine(_time >= 0 ? "[" + _time.ToString("0.00").PadLeft(7) + "] " + text : text);
    }
}
