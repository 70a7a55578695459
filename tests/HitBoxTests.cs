/*
 * Checks hit detection through health values, the StyleCalculator of Game.Instance and achievement
 * data. A hero swing that reaches many enemies at once, an enemy blow that hurts the hero but not
 * its fellows, a wrong-weapon blow that hurts the hero instead, and a dog's hold broken by
 * repeated attack presses are each played out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HitBoxTests
{
    [Fact]
    public void HeroBlowHitsEveryEnemyInReachOnceAndEarnsStyle()
    {
        Arena.Quiet();
        List<EnemyController> enemies = new List<EnemyController>();
        for (int i = 0; i < 11; i++)
        {
            // Eleven Bulls packed between x 1 and 1.5, plus an antenna at x 1, all within reach of
            // the hero's swing from the origin.
            enemies.Add(Arena.Enemy(EnemyType.Bull, 1 + i * 0.05f));
        }
        Antena antena = Object.Instantiate(Resources.Load<Antena>("Antena"));
        antena.transform.position = new Vector3(1, 0, 0);
        Host.SetAxis("Attack", 1);
        Host.Run(0.6f);
        // The swing takes every Bull from 8 to 7 exactly once and leaves the antenna whole. It
        // counts a combo of 11, which also updates the HitsAtOnce achievement to at least 11.
        Assert.All(enemies, e => Assert.Equal(7, e.Health));
        Assert.Equal(antena.MaxHealth, antena.Health);
        Assert.True(Game.Instance.StyleCalculator.Points > 0);
        Assert.Equal(11, Game.Instance.StyleCalculator.Combo);
        PlayerData data = new PlayerData();
        App.UpdateAchievementData(data);
        Assert.True(data.HitsAtOnce >= 11);
        // Releasing and pressing Attack again starts a new swing that hits each Bull once more,
        // down to 6.
        Host.SetAxis("Attack", 0);
        Host.Step();
        Host.SetAxis("Attack", 1);
        Host.Run(0.3f);
        Assert.All(enemies, e => Assert.Equal(6, e.Health));
    }

    [Fact]
    public void EnemyBlowHitsTheHeroButNotItsFellows()
    {
        HeroController hero = Arena.Quiet();
        EnemyController enemy = Arena.Enemy(EnemyType.Lower, 1.5f);
        EnemyController fellow = Arena.Enemy(EnemyType.Lower, 0.5f);
        // The fellow at x 0.5 stands between the hero and the attacker at 1.5, yet both enemies
        // keep their full health of 3.
        Assert.True(Host.RunUntil(() => hero.Health < hero.MaxHealth, 5));
        Assert.Equal(3, fellow.Health);
        Assert.Equal(3, enemy.Health);
    }

    [Fact]
    public void BlowOfTheWrongWeaponKicksTheHeroBack()
    {
        HeroController hero = Arena.Quiet();
        EnemyController lava = Arena.Enemy(EnemyType.Lava, 1.5f);
        Host.SetAxis("Attack", 1);
        // A sword blow on Lava puts the hero into Hit, leaves Lava at 4 and earns no style points.
        Assert.True(Host.RunUntil(() => Arena.In(hero, "Hit"), 0.5f));
        Assert.Equal(4, lava.Health);
        Assert.Equal(0, Game.Instance.StyleCalculator.Points);
    }

    [Fact]
    public void DogHoldsTheHeroUntilAttackIsPressedEnough()
    {
        HeroController hero = Arena.Quiet();
        EnemyController dog = Arena.Enemy(EnemyType.Dog, 1.2f);
        Assert.True(Host.RunUntil(() => hero.LoopedDamageIndex == 1, 5));
        Assert.True(dog.IsLoopedAttack);
        Assert.True(Arena.In(hero, "Looped"));
        Assert.True(Arena.In(dog, "Bite"));
        // Six press-and-release pairs, one step each, are needed: the hold is still checked as
        // active before each pair and is gone after the sixth, with the dog left at health 1.
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(1, hero.LoopedDamageIndex);
            Host.SetAxis("Attack", 1);
            Host.Step();
            Host.SetAxis("Attack", 0);
            Host.Step();
        }
        Assert.Equal(0, hero.LoopedDamageIndex);
        Assert.False(dog.IsLoopedAttack);
        Assert.Equal(1, dog.Health);
        Host.Run(0.5f);
        Assert.True(Arena.In(hero, "Stand"));
    }
}
