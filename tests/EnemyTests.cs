/*
 * Checks enemy behaviour in levels loaded through Arena.Level: walking up to the hero, waiting
 * while a cinematic dialog shows, and attacking the antenna in level 36 until the game is lost.
 * Walks reads the Animator's Forward bool as the sign that an enemy is moving.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    private static bool Walks(EnemyController enemy)
    {
        return enemy.GetComponent<Animator>().GetBool("Forward");
    }

    [Fact]
    public void EnemyWalksUpToTheHeroFacingHimAndHitsHim()
    {
        Game game = Arena.Level(2);
        Assert.True(Host.RunUntil(() => game.GetEnemies().Length > 0, 1));
        EnemyController enemy = game.GetEnemies()[0];
        // Level 2's first enemy appears near x = 15, faces left as it walks in, and hits the hero
        // within 8 seconds, stopping between x 0.5 and 3.
        Assert.Equal(15, enemy.transform.position.x, 0.5f);
        Host.Run(0.5f);
        Assert.True(Walks(enemy));
        Assert.False(enemy.IsRight);
        Assert.True(enemy.transform.position.x < 14);
        Assert.True(Host.RunUntil(() => game.Hero.Health < game.Hero.MaxHealth, 8));
        Assert.InRange(enemy.transform.position.x, 0.5f, 3);
    }

    [Fact]
    public void EnemiesWaitWhileACinematicDialogShows()
    {
        Game game = Arena.Level(2);
        Host.Run(1);
        EnemyController enemy = game.GetEnemies()[0];
        // A dialog built with the two-argument constructor acts as cinematic, since the hero's
        // keys go off. While it shows, the enemy neither walks nor moves, and once it is hidden
        // the enemy walks on more than one unit.
        game.DialogPanel.Show(new List<Dialog> { new Dialog("Lily", "dialog 0 0 0") });
        Host.Run(0.2f);
        float x = enemy.transform.position.x;
        Host.Run(1);
        Assert.False(Walks(enemy));
        Assert.Equal(x, enemy.transform.position.x);
        Assert.False(game.Hero.IsKeysEnabled);
        game.DialogPanel.Hide();
        Host.Run(0.5f);
        Assert.True(Walks(enemy));
        Assert.True(enemy.transform.position.x < x - 1);
    }

    [Fact]
    public void EnemyNearerToTheAntenaAttacksItUntilItFallsAndAllStop()
    {
        Setup.Engine();
        PlayerData data = App.CachedPlayerData;
        // WeaponsCount and IsEnergyActive are read before Arena.Level and written back after it,
        // so the level runs with the cached values held before it loaded.
        int weapons = data.WeaponsCount;
        bool energy = data.IsEnergyActive;
        Game game = Arena.Level(36);
        data.WeaponsCount = weapons;
        data.IsEnergyActive = energy;
        Host.Step();
        Antena antena = game.Antena;
        Assert.True(Host.RunUntil(() => antena.Health < antena.MaxHealth, 4));
        Assert.Equal(game.Hero.MaxHealth, game.Hero.Health);
        Host.Run(2);
        Assert.Contains(game.GetEnemies(), Walks);
        // Healing the hero on every check keeps him alive, so only the antenna's fall can end the
        // game. The antenna must never lie asleep, and it has up to 60 seconds to drop.
        Assert.True(Host.RunUntil(() =>
        {
            game.Hero.Heal(game.Hero.MaxHealth);
            Assert.False(antena.IsSleep);
            return antena.Health <= 0;
        }, 60));
        Host.Run(0.5f);
        // Once the game is lost, no enemy keeps walking.
        Assert.True(game.GameOver);
        Assert.DoesNotContain(game.GetEnemies(), Walks);
        Assert.True(game.Hero.Health > 0);
    }
}
