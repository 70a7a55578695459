/*
 * Plays levels through to their CompletedWindow and checks the ranks, XP and records the window
 * shows and the saved player data keeps. Values waits 4 seconds for the window to fill, then reads
 * the Value text of rows 0 to 4. Rank maps D, C, B, A, S to 0 through 4 and anything else to -1.
 * Boss loads level 14 with 2 as the second argument, optionally revives first, and kills every
 * enemy with weapon 1 on each step until the window appears.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    private static GameObject Child(Component parent, string name)
    {
        return parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    private static string[] Values(CompletedWindow window)
    {
        Host.Run(4);
        return Enumerable.Range(0, 5).Select(i => Child(Child(window, "Row " + i).transform, "Value").GetComponent<Text>().text).ToArray();
    }

    private static int Rank(string letter)
    {
        return "DCBAS".IndexOf(letter);
    }

    [Fact]
    public void LevelZeroIsPlayedThroughDialogsAndWavesToTheCompletedWindow()
    {
        Game game = Arena.Load(0, 0);
        GameLevel level = App.GetCurrentGameLevel();
        int xp = App.CachedPlayerData.XpPoints;
        var dialogs = new HashSet<Dialog>();
        var walls = new HashSet<float>();
        CompletedWindow window = null;
        // On each step this records the dialog shown and the hero's left wall, holds Fire, and
        // walks right only while a GO text is on screen. It clicks through cinematic dialogs until
        // the window appears, for at most 120 seconds.
        Assert.True(Host.RunUntil(() =>
        {
            dialogs.Add(game.DialogPanel.Current);
            walls.Add(game.Hero.LeftWall);
            Host.SetAxis("Fire", 1);
            Host.SetAxis("Horizontal", Object.FindObjectsOfType<Text>().Any(t => t.name == "GO") ? 1 : 0);
            if (game.DialogPanel.IsDialog)
            {
                Host.Click();
            }
            window = Object.FindObjectsOfType<CompletedWindow>().FirstOrDefault();
            return window != null;
        }, 120));
        Assert.False(game.GameOver);
        Assert.Superset(new HashSet<Dialog>(level.Waves.SelectMany(w => w.Dialogs).Concat(level.EndDialogs)), dialogs);
        // The hero's left wall moves through exactly -15, 25 and 65 as the waves pass.
        Assert.Equal(new[] { -15f, 25f, 65f }, walls.OrderBy(w => w));
        string[] values = Values(window);
        int[] ranks = values.Take(4).Select(Rank).ToArray();
        Assert.DoesNotContain(-1, ranks);
        // The overall rank is the rounded mean of the first three; for example B, A, S gives (2 +
        // 3 + 4) / 3 = 3, which is A.
        Assert.Equal(Mathf.RoundToInt(ranks.Take(3).Sum() / 3f), ranks[3]);
        int points = level.RankPoints[ranks[3]];
        PlayerData saved = App.LoadPlayerData();
        Assert.Equal(xp + points, saved.XpPoints);
        // The XP earned is RankPoints at the overall rank, shown with the new total after it in a
        // smaller size.
        Assert.Equal(points + "<size=36> (" + saved.XpPoints + ")</size>", values[4]);
        Assert.Equal(ranks[3], saved.LevelRanks[0][0]);
        // A first completion shows Record and hides Record Tip.
        Assert.True(Child(window, "Record").activeSelf);
        Assert.False(Child(window, "Record Tip").activeSelf);
    }

    private static string[] Boss(bool revive)
    {
        Game game = Arena.Load(14, 2);
        if (revive)
        {
            game.Revive();
        }
        Assert.True(Host.RunUntil(() =>
        {
            Host.Click();
            foreach (EnemyController enemy in game.GetEnemies())
            {
                enemy.Damage(1000, Vector2.zero, false, true, 1);
            }
            return Object.FindObjectsOfType<CompletedWindow>().Any();
        }, 30));
        return Values(Object.FindObjectsOfType<CompletedWindow>()[0]);
    }

    [Fact]
    public void RepeatsEarnAFifthRevivesLowerTheRankAndKillsCountByWeapon()
    {
        Setup.Engine();
        PlayerData data = App.CachedPlayerData;
        int hammer = data.DemonsKilled.ContainsKey(1) ? data.DemonsKilled[1] : 0;
        int xp = data.XpPoints;
        // Difficulty 2 ranks are preset to 0 for levels 0 to 13 and S (4) for level 14, so this
        // run is a repeat that cannot set a new record.
        data.LevelRanks[2] = Enumerable.Repeat(0, 14).Append(4).ToList();
        string[] values = Boss(false);
        int[] ranks = values.Take(4).Select(Rank).ToArray();
        // A repeat earns a fifth of the rank points, using integer division.
        int points = App.GetCurrentGameLevel().RankPoints[ranks[3]] / 5;
        CompletedWindow window = Object.FindObjectsOfType<CompletedWindow>()[0];
        Assert.Equal(Mathf.RoundToInt(ranks.Take(3).Sum() / 3f), ranks[3]);
        Assert.Equal(xp + points, App.LoadPlayerData().XpPoints);
        Assert.StartsWith(points + "<", values[4]);
        Assert.True(Child(window, "Record Tip").activeSelf);
        Assert.False(Child(window, "Record").activeSelf);
        Assert.False(Child(window, "Death").activeSelf);
        Assert.Equal(4, App.LoadPlayerData().LevelRanks[2][14]);
        // Removing the difficulty 2 ranks makes the revived run a first completion. The revive
        // lowers the overall rank by one, not below 0, and shows Death, and the saved list then
        // holds -1 for level 13 and the new rank for level 14.
        App.CachedPlayerData.LevelRanks.Remove(2);
        values = Boss(true);
        ranks = values.Take(4).Select(Rank).ToArray();
        window = Object.FindObjectsOfType<CompletedWindow>()[0];
        Assert.Equal(Mathf.Max(0, Mathf.RoundToInt(ranks.Take(3).Sum() / 3f) - 1), ranks[3]);
        Assert.StartsWith(App.GetCurrentGameLevel().RankPoints[ranks[3]] + "<", values[4]);
        Assert.True(Child(window, "Death").activeSelf);
        Assert.True(Child(window, "Record").activeSelf);
        PlayerData saved = App.LoadPlayerData();
        Assert.Equal(new[] { -1, ranks[3] }, saved.LevelRanks[2].Skip(13));
        // DemonsKilled for weapon 1 rises by 2 over the two runs.
        Assert.Equal(hammer + 2, saved.DemonsKilled[1]);
    }
}
