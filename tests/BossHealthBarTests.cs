/*
 * Checks the boss health bar on level 14: it is absent until the boss spawns, then shows the boss
 * icon and a fill equal to the boss's health fraction, and goes away when the boss dies.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossHealthBarTests
{
    /// <summary>
    /// Clicks every frame, for up to 10 seconds, until the first enemy is added, then steps once
    /// more so the bar can appear; exactly one bar must exist.
    /// </summary>
    private static Image[] Boss(int difficulty)
    {
        Arena.Load(14, difficulty);
        Assert.Empty(Object.FindObjectsOfType<BossHealthBar>());
        Assert.True(Host.RunUntil(() =>
        {
            Host.Click();
            return Game.Instance.GetEnemies().Length > 0;
        }, 10));
        Host.Step();
        return Object.FindObjectsOfType<BossHealthBar>().Single().GetComponentsInChildren<Image>();
    }

    [Fact]
    public void BossLevelShowsTheBossHealthAndHidesTheBarWhenTheBossDies()
    {
        Image[] images = Boss(1);
        EnemyController boss = Game.Instance.GetEnemies()[0];
        Assert.Equal("Tumulus", images.First(i => i.name == "Icon").sprite.name);
        // Losing a quarter of max health must leave a fill of 0.75.
        boss.Damage(boss.MaxHealth * 0.25f, Vector2.zero, false, true);
        Host.Step();
        Assert.Equal(0.75f, images.First(i => i.name == "Health").fillAmount, 3);
        boss.Damage(boss.MaxHealth, Vector2.zero, false, true);
        Host.Step();
        Assert.Empty(Object.FindObjectsOfType<BossHealthBar>());
        // The bar object still exists after the boss dies; reached through a cached image's
        // parent, showing a new enemy resets the fill to 1.
        images[0].transform.parent.GetComponent<BossHealthBar>().Show(Arena.Enemy(EnemyType.Fighter, 5), 1);
        Assert.Equal(1, images.First(i => i.name == "Health").fillAmount);
    }

    [Fact]
    public void BarStaysStillUntilTheBossIsHurtOnEveryDifficulty()
    {
        // At difficulty 0 and 2 an unhurt boss must leave the icon at rest and the bar full.
        foreach (int difficulty in new[] { 0, 2 })
        {
            Image[] images = Boss(difficulty);
            Host.Run(0.1f);
            Assert.Equal(Vector3.zero, images.First(i => i.name == "Icon").transform.localPosition);
            Assert.Equal(1, images.First(i => i.name == "Health").fillAmount);
        }
    }
}
