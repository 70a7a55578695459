/*
 * Tests for player save data. They check that the app keeps a cached copy and that each save bumps
 * the played-time counter. They check that CheckProperties fills only absent fields and reports
 * whether it changed anything, and that data saved through GameDataService reads back equal.
 * Missing, truncated, wrongly typed, empty or null input must load as null, and every test starts
 * from Setup.Engine.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void AppKeepsPlayerDataAndCountsPlayedTime()
    {
        Setup.Engine();
        // After Setup.Engine the save file must already exist and the cached data must start with
        // one weapon.
        Assert.True(GameDataService.IsSaveGameExists("PlayerData.dat"));
        Assert.Equal(1, App.CachedPlayerData.WeaponsCount);
        int played = App.LoadPlayerData().PlayedTime;
        App.CachedPlayerData.XpPoints += 5;
        App.SavePlayerData(App.CachedPlayerData);
        PlayerData loaded = App.LoadPlayerData();
        // PlayedTime is read before the save, so the check shows that one SavePlayerData call adds
        // exactly one: 7 would become 8.
        Assert.Equal(played + 1, loaded.PlayedTime);
        Assert.Equal(App.CachedPlayerData.XpPoints, loaded.XpPoints);
    }

    [Fact]
    public void CheckPropertiesFillsOnlyMissingValuesAndTheyRoundTrip()
    {
        Setup.Engine();
        PlayerData data = new PlayerData { WeaponsCount = 2 };
        // The first call reports true because it filled defaults, and the second reports false
        // because nothing is left to fill. The preset WeaponsCount of 2 must survive both calls.
        Assert.True(data.CheckProperties());
        Assert.False(data.CheckProperties());
        Assert.Equal(2, data.WeaponsCount);
        Assert.Equal(new[] { 0, 1 }, data.LevelRanks.Keys);
        Assert.Equal(25, data.Upgrades.Count);
        Assert.Empty(data.DemonsKilled);
        data.DemonsKilled = null;
        // Nulling one collection makes CheckProperties report a change again, so each field is
        // checked on its own.
        Assert.True(data.CheckProperties());
        data.LevelRanks[1].Add(3);
        data.Upgrades[PlayerData.UpgradeScytheChargeAttack] = 1;
        data.DemonsKilled[2] = 40;
        data.IsEnergyActive = true;
        GameDataService.Save(data, "Round.dat");
        PlayerData loaded = GameDataService.LoadGame<PlayerData>("Round.dat");
        Assert.False(loaded.CheckProperties());
        Assert.Equal(new[] { 3 }, loaded.LevelRanks[1]);
        Assert.Equal(1, loaded.Upgrades[PlayerData.UpgradeScytheChargeAttack]);
        Assert.Equal(40, loaded.DemonsKilled[2]);
        Assert.True(loaded.IsEnergyActive);
    }

    [Fact]
    public void MissingOrDamagedSavesGiveNull()
    {
        Setup.Engine();
        Assert.Null(GameDataService.LoadGame<PlayerData>("Missing.dat"));
        byte[] bytes = GameDataService.Serialize(new PlayerData());
        // Only the first half of a valid payload is written, so the file is truncated.
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "Bad.dat"), bytes[..(bytes.Length / 2)]);
        Assert.Null(GameDataService.LoadGame<PlayerData>("Bad.dat"));
        // This payload deserializes as a string, so the typed load must still give null.
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "Bad.dat"), GameDataService.Serialize("not player data"));
        Assert.Null(GameDataService.LoadGame<PlayerData>("Bad.dat"));
        Assert.Null(GameDataService.Deserialize<PlayerData>(Encoding.UTF8.GetBytes("damaged")));
        Assert.Null(GameDataService.Deserialize<PlayerData>(new byte[0]));
        Assert.Null(GameDataService.Deserialize<PlayerData>(null));
        // Deleting reports true only while the file exists, so the second call gives false.
        Assert.True(GameDataService.DeleteSaveGame("Bad.dat"));
        Assert.False(GameDataService.DeleteSaveGame("Bad.dat"));
    }
}
