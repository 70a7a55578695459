/*
 * Exercises the Damage methods of enemies and the hero, checking the DamageResult each call
 * returns and the health, shield, position and animator state that follow. Each test opens its
 * scene with Arena.Quiet, places enemies at given x positions, and advances simulated time with
 * Host.Run or Host.RunUntil. The bool from RunUntil is asserted, so a condition not reached within
 * the given seconds fails the test. Some tests set private fields with Host.SetField to reach
 * particular branches. One test writes upgrade levels into the shared cached player data and sets
 * them back to zero at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DamageTests
{
    [Fact]
    public void BlowsPushAndHurtUntilTheEnemyDiesAndGoes()
    {
        Arena.Quiet();
        // The enemy starts at x = 8, so the later check that x passed 8.3 shows the (3, 0) push
        // moved it further from the origin.
        EnemyController enemy = Arena.Enemy(EnemyType.Lower, 8);
        // The last argument is the weapon index, as the KilledWeaponIndex check below confirms.
        Assert.Equal(DamageResult.Normal, enemy.Damage(1, new Vector2(3, 0), false, true, 0));
        Host.Run(0.2f);
        // A Lower enemy has 3 health here, so one blow of 1 leaves 2.
        Assert.Equal(2, enemy.Health);
        Assert.True(enemy.transform.position.x > 8.3f);
        Assert.True(Arena.In(enemy, "Hit"));
        // A blow of 2 on the remaining 2 health is lethal, and the index of the killing weapon is
        // stored in KilledWeaponIndex.
        enemy.Damage(2, Vector2.zero, false, true, 2);
        Assert.Equal(2, enemy.KilledWeaponIndex);
        // Health drops below zero only some time after the lethal blow. The enemy leaves Game's
        // enemy list before its object is destroyed, and Unity's overloaded equality then makes it
        // compare equal to null.
        Assert.True(Host.RunUntil(() => enemy.Health < 0, 3));
        Assert.Empty(Game.Instance.GetEnemies());
        Assert.True(Host.RunUntil(() => enemy == null, 3));
    }

    [Fact]
    public void ShieldTakesTheBlowsItBlocksUntilItBreaks()
    {
        Arena.Quiet();
        EnemyController shield = Arena.Enemy(EnemyType.Shield, 8);
        // While the shield holds, a blow is Nullified and comes off the shield instead of health.
        // Here 3 - 1 = 2, which fits the 1.5 * 2 shield that EnemyHealthFollowsTheDifficulty gives
        // at difficulty 1.
        Assert.Equal(DamageResult.Nullified, shield.Damage(1, Vector2.zero, false, true, 0));
        Assert.Equal(2, shield.Shield);
        // A blow of 2 against the 2 that are left breaks the shield without touching health, which
        // stays at 4, and hides the Shield child object.
        shield.Damage(2, Vector2.zero, false, true, 0);
        Assert.Equal(4, shield.Health);
        Assert.False(Arena.Part(shield, "Shield").activeSelf);
        // Once the shield is broken, blows reach health again: 4 - 1 = 3.
        Assert.Equal(DamageResult.Normal, shield.Damage(1, Vector2.zero, false, true, 0));
        Assert.Equal(3, shield.Health);
        // On a RedShield enemy, only the weapon index stored in _shieldAttackedWeaponIndex (set to
        // 1 here) cuts the shield. Weapon 0 is Blocked and leaves the shield at 6, while weapon 1
        // is Nullified and takes it to 5 without touching health.
        EnemyController red = Host.SetField(Arena.Enemy(EnemyType.RedShield, 8), "_shieldAttackedWeaponIndex", 1);
        Assert.Equal(DamageResult.Blocked, red.Damage(1, Vector2.zero, false, true, 0));
        Assert.Equal(6, red.Shield);
        Assert.Equal(DamageResult.Nullified, red.Damage(1, Vector2.zero, false, true, 1));
        Assert.Equal(5, red.Shield);
        Assert.Equal(4, red.Health);
    }

    [Fact]
    public void WrongWeaponsKickBack()
    {
        Arena.Quiet();
        EnemyController lava = Arena.Enemy(EnemyType.Lava, 8);
        // Lava yields only to weapon 1. The gun (-1), weapon 0 and weapon 2 all get Kickback and
        // leave its health at 4.
        foreach (int weapon in new[] { -1, 0, 2 })
        {
            Assert.Equal(DamageResult.Kickback, lava.Damage(1, Vector2.zero, false, true, weapon));
        }
        Assert.Equal(4, lava.Health);
        Assert.Equal(DamageResult.Normal, lava.Damage(1, Vector2.zero, false, true, 1));
        Assert.Equal(3, lava.Health);
        // With _reverseAttackedWeaponIndex set on a Lower enemy, the gun index -1 now kicks back
        // while weapon 0 lands, taking health from 3 to 2.
        EnemyController lower = Host.SetField(Arena.Enemy(EnemyType.Lower, 8), "_reverseAttackedWeaponIndex", true);
        Assert.Equal(DamageResult.Kickback, lower.Damage(1, Vector2.zero, false, true, -1));
        Assert.Equal(DamageResult.Normal, lower.Damage(1, Vector2.zero, false, true, 0));
        Assert.Equal(2, lower.Health);
    }

    [Fact]
    public void HeroDamageFollowsTheDifficultyAndMissesHimWhileHeLies()
    {
        HeroController hero = Arena.Quiet();
        float health = hero.Health;
        // Three blows of 1 cost 3.5 health in total over difficulties 0, 1 and 2, so the hero's
        // loss scales with difficulty. The loop leaves CurrentDifficulty at 2 for the rest of the
        // test.
        foreach (int difficulty in new[] { 0, 1, 2 })
        {
            App.CurrentDifficulty = difficulty;
            hero.Damage(1, Vector2.zero, false, true);
        }
        Assert.Equal(health - 3.5f, hero.Health);
        // The (1, 5) push throws the hero until he lies (IsSleep). At difficulty 2 this 0.5 blow
        // costs 1, which brings the total loss to the 4.5 checked below.
        hero.Damage(0.5f, new Vector2(1, 5), false, true);
        Assert.True(Host.RunUntil(() => hero.IsSleep, 3));
        // While he lies, Damage returns Block and costs no health.
        Assert.Equal(DamageResult.Block, hero.Damage(1, Vector2.zero, false, true));
        Assert.Equal(health - 4.5f, hero.Health);
        Host.Run(2);
        // After 2 more seconds a blow of 100 kills him, and his Animator is then found running at
        // half speed.
        hero.Damage(100, Vector2.zero, false, true);
        Assert.True(Host.RunUntil(() => hero.Health < 0, 3));
        Assert.Equal(0.5f, hero.GetComponent<Animator>().speed);
    }

    [Fact]
    public void UpwardBlowsLiftOrKnockAwayAndDownwardOnesBounce()
    {
        Arena.Quiet();
        EnemyController lifted = Arena.Enemy(EnemyType.Bull, 8);
        EnemyController knocked = Arena.Enemy(EnemyType.Bull, -8);
        // Both blows do zero damage, so only the push counts. The (2, 4) push with the last flag
        // true lifts the first Bull almost straight up near x = 8. The (6, 4) push with the flag
        // false sends the second along the ground past x = -8.3, keeping it between heights 0 and
        // 1.
        lifted.Damage(0, new Vector2(2, 4), false, true);
        knocked.Damage(0, new Vector2(6, 4), false, false);
        Assert.True(Host.RunUntil(() => lifted.transform.position.y > 3, 1));
        Assert.Equal(8, lifted.transform.position.x, 0.5f);
        Assert.InRange(knocked.transform.position.y, 0, 1);
        Assert.True(knocked.transform.position.x < -8.3f);
        // The downward (0, -20) push, with the third flag true, drives the lifted Bull below -0.5
        // and then bounces it back above 1.5.
        lifted.Damage(0, new Vector2(0, -20), true, true);
        Assert.True(Host.RunUntil(() => lifted.transform.position.y < -0.5f, 1));
        Assert.True(Host.RunUntil(() => lifted.transform.position.y > 1.5f, 1));
        // Both Bulls first end lying, then stand up again within 5 more seconds.
        Assert.True(Host.RunUntil(() => lifted.IsSleep && knocked.IsSleep, 3));
        Assert.True(Host.RunUntil(() => lifted.IsStandState && knocked.IsStandState, 5));
    }

    [Fact]
    public void AHitWithAPushFreesAHeldHeroWhoCannotTurnMeanwhile()
    {
        HeroController hero = Arena.Quiet();
        EnemyController dog = Arena.Enemy(EnemyType.Dog, 1);
        // The dog is marked as attacking in a loop, and LoopedDamage sets the hero's
        // LoopedDamageIndex to 1.
        dog.IsLoopedAttack = true;
        hero.LoopedDamage(dog, 1, true);
        Host.Run(0.1f);
        // While he is held, holding Horizontal to the right does not turn him.
        Assert.False(hero.IsRight);
        Arena.Hold("Horizontal", 0.2f);
        Assert.False(hero.IsRight);
        // A blow with no push keeps him held. The next one, with a (2, 0) push, clears the index
        // to 0 and ends the dog's looped attack.
        hero.Damage(1, Vector2.zero, false, true);
        Assert.Equal(1, hero.LoopedDamageIndex);
        hero.Damage(1, new Vector2(2, 0), false, true);
        Assert.Equal(0, hero.LoopedDamageIndex);
        Assert.False(dog.IsLoopedAttack);
    }

    [Fact]
    public void AnAnimatedDamageHoldsItsVictim()
    {
        HeroController hero = Arena.Quiet();
        EnemyController enemy = Arena.Enemy(EnemyType.Bull, 8);
        RuntimeAnimatorController controller = enemy.GetComponent<Animator>().runtimeAnimatorController;
        // Adds a Thrown state to the Bull's animator that leads on to Stand, and a transition into
        // it on the Animated Damage 2 trigger, which AnimatedAttack with index 2 is expected to
        // fire.
        controller.AddState("Thrown", 2, false, "Animated Damage").SetNext("Stand");
        controller.AddTransition(null, "Thrown").OnTrigger("Animated Damage 2");
        // The hero at the origin pulls the Bull from x = 8 to x = 1.5, where it faces left.
        hero.AnimatedAttack(enemy, 2, 1.5f);
        Host.Run(0.5f);
        Assert.Equal(1.5f, enemy.transform.position.x, 0.1f);
        Assert.False(enemy.IsRight);
        enemy.IsRight = true;
        // A normal blow during the held animation lands on health (8 - 1 = 7), but it does not
        // turn the victim, lift it off the ground or stop the Thrown state.
        Assert.Equal(DamageResult.Normal, enemy.Damage(1, new Vector2(6, 4), false, true));
        Host.Run(0.5f);
        Assert.False(enemy.IsRight);
        Assert.Equal(0, enemy.transform.position.y);
        Assert.Equal(7, enemy.Health);
        Assert.True(Arena.In(enemy, "Thrown"));
    }

    [Fact]
    public void EnemyHealthFollowsTheDifficulty()
    {
        foreach (int difficulty in new[] { 0, 1, 2 })
        {
            Arena.Quiet(difficulty);
            EnemyController enemy = Arena.Enemy(EnemyType.Shield, 8);
            // At difficulty d, the Shield type has max health 2 << d and shield 1.5 * 2^d: 2, 4, 8
            // and 1.5, 3, 6.
            Assert.Equal(2 << difficulty, enemy.MaxHealth);
            Assert.Equal(1.5f * (1 << difficulty), enemy.Shield);
        }
    }

    [Fact]
    public void UpgradesRaiseTheDamageOfTheirWeapon()
    {
        Arena.Quiet();
        Dictionary<string, int> upgrades = App.CachedPlayerData.Upgrades;
        // The names are indexed by weapon + 1 because the gun is weapon -1.
        string[] names = { "Gun Damage", "Sword Damage", "Hammer Damage", "Scythe Damage" };
        for (int weapon = -1; weapon < 3; weapon++)
        {
            // Each weapon's damage upgrade gets level weapon + 2: gun 1, sword 2, hammer 3, scythe
            // 4.
            upgrades[names[weapon + 1]] = weapon + 2;
        }
        for (int weapon = -1; weapon < 3; weapon++)
        {
            EnemyController enemy = Arena.Enemy(EnemyType.Bull, 8);
            enemy.Damage(1, Vector2.zero, false, true, weapon);
            // A fresh Bull with 8 health loses 1.25 + 0.25 * (weapon + 1) from a blow of 1. That
            // is 1.25 for the gun, rising to 2 for the scythe.
            Assert.Equal(8 - 1.25f - 0.25f * (weapon + 1), enemy.Health);
        }
        // The dictionary belongs to the shared cached player data, so the levels are set back to
        // zero for the tests that follow.
        foreach (string name in names)
        {
            upgrades[name] = 0;
        }
    }
}
