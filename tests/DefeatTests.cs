/*
 * Checks how a lost game plays out. The DefeatedWindow appears, and its Video button revives the
 * hero or repairs the antenna. A level whose last enemy falls after the hero's death stays lost
 * and earns no XP. Dispose resets the weapons count and energy flag in the shared cached player
 * data after each test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DefeatTests : System.IDisposable
{
    public void Dispose()
    {
        App.CachedPlayerData.WeaponsCount = 1;
        App.CachedPlayerData.IsEnergyActive = false;
    }

    private static void Revive(Game game)
    {
        // Expects exactly one DefeatedWindow. Submitting its Video button must clear GameOver
        // within 0.1 seconds and set WasRevived, and the window is hidden one second later.
        DefeatedWindow window = Object.FindObjectsOfType<DefeatedWindow>().Single();
        window.GetComponentsInChildren<Button>().First(b => b.name == "Video").OnSubmit(null);
        Assert.True(Host.RunUntil(() => !game.GameOver, 0.1f));
        Assert.True(game.WasRevived);
        Host.Run(1);
        Assert.False(window.gameObject.activeSelf);
    }

    [Fact]
    public void DeadHeroShowsTheDefeatedWindowAndTheRewardedVideoRevivesHim()
    {
        Game game = Arena.Load(2);
        HeroController hero = game.Hero;
        hero.Damage(100, Vector2.zero, false, true);
        Assert.True(Host.RunUntil(() => game.GameOver, 2));
        Assert.True(hero.Health < 0);
        Host.Run(3);
        // Three seconds after the defeat, one enemy is on the field and the keys are off. After
        // the revive, the hero is back at full health with working keys, and a second enemy
        // arrives within 2 seconds.
        Assert.Single(game.GetEnemies());
        Assert.False(hero.IsKeysEnabled);
        Revive(game);
        Assert.Equal(hero.MaxHealth, hero.Health);
        Assert.True(hero.IsKeysEnabled);
        Assert.True(Host.RunUntil(() => game.GetEnemies().Length == 2, 2));
    }

    [Fact]
    public void DestroyedAntennaEndsTheGameAndReviveRepairsIt()
    {
        Game game = Arena.Load(36);
        // Clicks through the opening until the level creates its antenna.
        Assert.True(Host.RunUntil(() =>
        {
            Host.Click();
            return game.Antena != null;
        }, 10));
        // A destroyed antenna ends the game on the very next step, even though the hero is alive.
        game.Antena.Damage(1000, Vector2.zero, false, true);
        Host.Step();
        Assert.True(game.GameOver);
        Assert.True(game.Hero.Health > 0);
        Revive(game);
        Assert.Equal(game.Antena.MaxHealth, game.Antena.Health);
    }

    [Fact]
    public void ADefeatedHeroDoesNotCompleteTheLevelWhenTheLastEnemyFallsAfterHim()
    {
        Game game = Arena.Load(14);
        int xp = App.LoadPlayerData().XpPoints;
        Assert.True(Host.RunUntil(() =>
        {
            Host.Click();
            return game.GetEnemies().Length > 0;
        }, 10));
        // Killing the enemy and then the hero in the same frame must still lose the level: no
        // CompletedWindow appears and the saved XP stays the same.
        game.GetEnemies()[0].Damage(1000, Vector2.zero, false, true, 0);
        game.Hero.Damage(100, Vector2.zero, false, true);
        Host.Run(5);
        Host.Click();
        Host.Run(2);
        Assert.True(game.GameOver);
        Assert.Empty(Object.FindObjectsOfType<CompletedWindow>());
        Assert.Equal(xp, App.LoadPlayerData().XpPoints);
    }
}
