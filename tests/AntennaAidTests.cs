/*
 * Covers the antenna, whose damage taken grows with App.CurrentDifficulty, and the aid kit, which
 * heals the hero once he comes within reach.
 */
using UnityEngine;
using Xunit;

public class AntennaAidTests
{
    [Fact]
    public void AntennaDamageScalesWithDifficulty()
    {
        Arena.Load(0, 0);
        Antena antena = Object.Instantiate(Resources.Load<Antena>("Antena"));
        Host.Step();
        foreach (float scale in new[] { 0.5f, 1, 2 })
        {
            float health = antena.Health;
            // One point of damage must cost 0.5, 1 and 2 health at difficulty 0, 1 and 2, compared
            // to three decimals.
            antena.Damage(1, Vector2.zero, false, true);
            Assert.Equal(scale, health - antena.Health, 3);
            App.CurrentDifficulty++;
        }
        // CurrentDifficulty is static, so it is put back for later tests.
        App.CurrentDifficulty = 0;
    }

    [Fact]
    public void AidKitHealsTheHeroOnceWithinReachThenDisappears()
    {
        HeroController hero = Arena.Load(0, 1).Hero;
        Aid aid = Object.Instantiate(Resources.Load<Aid>("Aid"));
        aid.transform.position = new Vector3(5, 0, 0);
        hero.Damage(4, Vector2.zero, false, true);
        Host.Run(1);
        Assert.Equal(1, hero.Health);
        // At x 5 the kit does not heal the hero at the origin; one unit away it lifts him from 1
        // to 4 health within 0.6 seconds, then is gone within a second without healing again.
        hero.transform.position = new Vector3(4, 0, 0);
        Host.Run(0.6f);
        Assert.Equal(4, hero.Health);
        Assert.True(aid != null);
        hero.Damage(3, Vector2.zero, false, true);
        Host.Run(1);
        Assert.True(aid == null);
        Assert.Equal(1, hero.Health);
    }
}
