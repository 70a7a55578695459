using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static partial class App
{
    public static class Difficulty
    {
        public const int Easy = 0;
        public const int Normal = 1;
        public const int Hard = 2;
    }

    private const string PlayerDataFilename = "PlayerData.dat";

    private static PlayerData _cloudPlayerData;
    private static bool _showUnityAds;
    private static List<List<GameLevel>> _gameLevels;
    private static readonly Dictionary<AchievementType, List<GameAchievement>> _achievements = new Dictionary<AchievementType, List<GameAchievement>>();
    private static readonly Dictionary<AchievementType, int> _achievementValues = new Dictionary<AchievementType, int>();

    public static bool IsInited { get; private set; }

    public static PlayerData CachedPlayerData { get; private set; }

    public static int CurrentDifficulty { get; set; }
    public static int CurrentGameLevel { get; set; }
    public static int LevelAtempts { get; set; }

    public static MovesList[] Moves { get; set; }

    public static void Init()
    {
        if (IsInited) return;

        IsInited = true;
        Random.seed = DateTime.Now.Millisecond;
        _showUnityAds = Random.value > 0.5f;
        if (!GameDataService.IsSaveGameExists(PlayerDataFilename))
            GameDataService.Save(new PlayerData(), PlayerDataFilename);

        var data = LoadPlayerData();
        if (data.CheckProperties())
            GameDataService.Save(data, PlayerDataFilename);
        CachedPlayerData = data;

        if (!PlayerPrefs.HasKey("Language"))
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian ||
                Application.systemLanguage == SystemLanguage.Belarusian)
            {
                if (SimpleLocalization.Models.Sl.IsLanguageExist("ru"))
                    SimpleLocalization.Models.Sl.ChangeLanguage("ru");
            }

            PlayerPrefs.SetString("Language", SimpleLocalization.Models.Sl.CurrentLanguage.Id);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sounds", 1);
            PlayerPrefs.SetInt("ButtonsSize", 1);
            PlayerPrefs.SetInt("Vibration", 2);
            PlayerPrefs.Save();
        }
        else
        {
            SimpleLocalization.Models.Sl.ChangeLanguage(PlayerPrefs.GetString("Language"));
        }

        CreateMoves();
        CreateLevels();
        CreateDialogs();
        CreateAchievements();

#if UNITY_ANDROID
        GPGS.Init();
        GPGS.Login(success =>
        {
            if (!success)
                return;

            GPGS.LoadGame(status =>
            {
                if (status != SavedGameRequestStatus.Success)
                    return;

                GPGS.ReadGameBytes((requestStatus, bytes) =>
                {
                    if (requestStatus != SavedGameRequestStatus.Success)
                        return;

                    _cloudPlayerData = GameDataService.Deserialize<PlayerData>(bytes);
                    if (_cloudPlayerData == null)
                        GPGS.SaveGame(GameDataService.Serialize(data),
                            TimeSpan.FromSeconds(data.PlayedTime));
                });
            });
        });

        if (Advertisement.isSupported)
            Advertisement.Initialize("UNITY_ADS_GAME_ID");

        GMA.InitInterstitial("ADMOB_INTERSTITIAL_UNIT_ID");
        GMA.InitRewarded("ADMOB_REWARDED_UNIT_ID");
        GMA.LoadInterstitial();
        GMA.LoadRewarded();
