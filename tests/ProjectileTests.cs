/*
 * Tests for projectiles fired by emitters and by the hero's energy attacks, in a quiet arena with
 * enemies placed at given x positions. An emitted FlyingHitElement must detach from its emitter,
 * fly along the emitter's rotation and damage the opposing side but not the emitter's allies. It
 * must then return under the emitter's Origin and be reused rather than duplicated. The energy
 * tests read the EnergyAttacks counter before and after, to confirm that each launch counts once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileTests
{
    /// <summary>
    /// Copies the counter into a fresh PlayerData through UpdateAchievementData, so each call
    /// reports the total at that moment.
    /// </summary>
    private static int EnergyAttacks()
    {
        PlayerData data = new PlayerData();
        App.UpdateAchievementData(data);
        return data.EnergyAttacks;
    }

    [Fact]
    public void EmitterLaunchesAProjectileThatHitsTheOtherSideAndReturnsForReuse()
    {
        HeroController hero = Arena.Quiet();
        EnemyController enemy = Arena.Enemy(EnemyType.Lower, 5);
        EnemyController fellow = Arena.Enemy(EnemyType.Lower, 2);
        ProjectileEmitter emitter = null;
        Host.Build(() => emitter = Prefabs.Emitter(enemy.gameObject, 1, new Vector2(10, 0)));
        emitter.Emit();
        // In flight the projectile has no parent and starts at the emitter's Origin.
        FlyingHitElement projectile = Assert.Single(Object.FindObjectsOfType<FlyingHitElement>());
        Assert.Null(projectile.transform.parent);
        Assert.Equal(emitter.Origin.position, projectile.transform.position);
        Host.Run(0.5f);
        Assert.True(projectile.transform.position.x < 0);
        // The enemy at x 5 fires across the hero at x 0, so within 0.5 s the hero loses one
        // health. The enemy at x 2, on the emitter's own side, is expected to keep 3 health.
        Assert.Equal(hero.MaxHealth - 1, hero.Health);
        Assert.Equal(3, fellow.Health);
        Assert.True(Host.RunUntil(() => !projectile.gameObject.activeSelf, 1.5f));
        // Once inactive, the projectile is reparented to Origin. The next Emit reactivates that
        // same object, so the emitter's hierarchy still holds exactly one FlyingHitElement.
        Assert.Equal(emitter.Origin, projectile.transform.parent);
        emitter.Emit();
        Assert.True(projectile.gameObject.activeSelf);
        Assert.Single(emitter.GetComponentsInChildren<FlyingHitElement>(true));
    }

    [Fact]
    public void ATurnedEmitterShootsAlongItsAngle()
    {
        Arena.Quiet();
        EnemyController enemy = Arena.Enemy(EnemyType.Worm, 5);
        ProjectileEmitter straight = null;
        ProjectileEmitter turned = null;
        Host.Build(() => straight = Prefabs.Emitter(enemy.gameObject, 1, new Vector2(10, 0)));
        Host.Build(() => turned = Prefabs.Emitter(enemy.gameObject, 1, new Vector2(10, 0)));
        // At speed 10 for 0.3 s, a 22 degree tilt moves the shot about 3 × sin 22° ≈ 1.1 units
        // vertically. That clears the y + 1 check, while the straight shot stays within 0.001 of
        // Origin height.
        turned.transform.eulerAngles = new Vector3(0, 0, -22);
        straight.Emit();
        turned.Emit();
        float y = straight.Origin.position.y;
        Host.Run(0.3f);
        float[] heights = Object.FindObjectsOfType<FlyingHitElement>().Select(p => p.transform.position.y).OrderBy(h => h).ToArray();
        Assert.Equal(y, heights[0], 3);
        Assert.True(heights[1] > y + 1);
    }

    [Fact]
    public void EnergyAttackFliesAheadOfTheHeroAndCounts()
    {
        HeroController hero = Arena.Quiet();
        EnemyController ahead = Arena.Enemy(EnemyType.Bull, 4);
        EnemyController behind = Arena.Enemy(EnemyType.Bull, -4);
        int attacks = EnergyAttacks();
        hero.LaunchEnergy(1);
        Host.Run(0.5f);
        // The enemy ahead drops to 5 while the one behind keeps 8, so the launch hits only in the
        // hero's facing direction.
        Assert.Equal(5, ahead.Health);
        Assert.Equal(8, behind.Health);
        Assert.Equal(attacks + 1, EnergyAttacks());
        FlyingHitElement energy = Assert.Single(Object.FindObjectsOfType<FlyingHitElement>());
        Assert.Equal("Hammer Energy", energy.name);
        // The energy keeps flying past the struck enemy at x 4 and carries the hammer energy name.
        Assert.True(energy.transform.position.x > 4);
    }

    [Fact]
    public void ChargedShotsGoAroundAtTheEnemies()
    {
        HeroController hero = Arena.Quiet();
        EnemyController[] enemies = { Arena.Enemy(EnemyType.Bull, 3), Arena.Enemy(EnemyType.FlyingThorn, 5), Arena.Enemy(EnemyType.Bull, -3) };
        int attacks = EnergyAttacks();
        // Sent as a Unity message, so it reaches a ChargeShoot method on any of the hero's
        // components.
        hero.SendMessage("ChargeShoot");
        Host.Run(1);
        // Both Bulls, at x 3 and x -3, end at 6 health and the flying enemy at x 5 dies, so
        // charged shots reach both sides. Together they still add only one to EnergyAttacks.
        Assert.Equal(6, enemies[0].Health);
        Assert.True(enemies[1].Health <= 0);
        Assert.Equal(6, enemies[2].Health);
        Assert.Equal(attacks + 1, EnergyAttacks());
    }
}
