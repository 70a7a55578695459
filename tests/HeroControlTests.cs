/*
 * Drives the hero through the input axes and keys that Host fakes. It checks walking, turning,
 * attacks, jumps, shots, weapon cycling, charge effects, energy and pause, and that disabled keys
 * do nothing. Tap sets an axis for one step and clears it for the next, giving one press and one
 * release; Arena.Hold keeps an axis set for a given time. Each test that writes WeaponsCount or
 * IsEnergyActive in the cached player data restores it before it ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroControlTests
{
    private static void Tap(string axis, float value = 1)
    {
        Host.SetAxis(axis, value);
        Host.Step();
        Host.SetAxis(axis, 0);
        Host.Step();
    }

    [Fact]
    public void HeroWalksTurnsAttacksJumpsAndShoots()
    {
        HeroController hero = Arena.Quiet();
        Animator animator = hero.GetComponent<Animator>();
        // Holding left for 0.5 s takes the hero from the origin to between x -3 and -2 and turns
        // him left. Holding right for 0.1 s turns him back.
        Arena.Hold("Horizontal", 0.5f, -1);
        Assert.InRange(hero.transform.position.x, -3, -2);
        Assert.False(hero.IsRight);
        Arena.Hold("Horizontal", 0.1f);
        Assert.True(hero.IsRight);
        Host.SetAxis("Attack", 1);
        Host.Run(0.1f);
        Assert.True(Arena.In(hero, "Attack 0"));
        Host.SetAxis("Attack", 0);
        Host.Run(0.6f);
        Tap("Jump");
        Assert.True(Host.RunUntil(() => hero.transform.position.y > 2, 0.5f));
        Host.Run(1);
        Tap("Special");
        Assert.True(animator.GetBool("Special Trigger"));
        // An enemy placed 6 units ahead of the hero must drop below its Lower health of 3 after
        // 0.3 s of Fire.
        EnemyController enemy = Arena.Enemy(EnemyType.Lower, hero.transform.position.x + 6);
        Arena.Hold("Fire", 0.3f);
        Assert.True(enemy.Health < 3);
    }

    [Fact]
    public void HeroOutsideTheGameSceneWalksOnKeys()
    {
        Setup.Engine();
        HeroController hero = null;
        Host.Build(() => hero = Prefabs.Hero());
        Arena.Hold("Horizontal", 0.5f);
        Assert.True(hero.transform.position.x > 2);
    }

    [Fact]
    public void QuickSecondTapForwardGivesTwiceForward()
    {
        HeroController hero = Arena.Quiet();
        Animator animator = hero.GetComponent<Animator>();
        Host.Run(0.3f);
        // Two right taps 0.3 s apart are too slow to count, and a left tap between right taps
        // breaks the pair. Only two quick right taps in a row set 2x Forward.
        Tap("Horizontal");
        Host.Run(0.3f);
        Tap("Horizontal");
        Assert.False(animator.GetBool("2x Forward"));
        Tap("Horizontal", -1);
        Tap("Horizontal");
        Assert.False(animator.GetBool("2x Forward"));
        Tap("Horizontal");
        Assert.True(animator.GetBool("2x Forward"));
    }

    [Fact]
    public void ShotsHitTheNearestEnemyInFrontWhileTheShootStateShows()
    {
        HeroController hero = Arena.Quiet();
        // Of an enemy behind the hero, one on the ground ahead and a FlyingThorn further ahead,
        // only the flying one is hurt.
        EnemyController behind = Arena.Enemy(EnemyType.Lower, -3);
        EnemyController ground = Arena.Enemy(EnemyType.Lower, 5);
        EnemyController flying = Arena.Enemy(EnemyType.FlyingThorn, 8);
        Host.SetAxis("Fire", 1);
        Host.Run(0.1f);
        Assert.True(hero.GetComponent<Animator>().GetBool("Shoot State"));
        Host.Run(0.2f);
        Assert.True(flying.Health < 2);
        Assert.Equal(3, behind.Health);
        Assert.Equal(3, ground.Health);
    }

    [Fact]
    public void HoldingAChargeShowsItsEnergyOnlyWithTheUpgrade()
    {
        HeroController hero = Arena.Quiet();
        GameObject sword = Arena.Part(hero, "Sword Energy Ready");
        GameObject gun = Arena.Part(hero, "Shoot Energy Ready");
        // Without the charge upgrades, holding Attack and then Fire for 1.5 s each shows neither
        // energy effect.
        Arena.Hold("Attack", 1.5f);
        Arena.Hold("Fire", 1.5f);
        Assert.False(sword.activeSelf || gun.activeSelf);
        Dictionary<string, int> upgrades = new Dictionary<string, int>(App.CachedPlayerData.Upgrades);
        upgrades["Sword Charge Attack"] = 1;
        upgrades["Gun Charge"] = 1;
        // The hero's private _upgrades is replaced with a copy that has both charge upgrades, so
        // the cached player data is left as it was.
        Host.SetField(hero, "_upgrades", upgrades);
        Host.SetAxis("Attack", 1);
        // The sword effect appears between 1 and 1.3 s of holding Attack, and goes away once
        // Attack is released.
        Host.Run(1);
        Assert.False(sword.activeSelf);
        Host.Run(0.3f);
        Assert.True(sword.activeSelf);
        Tap("Attack", 0);
        Assert.False(sword.activeSelf);
        Host.SetAxis("Fire", 1);
        Host.Run(1.3f);
        Assert.True(gun.activeSelf);
        Tap("Fire", 0);
        Assert.False(gun.activeSelf);
    }

    [Fact]
    public void VerticalCyclesTheWeaponsOwned()
    {
        HeroController hero = Arena.Quiet();
        int count = App.CachedPlayerData.WeaponsCount;
        // With one weapon owned, Vertical keeps index 0. With three it wraps in both directions:
        // up gives 1, two downs give 0 then 2, up from 2 gives 0, and down from 0 gives the
        // scythe, index 2, whose attack plays Attack 2.
        App.CachedPlayerData.WeaponsCount = 1;
        Tap("Vertical");
        Assert.Equal(0, hero.WeaponIndex);
        App.CachedPlayerData.WeaponsCount = 3;
        Tap("Vertical");
        Assert.Equal(1, hero.WeaponIndex);
        Tap("Vertical", -1);
        Tap("Vertical", -1);
        Assert.Equal(2, hero.WeaponIndex);
        Tap("Vertical");
        Assert.Equal(0, hero.WeaponIndex);
        Tap("Vertical", -1);
        Assert.True(Arena.Part(hero, "Scythe").activeSelf);
        Assert.False(Arena.Part(hero, "Sword").activeSelf);
        Tap("Attack");
        Assert.True(Arena.In(hero, "Attack 2"));
        App.CachedPlayerData.WeaponsCount = count;
    }

    [Fact]
    public void EnergyAndPauseKeysSwitchTheGameOnEachPress()
    {
        HeroController hero = Arena.Quiet();
        bool energy = App.CachedPlayerData.IsEnergyActive;
        App.CachedPlayerData.IsEnergyActive = true;
        // With energy active and Energy at 1, the first press halves Time.timeScale and doubles
        // the hero's Animator speed, and a second press restores a scale of 1.
        hero.Energy = 1;
        Tap("Energy");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(2, hero.GetComponent<Animator>().speed);
        Tap("Energy");
        Assert.Equal(1, Time.timeScale);
        // Holding Escape pauses the game with time scale 0, and a tap on the Pause axis resumes
        // it.
        Host.SetKey(KeyCode.Escape, true);
        Host.Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        Host.SetKey(KeyCode.Escape, false);
        Host.Step();
        Tap("Pause");
        Assert.Equal(1, Time.timeScale);
        App.CachedPlayerData.IsEnergyActive = energy;
    }

    [Fact]
    public void DisabledKeysDoNothing()
    {
        HeroController hero = Arena.Quiet();
        hero.IsKeysEnabled = false;
        // With keys disabled, every axis held for 0.5 s leaves the hero standing at the origin
        // with weapon 0 and the game unpaused.
        foreach (string axis in new[] { "Horizontal", "Attack", "Special", "Jump", "Fire", "Vertical", "Pause" })
        {
            Host.SetAxis(axis, 1);
        }
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, hero.transform.position);
        Assert.True(Arena.In(hero, "Stand"));
        Assert.Equal(0, hero.WeaponIndex);
        Assert.Equal(1, Time.timeScale);
    }
}