#endif
    }

    public static CloudSyncResult SyncPlayerDataWithCloud()
    {
        if (_cloudPlayerData == null)
            return CloudSyncResult.NoCloudSave;

        if (_cloudPlayerData.PlayedTime <= CachedPlayerData.PlayedTime)
            return CloudSyncResult.IgnoreCloudSave;

        GameDataService.Save(_cloudPlayerData, PlayerDataFilename);
        CachedPlayerData = _cloudPlayerData;
        return CloudSyncResult.SaveFromCloud;
    }

    public static void ReportAchievement(AchievementType type, int value, bool incremental = false)
    {
        if (!_achievements.ContainsKey(type))
            return;

        if (_achievementValues.ContainsKey(type))
        {
            if (incremental)
                _achievementValues[type] += value;
            else
            {
                if (value > _achievementValues[type])
                    _achievementValues[type] = value;
            }

            value = _achievementValues[type];
        }

        foreach (GameAchievement achievement in _achievements[type])
        {
            if (value >= achievement.TotalSteps)
                GPGS.ReportAchievement(achievement.Id, 100);
        }
    }

    public static void UpdateAchievementData(PlayerData data)
    {
        data.MaxCombo = _achievementValues[AchievementType.MaxCombo];
        data.EnergyAttacks = _achievementValues[AchievementType.EnergyAttacks];
        data.HitsAtOnce = _achievementValues[AchievementType.HitAtOnce];
    }

    public static PlayerData LoadPlayerData()
    {
        var data = GameDataService.LoadGame<PlayerData>(PlayerDataFilename);
        return data;
    }

    public static void SavePlayerData(PlayerData data)
    {
        data.PlayedTime++;
        var bytes = GameDataService.Save(data, PlayerDataFilename);
        CachedPlayerData = data;
        if (bytes != null && GPGS.Game != null)
        {
            if (data.PlayedTime >= GPGS.Game.TotalTimePlayed.TotalSeconds)
            {
                GPGS.SaveGame(bytes,
                    TimeSpan.FromSeconds(data.PlayedTime));
            }
        }
    }

    public static EnemyController CreateEnemy(EnemyType type)
    {
        var prefab = Resources.Load<EnemyController>("Enemies/" + type);
        var enemy = Object.Instantiate(prefab);
        return enemy;
    }

    public static void FlipParticles(ParticleSystem particles, bool isRight)
    {
        particles.transform.localScale = new Vector3(Mathf.Abs(particles.transform.localScale.x) * (isRight ? 1 : -1),
            particles.transform.localScale.y, particles.transform.localScale.z);
    }

    public static List<GameLevel> GetCurrentGameLevels()
    {
        return _gameLevels[CurrentDifficulty];
    }

    public static GameLevel GetCurrentGameLevel()
    {
        return _gameLevels[CurrentDifficulty][CurrentGameLevel];
    }

    public static string GetDescription(this Enum value)
    {
        var type = value.GetType();
        var name = Enum.GetName(type, value);
        if (name == null) return null;

        var field = type.GetField(name);

        if (field == null) return null;

        var attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;

        return attr == null ? null : attr.Description;
    }

    public static void Vibrate(long milliseconds)
    {
#if UNITY_ANDROID
        if (Vibration.HasVibrator() && PlayerPrefs.GetInt("Vibration") > 0)
            Vibration.Vibrate(milliseconds * PlayerPrefs.GetInt("Vibration"));
#endif
    }

    public static void ShowInterstitial()
    {
#if UNITY_ANDROID
        if (_showUnityAds)
        {
            if (Advertisement.IsReady())
                Advertisement.Show();
        }
        else
        {
            if (GMA.IsInterstitialLoaded())
                GMA.ShowInterstitial();

            GMA.LoadInterstitial();
        }

        _showUnityAds = !_showUnityAds;
#endif
    }

    public static bool IsRewardedReady()
    {
#if UNITY_ANDROID
        var isReady = _showUnityAds ? Advertisement.IsReady("rewardedVideo") : GMA.IsRewardedLoaded();
        if (isReady)
            return true;

        _showUnityAds = !_showUnityAds;
        return _showUnityAds ? Advertisement.IsReady("rewardedVideo") : GMA.IsRewardedLoaded();
#else
        return false;
#endif
    }

    public static void ShowRewarded(Action finishedAction = null)
    {
#if UNITY_ANDROID
        if (_showUnityAds)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Advertisement.Show("rewardedVideo", new ShowOptions
                {
                    resultCallback = result =>
                    {
                        if (result == ShowResult.Finished && finishedAction != null)
                            finishedAction();
                    }
                });
            }
        }
        else
        {
            if (GMA.IsRewardedLoaded())
            {
                GMA.ShowRewarded(reward =>
                {
                    if (finishedAction != null)
                        finishedAction();
                });
            }

            GMA.LoadRewarded();
        }

        _showUnityAds = !_showUnityAds;
