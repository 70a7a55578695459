/*
 * Tests for Time.timeScale. The first covers a slow-motion moment on the final kill of a spawned
 * wave. The second covers energy focus, which halves time, doubles the hero animator's speed,
 * drains energy until spent, and is frozen by a pause that sets the scale to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimeScaleTests
{
    [Fact]
    public void WeaponKillOfTheLastEnemyOfASpawnedWaveSlowsTimeForAMoment()
    {
        Game game = Arena.Load(2);
        Host.Step();
        // The first kill, made with last argument 0, must leave the scale at 1. The test then
        // waits up to 3 s for exactly one living enemy.
        game.GetEnemies()[0].Damage(100, Vector2.zero, false, true, 0);
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Host.RunUntil(() => game.GetEnemies().Length == 1 && game.GetEnemies()[0].Health > 0, 3));
        Host.Step();
        game.GetEnemies()[0].Damage(100, Vector2.zero, false, true, 2);
        // The kill made with last argument 2 drops the scale to 0.2. It still holds after 0.9 s of
        // running and is back to 1 by 1.1 s.
        Assert.Equal(0.2f, Time.timeScale);
        Host.Run(0.9f);
        Assert.Equal(0.2f, Time.timeScale);
        Host.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EnergyFocusSlowsTheWorldUntilTheEnergyIsSpentAndPauseStopsTime()
    {
        Game game = Arena.Load(22);
        HeroController hero = game.Hero;
        Animator animator = hero.GetComponent<Animator>();
        Assert.True(App.CachedPlayerData.IsEnergyActive);
        game.SwitchEnergyFocus();
        // With no energy the switch leaves the scale at 1.
        Assert.Equal(1, Time.timeScale);
        hero.Energy = 1;
        game.SwitchEnergyFocus();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(2, animator.speed);
        Host.Run(2);
        // Energy fell from 1 to 0.6 over 2 s of running, which is 0.2 per second. The pause keeps
        // it at 0.6, and the remaining 0.6 runs out within the 3.1 s wait that ends with the scale
        // back at 1.
        Assert.Equal(0.6f, hero.Energy, 2);
        game.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.name == "Pause");
        Host.Run(1);
        Assert.Equal(0.6f, hero.Energy, 2);
        game.Pause();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.DoesNotContain(Object.FindObjectsOfType<Text>(), t => t.name == "Pause");
        Assert.True(Host.RunUntil(() => Time.timeScale == 1, 3.1f));
        Assert.Equal(0, hero.Energy);
        Assert.Equal(1, animator.speed);
        // Clearing IsEnergyActive stops the focus from starting even with full energy.
        App.CachedPlayerData.IsEnergyActive = false;
        hero.Energy = 1;
        game.SwitchEnergyFocus();
        Assert.Equal(1, Time.timeScale);
    }
}
