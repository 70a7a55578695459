/*
 * Builds game scenes for the tests: Load and Level open the Game scene for a level and difficulty,
 * Quiet builds it with the Game component off, and the other helpers add enemies, hold input axes
 * and inspect objects. Level and difficulty are static on App, so they are set before the scene is
 * built and its first Step runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Arena
{
    public static Game Load(int level, int difficulty = 0)
    {
        Setup.Engine();
        Scenes.Register();
        App.CurrentDifficulty = difficulty;
        App.CurrentGameLevel = level;
        SceneManager.LoadScene("Game");
        Host.Step();
        return Game.Instance;
    }

    public static Game Level(int level, int difficulty = 1)
    {
        Game game = Load(level, difficulty);
        // Also hides the opening dialog panel.
        game.DialogPanel.Hide();
        return game;
    }

    public static HeroController Quiet(int difficulty = 1)
    {
        Setup.Engine();
        Scenes.Register();
        App.CurrentDifficulty = difficulty;
        App.CurrentGameLevel = 2;
        Host.Build(Scenes.Game);
        // Disabled before the first step, so Game's own Update never runs and only what a test
        // adds acts around the hero.
        Game.Instance.enabled = false;
        Host.Step();
        return Game.Instance.Hero;
    }

    public static EnemyController Enemy(EnemyType type, float x)
    {
        EnemyController enemy = App.CreateEnemy(type);
        enemy.transform.position = new Vector3(x, 0, 0);
        Game.Instance.AddEnemy(enemy);
        Host.Step();
        return enemy;
    }

    public static void Hold(string axis, float seconds, float value = 1)
    {
        Host.SetAxis(axis, value);
        Host.Run(seconds);
        Host.SetAxis(axis, 0);
        Host.Step();
    }

    public static GameObject Part(Component owner, string name)
    {
        // Searches inactive children too; First throws when no child has the name.
        return owner.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    public static bool In(BasePersonController person, string state)
    {
        // Reads animator layer 0 only.
        return person.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }
}
