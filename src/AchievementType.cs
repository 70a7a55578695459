/// <summary>
/// Achievement kinds reported to App.ReportAchievement with a progress count.
/// </summary>
public enum AchievementType
{
    Kill,
    SwordKill,
    HammerKill,
    ScytheKill,
    MaxCombo,
    EnergyAttacks,
    HitAtOnce,
    LevelARankEasy,
    LevelARankNormal,
    LevelARankHard
}