#endif
    }

    private static void CreateMoves()
    {
        Moves = new[]
        {
            new MovesList("COMMON", 0, new[]
            {
                new Move("Life Amount", PlayerData.UpgradeLife, MoveState.None, true, new[]
                {
                    new MoveLevel(250, new MoveButton[0], "5 -> 6 HP"),
                    new MoveLevel(500, new MoveButton[0], "6 -> 7 HP"),
                    new MoveLevel(750, new MoveButton[0], "7 -> 8 HP"),
                    new MoveLevel(1000, new MoveButton[0], "8 -> 9 HP"),
                    new MoveLevel(1250, new MoveButton[0], "9 -> 10 HP"),
                    new MoveLevel(1500, new MoveButton[0], "10 -> 11 HP"),
                    new MoveLevel(1750, new MoveButton[0], "11 -> 12 HP"),
                    new MoveLevel(2000, new MoveButton[0], "12 -> 13 HP"),
                    new MoveLevel(2250, new MoveButton[0], "13 -> 14 HP"),
                    new MoveLevel(2500, new MoveButton[0], "14 -> 15 HP")
                }),
                new Move("Quick Stand Up", PlayerData.UpgradeStandup, MoveState.Lying, false, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Standup}, null)
                }),
                new Move("Gun Damage", PlayerData.UpgradeGunDamage, MoveState.None, true, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Shoot}, "100 -> 125%"),
                    new MoveLevel(1000, new[] {MoveButton.Shoot}, "125 -> 150%"),
                    new MoveLevel(1500, new[] {MoveButton.Shoot}, "150 -> 175%"),
                    new MoveLevel(2000, new[] {MoveButton.Shoot}, "175 -> 200%"),
                    new MoveLevel(3000, new[] {MoveButton.Shoot}, "200 -> 225%"),
                    new MoveLevel(4000, new[] {MoveButton.Shoot}, "225 -> 250%")
                }),
                new Move("Gun Energy Charge", PlayerData.UpgradeGunCharge, MoveState.None, false, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.HoldShot}, null)
                })
            }),
            new MovesList("SWORD", 0, new[]
            {
                new Move("Damage", PlayerData.UpgradeSwordDamage, MoveState.None, true, new[]
                {
                    new MoveLevel(500, new MoveButton[0], "100 -> 125%"),
                    new MoveLevel(1000, new MoveButton[0], "125 -> 150%"),
                    new MoveLevel(2000, new MoveButton[0], "150 -> 175%"),
                    new MoveLevel(3000, new MoveButton[0], "175 -> 200%"),
                    new MoveLevel(4000, new MoveButton[0], "200 -> 225%"),
                    new MoveLevel(5000, new MoveButton[0], "225 -> 250%")
                }),
                new Move("Ground Combo", PlayerData.UpgradeSwordAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(250,
                        new[] {MoveButton.Attack, MoveButton.Attack, MoveButton.Attack, MoveButton.Attack}, null),
                    new MoveLevel(500, new[]
                    {
                        MoveButton.Attack, MoveButton.Attack, MoveButton.Attack, MoveButton.Attack,
                        MoveButton.Attack
                    }, null)
                }),
                new Move("Ground Special", PlayerData.UpgradeSwordSpecialAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Special, MoveButton.Special}, null)
                }),
                new Move("Running", PlayerData.UpgradeSwordRunAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Forward, MoveButton.Forward, MoveButton.Attack}, null)
                }),
                new Move("Air Combo", PlayerData.UpgradeSwordAirAttack, MoveState.InAir, true, new[]
                {
                    new MoveLevel(250, new[] {MoveButton.Attack, MoveButton.Attack, MoveButton.Attack}, null)
                }),
                new Move("Air Special", PlayerData.UpgradeSwordAirSpecialAttack, MoveState.InAir, false, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Special}, null)
                }),
                new Move("Energy Charge", PlayerData.UpgradeSwordChargeAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.HoldAttack}, null)
                })
            }),
            new MovesList("HAMMER", 1, new[]
            {
                new Move("Damage", PlayerData.UpgradeHammerDamage, MoveState.None, true, new[]
                {
                    new MoveLevel(500, new MoveButton[0], "100 -> 125%"),
                    new MoveLevel(1000, new MoveButton[0], "125 -> 150%"),
                    new MoveLevel(2000, new MoveButton[0], "150 -> 175%"),
                    new MoveLevel(3000, new MoveButton[0], "175 -> 200%"),
                    new MoveLevel(4000, new MoveButton[0], "200 -> 225%"),
                    new MoveLevel(5000, new MoveButton[0], "225 -> 250%")
                }),
                new Move("Ground Combo", PlayerData.UpgradeHammerAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.Attack, MoveButton.Attack, MoveButton.Attack}, null)
                }),
                new Move("Ground Special", PlayerData.UpgradeHammerSpecialAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.Special, MoveButton.Special}, null)
                }),
                new Move("Running", PlayerData.UpgradeHammerRunAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.Forward, MoveButton.Forward, MoveButton.Attack}, null)
                }),
                new Move("Air Combo", PlayerData.UpgradeHammerAirAttack, MoveState.InAir, true, new[]
                {
                    new MoveLevel(500, new[] {MoveButton.Attack, MoveButton.Attack}, null)
                }),
                new Move("Air Special", PlayerData.UpgradeHammerAirSpecialAttack, MoveState.InAir, false, new[]
                {
                    new MoveLevel(1000, new[] {MoveButton.Special}, null)
                }),
                new Move("Energy Charge", PlayerData.UpgradeHammerChargeAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(1500, new[] {MoveButton.HoldAttack}, null)
                })
            }),
            new MovesList("SCYTHE", 2, new[]
            {
                new Move("Damage", PlayerData.UpgradeScytheDamage, MoveState.None, true, new[]
                {
                    new MoveLevel(500, new MoveButton[0], "100 -> 125%"),
                    new MoveLevel(1000, new MoveButton[0], "125 -> 150%"),
                    new MoveLevel(2000, new MoveButton[0], "150 -> 175%"),
                    new MoveLevel(3000, new MoveButton[0], "175 -> 200%"),
                    new MoveLevel(4000, new MoveButton[0], "200 -> 225%"),
                    new MoveLevel(5000, new MoveButton[0], "225 -> 250%")
                }),
                new Move("Ground Combo", PlayerData.UpgradeScytheAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(500,
                        new[] {MoveButton.Attack, MoveButton.Attack, MoveButton.Attack, MoveButton.Attack}, null),
                    new MoveLevel(1000, new[]
                    {
                        MoveButton.Attack, MoveButton.Attack, MoveButton.Attack, MoveButton.Attack,
                        MoveButton.Attack
                    }, null)
                }),
                new Move("Ground Special", PlayerData.UpgradeScytheSpecialAttack, MoveState.None, true, new[]
                {
                    new MoveLevel(1500, new[] {MoveButton.Special, MoveButton.Special}, null)
                }),
                new Move("Running", PlayerData.UpgradeScytheRunAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(1500, new[] {MoveButton.Forward, MoveButton.Forward, MoveButton.Attack}, null)
                }),
                new Move("Air Combo", PlayerData.UpgradeScytheAirAttack, MoveState.InAir, true, new[]
                {
                    new MoveLevel(750, new[] {MoveButton.Attack, MoveButton.Attack, MoveButton.Attack}, null)
                }),
                new Move("Air Special", PlayerData.UpgradeScytheAirSpecialAttack, MoveState.InAir, false, new[]
                {
                    new MoveLevel(1500, new[] {MoveButton.Special}, null)
                }),
                new Move("Energy Charge", PlayerData.UpgradeScytheChargeAttack, MoveState.None, false, new[]
                {
                    new MoveLevel(2000, new[] {MoveButton.HoldAttack}, null)
                })
            })
        };
    }
}
