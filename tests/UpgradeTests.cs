/*
 * Checks the move list costs. It then checks that saved Life and Sword Damage upgrades change the
 * hero's health and sword damage in a Game scene. The finally block saves zero upgrades again, so
 * later tests that read the shared saved data start without them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UpgradeTests
{
    private static void Upgrade(int life, int sword)
    {
        PlayerData data = App.CachedPlayerData;
        data.Upgrades[PlayerData.UpgradeLife] = life;
        data.Upgrades[PlayerData.UpgradeSwordDamage] = sword;
        App.SavePlayerData(data);
    }

    [Fact]
    public void MovesListTheirCostsAndUpgradesRaiseHealthAndSwordDamage()
    {
        Setup.Engine();
        Move[] moves = App.Moves.SelectMany(m => m.Moves).ToArray();
        // Life Amount costs 250 per level, from 250 to 2500, and every level of every move costs
        // between 250 and 5000.
        Assert.Equal(Enumerable.Range(1, 10).Select(i => i * 250), moves.First(m => m.UpgradeName == "Life Amount").Levels.Select(l => l.Cost));
        Assert.All(moves.SelectMany(m => m.Levels), l => Assert.InRange(l.Cost, 250, 5000));
        Upgrade(3, 2);
        try
        {
            Scenes.Register();
            App.CurrentDifficulty = 1;
            App.CurrentGameLevel = 2;
            SceneManager.LoadScene("Game");
            EnemyController enemy = App.CreateEnemy(EnemyType.Bull);
            enemy.transform.position = new Vector3(1.5f, 0, 0);
            // The Bull stands at x 1.5 facing left, toward the hero, so the held attack can reach
            // it within 0.5 s.
            enemy.IsRight = false;
            Host.Step();
            // With life upgrade 3 the hero has 8 health. With sword upgrade 2 the Bull is left at
            // 6.5 health.
            Assert.Equal(8, Game.Instance.Hero.MaxHealth);
            Assert.Equal(8, Game.Instance.Hero.Health);
            Host.SetAxis("Attack", 1);
            Host.Run(0.5f);
            Assert.Equal(6.5f, enemy.Health, 3);
        }
        finally
        {
            Upgrade(0, 0);
        }
    }
}
