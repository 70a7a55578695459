/*
 * Exercises each boss type in a quiet arena where only the enemy placed by Arena.Enemy acts. Time
 * moves through Host.Run or RunUntil, often at a fixed step, and the tests check positions,
 * colliders, animator states and shots. Shot looks for unparented projectiles not owned by the
 * hero within half a unit of x, and closures count entries into an attack state by its rising
 * edge.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class BossTests
{
    private static Vector3 At(Component component)
    {
        return component.transform.position;
    }

    private static bool Shot(HeroController hero, float x)
    {
        return Object.FindObjectsOfType<FlyingHitElement>().Any(p => p.transform.parent == null && p.OwnerPerson != hero && Mathf.Abs(At(p).x - x) < 0.5f);
    }

    [Fact]
    public void FighterStaysInItsZoneAndLetsTheHeroPassWhileAnimated()
    {
        HeroController hero = Arena.Quiet();
        EnemyController fighter = Arena.Enemy(EnemyType.Fighter, 5);
        // The hero stands at x 20, yet after 4 seconds the fighter must stop between 11.5 and
        // 12.1, still flagged as walking forward.
        hero.RightWall = 30;
        hero.transform.position = new Vector3(20, 0, 0);
        Host.Run(4);
        Assert.InRange(At(fighter).x, 11.5f, 12.1f);
        Assert.True(fighter.GetComponent<Animator>().GetBool("Forward"));
        // While an added Throw state tagged Animated plays, the collider is off; 1.1 seconds later
        // it is back on.
        fighter.GetComponent<Animator>().runtimeAnimatorController.AddState("Throw", 1, false, "Animated").SetNext("Stand");
        fighter.GetComponent<Animator>().Play("Throw");
        Host.Step();
        Assert.False(fighter.GetComponent<Collider2D>().enabled);
        Host.Run(1.1f);
        Assert.True(fighter.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void FighterKeepsAttackingAfterEveryCombo()
    {
        HeroController hero = Arena.Quiet();
        EnemyController fighter = Arena.Enemy(EnemyType.Fighter, 3);
        int attacks = 0;
        bool attacking = false;
        // Samples 30 times a second; healing each frame keeps the hero alive so eight attacks can
        // follow one another.
        Host.RunUntil(() =>
        {
            hero.Heal(5);
            attacks += !attacking && Arena.In(fighter, "Attack") ? 1 : 0;
            attacking = Arena.In(fighter, "Attack");
            return attacks == 8;
        }, 60, 1f / 30);
        Assert.Equal(8, attacks);
    }

    [Fact]
    public void DroneFliesAtItsHeightAndDivesAtTheHero()
    {
        HeroController hero = Arena.Quiet();
        EnemyController drone = Arena.Enemy(EnemyType.Drone, 14);
        // The drone first flies left at its spawn height, then must hurt the hero, dive below 1.05
        // and climb back to exactly that height.
        float height = At(drone).y;
        Host.Run(0.5f);
        Assert.True(At(drone).x < 13);
        Assert.Equal(height, At(drone).y);
        Assert.True(Host.RunUntil(() => hero.Health < hero.MaxHealth, 5));
        Assert.True(Host.RunUntil(() => At(drone).y < 1.05f, 1));
        Assert.True(Host.RunUntil(() => At(drone).y == height, 3));
    }

    [Fact]
    public void TentacleHidesUntilTheHeroComesAndLeavesNoCollidersWhenKilled()
    {
        HeroController hero = Arena.Quiet();
        EnemyController tentacle = Arena.Enemy(EnemyType.Tentacle, 8);
        Host.Run(1);
        // Far from the hero the tentacle stays hidden at y scale 0 and blocks damage; with him
        // three units away it rises, and 5 damage kills it with every collider off before it is
        // destroyed.
        Assert.Equal(0, tentacle.transform.localScale.y);
        Assert.Equal(DamageResult.Block, tentacle.Damage(5, Vector2.zero, false, true));
        hero.transform.position = new Vector3(5, 0, 0);
        Host.Run(0.1f);
        Assert.Equal(1, tentacle.transform.localScale.y);
        Assert.Equal(DamageResult.Normal, tentacle.Damage(5, Vector2.zero, false, true));
        Assert.False(tentacle.GetComponent<Collider2D>().enabled);
        Assert.DoesNotContain(tentacle.GetComponentsInChildren<HitZone>(), z => z.GetComponent<Collider>().enabled);
        Assert.True(Host.RunUntil(() => tentacle == null, 2));
    }

    [Fact]
    public void TumulusWalkAttacksWhenHurtAndGroundHitsOnlyAHeroOnTheGround()
    {
        HeroController hero = Arena.Quiet();
        EnemyController tumulus = Arena.Enemy(EnemyType.Tumulus, 5);
        // 35 damage starts Walk Attack, which runs past x -5 with the collider off and ends in
        // Stand with it back on.
        tumulus.Damage(35, Vector2.zero, false, true);
        Assert.True(Host.RunUntil(() => Arena.In(tumulus, "Walk Attack"), 1));
        Host.Step();
        Assert.False(tumulus.GetComponent<Collider2D>().enabled);
        Assert.True(Host.RunUntil(() => At(tumulus).x < -5, 5));
        Assert.True(Host.RunUntil(() => tumulus.GetComponent<Collider2D>().enabled, 9));
        Assert.True(Arena.In(tumulus, "Stand"));
        float health = hero.Health;
        // With the hero 3 units up, GroundHit does nothing; once he has had a second to land it
        // costs him 1 health.
        hero.transform.position = new Vector3(-2, 3, 0);
        Host.Step();
        tumulus.SendMessage("GroundHit");
        Assert.Equal(health, hero.Health);
        Host.Run(1);
        tumulus.SendMessage("GroundHit");
        Assert.Equal(health - 1, hero.Health);
    }

    [Fact]
    public void SawSpinsAcrossTheArenaWhenHurt()
    {
        HeroController hero = Arena.Quiet();
        EnemyController saw = Arena.Enemy(EnemyType.Saw, 5);
        GameObject spin = Arena.Part(saw, "Spin");
        // 30 damage turns on Spin and turns off the colliders; the saw crosses below x -4.5 at
        // height -2, hurting the hero, then returns to height 0 with Spin off.
        saw.Damage(30, Vector2.zero, false, true);
        Assert.True(Host.RunUntil(() => spin.activeSelf, 2));
        Assert.False(saw.GetComponent<Collider2D>().enabled);
        Assert.DoesNotContain(saw.GetComponentsInChildren<HitZone>(), z => z.GetComponent<Collider>().enabled);
        Assert.True(Host.RunUntil(() => At(saw).x < -4.5f, 2));
        Assert.Equal(-2, At(saw).y, 0.1f);
        Assert.True(hero.Health < hero.MaxHealth);
        Assert.True(Host.RunUntil(() => saw.GetComponent<Collider2D>().enabled, 9));
        Assert.False(spin.activeSelf);
        Assert.Equal(0, At(saw).y, 0.1f);
    }

    [Fact]
    public void WitchRainsMeteorsSummonsAndDropsHerShield()
    {
        HeroController hero = Arena.Quiet();
        // With the hero at -14, shots must land near x -8, then near -6 within 1.1 seconds.
        hero.transform.position = new Vector3(-14, 0, 0);
        EnemyController witch = Arena.Enemy(EnemyType.Witch, 5);
        Assert.True(Host.RunUntil(() => Shot(hero, -8), 4));
        Assert.True(Host.RunUntil(() => Shot(hero, -6), 1.1f));
        // The summoned enemy's absolute x must round to 13.0 at one decimal.
        Assert.True(Host.RunUntil(() => Game.Instance.GetEnemies().Length > 1, 20, 1f / 30));
        EnemyController summoned = Game.Instance.GetEnemies()[1];
        Assert.Equal(13, Mathf.Abs(At(summoned).x), 1);
        // Killing every other living enemy each 0.05 seconds must drop the shield to 0; then 10
        // damage reaches health and leaves 90.
        Assert.True(Host.RunUntil(() =>
        {
            foreach (EnemyController enemy in Game.Instance.GetEnemies().Where(e => e != witch && e.Health > 0))
            {
                enemy.Damage(100, Vector2.zero, false, true);
            }
            return witch.Shield == 0;
        }, 40, 0.05f));
        Assert.Equal(DamageResult.Normal, witch.Damage(10, Vector2.zero, false, true));
        Assert.Equal(90, witch.Health);
    }

    [Fact]
    public void WormShootsAtTheHeroWhoCannotAimAtIt()
    {
        HeroController hero = Arena.Quiet();
        EnemyController worm = Arena.Enemy(EnemyType.Worm, 5);
        // Holding Fire must not hurt the worm, which meanwhile shoots from its emitter and then
        // near x 3.
        Assert.True(hero.IsAimingBlocked);
        Host.SetAxis("Fire", 1);
        Assert.True(Host.RunUntil(() => Shot(hero, At(Arena.Part(worm, "Emitter").transform).x), 3));
        Assert.Equal(worm.MaxHealth, worm.Health);
        Assert.True(Host.RunUntil(() => Shot(hero, 3), 1));
    }

    [Fact]
    public void FinalDemonSwitchesToItsHammerAfterThreeGroundAttacks()
    {
        HeroController hero = Arena.Quiet();
        hero.transform.position = new Vector3(-14, 0, 0);
        EnemyController demon = Arena.Enemy(EnemyType.FinalDemon, 5);
        Animator animator = demon.GetComponent<Animator>();
        int attacks = 0;
        bool attacking = false;
        // Both waits share attacks and attacking, so the count runs on from 3 to 6.
        Func<string, Func<bool>> until = phase => () =>
        {
            attacks += !attacking && Arena.In(demon, "Ground Attack") ? 1 : 0;
            attacking = Arena.In(demon, "Ground Attack");
            return animator.GetBool(phase);
        };
        Assert.True(Host.RunUntil(until("Up Hammer"), 40, 0.05f));
        Assert.Equal(3, attacks);
        Assert.False(demon.GetComponent<Collider2D>().enabled);
        Host.Run(1);
        // A second after Up Hammer, with the collider off, the demon must stand at x 10 within
        // 0.1.
        Assert.Equal(10, At(demon).x, 0.1f);
        Assert.True(Host.RunUntil(until("Up Weapon"), 80, 0.05f));
        Assert.Equal(6, attacks);
        Assert.True(Host.RunUntil(() => Shot(hero, At(Arena.Part(demon, "Emitter").transform).x), 4));
    }
}
