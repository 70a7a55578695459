/*
 * Checks how App.ReportAchievement turns game counters into Play Games progress, read back from
 * PlayGamesPlatform.Instance.ReportedProgress, and how GPGS gates both reporting and the
 * achievement UI on being logged in. Each test starts with Setup.Engine. UpdateAchievementData
 * copies the counters App keeps into a PlayerData, so a test can read the running totals or base a
 * report on them.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Xunit;

public class AchievementTests
{
    /// <summary>
    /// True once progress at any percent has been reported for the id.
    /// </summary>
    private static bool Reported(string id)
    {
        return PlayGamesPlatform.Instance.ReportedProgress.ContainsKey(id);
    }

    [Fact]
    public void AchievementIsReportedWhenItsStepsAreReached()
    {
        Setup.Engine();
        // 2499 kills must complete the first kill step at 100 percent yet stay short of the
        // second, so the first threshold is at most 2499 and the second is above it.
        App.ReportAchievement(AchievementType.Kill, 2499);
        Assert.Equal(100, PlayGamesPlatform.Instance.ReportedProgress["ACHIEVEMENT_ID_KILL_1"]);
        Assert.False(Reported("ACHIEVEMENT_ID_KILL_2"));
        UIStatus status = UIStatus.NotAuthorized;
        // While logged in the callback must run with Valid; if it never ran, the starting
        // NotAuthorized would remain.
        GPGS.ShowAchievements(s => status = s);
        Assert.Equal(UIStatus.Valid, status);
    }

    [Fact]
    public void MaxValuesKeepTheBestAndIncrementalValuesAddUp()
    {
        Setup.Engine();
        PlayerData data = new PlayerData();
        App.UpdateAchievementData(data);
        // MaxCombo and HitAtOnce keep the best value: 299 then 5 leaves 299, and 11 then 3 leaves
        // 11.
        App.ReportAchievement(AchievementType.MaxCombo, 299);
        App.ReportAchievement(AchievementType.MaxCombo, 5);
        App.ReportAchievement(AchievementType.HitAtOnce, 11);
        App.ReportAchievement(AchievementType.HitAtOnce, 3);
        // With true the value is added to the stored count, so reporting 99 minus the current
        // count makes the total exactly 99, one short of the next step.
        App.ReportAchievement(AchievementType.EnergyAttacks, 99 - data.EnergyAttacks, true);
        Assert.False(Reported("ACHIEVEMENT_ID_MAX_COMBO_2"));
        Assert.False(Reported("ACHIEVEMENT_ID_HIT_AT_ONCE_2"));
        Assert.False(Reported("ACHIEVEMENT_ID_ENERGY_ATTACKS_2"));
        // 300 beats 299, and one more energy attack reaches 100, so both second achievements are
        // reported now; the later UpdateAchievementData shows the kept values 300, 11 and 100.
        App.ReportAchievement(AchievementType.MaxCombo, 300);
        App.ReportAchievement(AchievementType.EnergyAttacks, 1, true);
        Assert.True(Reported("ACHIEVEMENT_ID_MAX_COMBO_2"));
        Assert.True(Reported("ACHIEVEMENT_ID_ENERGY_ATTACKS_2"));
        App.UpdateAchievementData(data);
        Assert.Equal(300, data.MaxCombo);
        Assert.Equal(11, data.HitsAtOnce);
        Assert.Equal(100, data.EnergyAttacks);
    }

    [Fact]
    public void NothingIsReportedOrShownWhenLoggedOut()
    {
        Setup.Engine();
        GPGS.Logout();
        // A report made while logged out is dropped, not queued: logging in and loading the game
        // afterwards still leaves it unreported, and the UI callback never runs.
        App.ReportAchievement(AchievementType.ScytheKill, 3000);
        bool shown = false;
        GPGS.ShowAchievements(s => shown = true);
        GPGS.Login();
        GPGS.LoadGame();
        Assert.False(Reported("ACHIEVEMENT_ID_SCYTHE_KILL"));
        Assert.False(shown);
        Assert.True(GPGS.IsLogined);
    }
}
