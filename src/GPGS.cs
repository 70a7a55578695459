/*
 * Wraps Google Play Games sign-in, a single cloud saved game and achievements in static methods.
 * Init configures the platform once with saved games enabled, and Login then authenticates. The
 * saved-game and achievement calls check sign-in first and return with a log if it is missing.
 * LoadGame opens the saved game and caches its metadata in Game. SaveGame and ReadGameBytes need
 * that cached metadata and reopen the game first when it is no longer open. Results come back
 * through optional callbacks run from the platform's asynchronous completion handlers, and Logout
 * clears Game.
 */
using System;
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;

public static class GPGS
{
    // --- PUBLIC Values

    public static bool IsLogEnabled { get; set; }

    /// <summary>
    /// Only Init sets this; it stops the platform from being configured twice, and Login checks it.
    /// </summary>
    public static bool IsInited { get; private set; }

    // --- API Calls

    public static bool IsLogined { get { return PlayGamesPlatform.Instance.IsAuthenticated(); } }
    /// <summary>
    /// Holds the metadata of the opened saved game. It is null until an open succeeds, is replaced
    /// after each successful open or commit, and is cleared by Logout.
    /// </summary>
    public static ISavedGameMetadata Game { get; private set; }

    public static void Init(bool isLogEnabled = false)
    {
        // A repeat call returns before IsLogEnabled is assigned, so the first call's logging
        // choice stays until the setter is used directly.
        if (IsInited == true)
            return;

        IsInited = true;
        IsLogEnabled = isLogEnabled;

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        // This only configures the shared instance; no sign-in happens until Login.
        PlayGamesPlatform.InitializeInstance(config);
    }
    public static void Login(Action<bool> callback = null)
    {
        // This early return, and the one for an existing sign-in, skip the callback entirely, so a
        // caller waiting on it gets no answer in those cases.
        if(IsInited == false)
        {
            Log("Can't login. Is not inited!", true);
            return;
        }

        if(IsLogined == true)
        {
            Log("Is already logined!", true);
            return;
        }

        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            Log("Login is " + (success ? "successful" : "unsuccessful"));

            if (callback != null)
                callback(success);
        });
    }
    public static void Logout()
    {
        if (IsLogined == false)
        {
            Log("Can't logout. Is not logined!", true);
            return;
        }

        PlayGamesPlatform.Instance.SignOut();
        // Dropping the metadata means LoadGame must run again before the next save or read.
        Game = null;
    }

    public static void LoadGame(Action<SavedGameRequestStatus> callback = null)
    {
        if (IsLogined == false)
        {
            Log("Can't load a game. Is not logined!", true);
            return;
        }

        // A second LoadGame is refused while metadata is cached; after Logout clears Game, it can
        // run again.
        if (Game != null)
        {
            Log("Can't load a game. Game is already loaded", true);
            return;
        }

        OpenGame(callback);
    }

    public static void SaveGame(byte[] bytes, TimeSpan playedTime, Action<SavedGameRequestStatus> callback = null)
    {
        if (IsLogined == false)
        {
            Log("Can't save a game. Is not logined!", true);
            return;
        }

        if (Game == null)
        {
            Log("Can't save a game. Game is not loaded!", true);
            return;
        }

        // An open handle is committed directly. Otherwise the same slot is reopened, and the
        // commit runs only if that open succeeds; a failed status goes straight to the callback.
        if (Game.IsOpen == true)
        {
            CommitUpdate(bytes, playedTime, callback);
        } else
        {
            OpenGame((SavedGameRequestStatus status) =>
            {
                if (status == SavedGameRequestStatus.Success)
                    CommitUpdate(bytes, playedTime, callback);
                else if (callback != null)
                    callback(status);
            });
        }
    }

    /// <summary>
    /// On a failed reopen the callback gets null bytes. The not-signed-in and not-loaded early
    /// returns never call it.
    /// </summary>
    public static void ReadGameBytes(Action<SavedGameRequestStatus, byte[]> callback)
    {
        if (IsLogined == false)
        {
            Log("Can't read game bytes. Is not logined!", true);
            return;
        }

        if (Game == null)
        {
            Log("Can't read game bytes. Game is not loaded", true);
            return;
        }

        if (Game.IsOpen == true)
        {
            ReadBinaryData(callback);
        }
        else
        {
            OpenGame((SavedGameRequestStatus status) =>
            {
                if (status == SavedGameRequestStatus.Success)
                    ReadBinaryData(callback);
                else if (callback != null)
                    callback(status, null);
            });
        }
    }

    /// <summary>
    /// Progress is passed on unchanged, and the result is only logged because there is no callback.
    /// </summary>
    public static void ReportAchievement(string id, float progress)
    {
        if (IsLogined == false)
        {
            Log("Can't report an achievement. Is not logined!", true);
            return;
        }

        PlayGamesPlatform.Instance
            .ReportProgress(id, progress, (bool success) => 
        {
           Log("Achievement " + id + " reported " + (success ? "successfuly" : "unsuccessfuly"));
		});
    }

    public static void ShowAchievements(Action<UIStatus> callback = null)
    {
        if (IsLogined == false)
        {
            Log("Can't show an achievements. Is not logined!", true);
            return;
        }

        PlayGamesPlatform.Instance
            .ShowAchievementsUI((UIStatus status) =>
            {
                Log("Showing achievement. " + status);

                if (callback != null)
                    callback(status);
            });
    }
    // --- Private Methods

    private static void OpenGame(Action<SavedGameRequestStatus> callback = null)
    {
        if (IsLogined == false)
        {
            Log("Can't open a game. Is not logined!", true);
            return;
        }

        // Opens a fixed slot name from cache or network. When versions conflict, the one with the
        // longest playtime is kept.
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("GPGSgame", DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata metadata) => 
            {
                if(status == SavedGameRequestStatus.Success)
                {
                    // LoadGame, SaveGame and ReadGameBytes decide whether to proceed from this
                    // cached value.
                    Game = metadata;
                    Log("Game was opened");
                } else
                {
                    Log("Can't open a game. " + status, true);
                }

                if (callback != null)
                    callback(status);
            });
    }

    private static void CommitUpdate(byte[] bytes, TimeSpan playedTime, Action<SavedGameRequestStatus> callback = null)
    {
        SavedGameMetadataUpdate.Builder builderUpdate = new SavedGameMetadataUpdate.Builder();
        // The description records the device's local time from DateTime.Now at commit.
        builderUpdate = builderUpdate.WithUpdatedPlayedTime(playedTime)
            .WithUpdatedDescription("Saved game at " + DateTime.Now);

        SavedGameMetadataUpdate updatedMetadata = builderUpdate.Build();
        PlayGamesPlatform.Instance.SavedGame.CommitUpdate(Game, updatedMetadata, bytes,
            (SavedGameRequestStatus status, ISavedGameMetadata metadata) =>
            {
                if (status == SavedGameRequestStatus.Success)
                {
                    // The commit returns fresh metadata, and storing it means later commits and
                    // reads use the current handle.
                    Game = metadata;
                    Log("Game was saved");
                }
                else
                {
                    Log("Can't save a game. " + status, true);
                }

                if (callback != null)
                    callback(status);
            });
    }

    /// <summary>
    /// Game is used without a null check here because every caller has already confirmed it is set.
    /// </summary>
    private static void ReadBinaryData(Action<SavedGameRequestStatus, byte[]> callback)
    {
        PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(Game,
            (SavedGameRequestStatus status, byte[] bytes) =>
        {
            if (status == SavedGameRequestStatus.Success)
            {
                Log("Game bytes was readed");
            }
            else
            {
                Log("Can't read game bytes. " + status, true);
            }

            if (callback != null)
                callback(status, bytes);
        });
    }

    /// <summary>
    /// When IsLogEnabled is false, both info and warning messages are dropped, including failure
    /// reports.
    /// </summary>
    private static void Log(string log, bool isWarning = false)
    {
        if (IsLogEnabled == false)
            return;

        if (isWarning == true)
        {
            Debug.LogWarning("GPGS - " + log);
        }
        else
        {
            Debug.Log("GPGS - " + log);
        }
    }
}
