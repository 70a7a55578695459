/*
 * Checks the level list returned for each difficulty: 90 levels, a boss at every 15th level with
 * its health icon, the first level where each enemy type or wave feature appears, and dialogs that
 * match across difficulties. Levels sets CurrentDifficulty before reading the list. Spawns names
 * each enemy type in a wave and adds Tentacle, Antena or Aid markers, using null where a feature
 * is absent.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class LevelDataTests
{
    private static List<GameLevel> Levels(int difficulty)
    {
        App.CurrentDifficulty = difficulty;
        return App.GetCurrentGameLevels();
    }

    private static IEnumerable<string> Spawns(Wave wave)
    {
        var spawns = wave.Elements.Concat(new[] { wave.InstantElement }).Where(e => e != null).Select(e => e.EnemyType.ToString());
        return spawns.Concat(new[] { wave.TentaclesCount > 0 ? "Tentacle" : null, wave.HasAntena ? "Antena" : null, wave.HasAid ? "Aid" : null });
    }

    [Fact]
    public void NinetyLevelsIntroduceEnemiesInOrderWithSixBossesAndDialogsOnEveryDifficulty()
    {
        Setup.Engine();
        List<GameLevel> levels = Levels(0);
        Assert.Equal(90, levels.Count);
        string[] bosses = { "Tumulus", "Fighter", "Saw", "Witch", "Worm", "FinalDemon" };
        // A boss wave has BossHealthIcon >= 0 and appears exactly when l % 15 == 14. Its instant
        // element is the boss of block l / 15, and the icon equals that block: level 44 gives Saw
        // and icon 2.
        for (int l = 0; l < 90; l++)
        {
            Wave boss = levels[l].Waves.FirstOrDefault(w => w.BossHealthIcon >= 0);
            Assert.Equal(l % 15 == 14, boss != null);
            if (boss != null)
            {
                Assert.Equal(bosses[l / 15], boss.InstantElement.EnemyType.ToString());
                Assert.Equal(l / 15, boss.BossHealthIcon);
            }
        }
        var first = new Dictionary<string, int>();
        // Walking from the last level down to the first and overwriting leaves each type mapped to
        // its lowest level.
        for (int l = 89; l >= 0; l--)
        {
            foreach (string type in levels[l].Waves.SelectMany(Spawns).Where(t => t != null))
            {
                first[type] = l;
            }
        }
        var introduced = new Dictionary<string, int>
        {
            { "Lower", 0 }, { "FlyingThorn", 4 }, { "Dog", 9 }, { "Tumulus", 14 }, { "Shield", 15 }, { "Tentacle", 19 }, { "Drone", 24 },
            { "Fighter", 29 }, { "RedShield", 34 }, { "Antena", 36 }, { "Bull", 39 }, { "Saw", 44 }, { "Lava", 45 }, { "Aid", 49 },
            { "Witch", 59 }, { "Worm", 74 }, { "FinalDemon", 89 },
        };
        Assert.Equal(introduced.OrderBy(p => p.Key), first.OrderBy(p => p.Key));
        // Levels 0 and 30 have at least three waves and opening dialogs on every difficulty, with
        // the same dialogs as difficulty 0. The loop ends on difficulty 0.
        for (int d = 2; d >= 0; d--)
        {
            foreach (int l in new[] { 0, 30 })
            {
                Assert.True(Levels(d)[l].Waves.Count >= 3);
                Assert.NotEmpty(Levels(d)[l].Waves[0].Dialogs);
                Assert.Equal(levels[l].Waves.Select(w => w.Dialogs), Levels(d)[l].Waves.Select(w => w.Dialogs));
            }
        }
    }
}
