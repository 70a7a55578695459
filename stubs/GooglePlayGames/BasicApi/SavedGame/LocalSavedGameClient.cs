// Stand-in for Google Play Games' saved game client: named saves kept in a local "cloud" folder.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal class LocalSavedGameClient : ISavedGameClient
    {
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
            {
                completedCallback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }

            if (string.IsNullOrEmpty(filename))
            {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }

            LocalSavedGameMetadata metadata;
            byte[] bytes;
            try
            {
                metadata = Read(filename, out bytes);
            }
            catch (IOException)
            {
                completedCallback(SavedGameRequestStatus.InternalError, null);
                return;
            }

            completedCallback(SavedGameRequestStatus.Success, metadata);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameRequestStatus status = Check(metadata);
            byte[] bytes = null;
            if (status == SavedGameRequestStatus.Success)
            {
                try
                {
                    Read(((LocalSavedGameMetadata)metadata).Filename, out bytes);
                }
                catch (IOException)
                {
                    status = SavedGameRequestStatus.InternalError;
                    bytes = null;
                }
            }

            completedCallback(status, bytes);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = Check(metadata);
            if (status == SavedGameRequestStatus.Success && updatedBinaryData == null)
                status = SavedGameRequestStatus.BadInputError;

            if (status != SavedGameRequestStatus.Success)
            {
                callback(status, null);
                return;
            }

            LocalSavedGameMetadata game = (LocalSavedGameMetadata)metadata;
            TimeSpan playedTime = updateForMetadata.UpdatedPlayedTime.HasValue
                ? updateForMetadata.UpdatedPlayedTime.Value
                : game.TotalTimePlayed;
            string description = updateForMetadata.UpdatedDescription != null
                ? updateForMetadata.UpdatedDescription
                : game.Description;

            try
            {
                string folder = GetFolder();
                Directory.CreateDirectory(folder);
                using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, game.Filename))))
                {
                    writer.Write(playedTime.Ticks);
                    writer.Write(description);
                    writer.Write(updatedBinaryData.Length);
                    writer.Write(updatedBinaryData);
                }
            }
            catch (IOException)
            {
                callback(SavedGameRequestStatus.InternalError, null);
                return;
            }

            game.IsOpen = false;
            callback(SavedGameRequestStatus.Success, new LocalSavedGameMetadata(game.Filename, false, description, playedTime));
        }

        private static SavedGameRequestStatus Check(ISavedGameMetadata metadata)
        {
            if (!PlayGamesPlatform.Instance.IsAuthenticated())
                return SavedGameRequestStatus.AuthenticationError;

            LocalSavedGameMetadata game = metadata as LocalSavedGameMetadata;
            if (game == null || !game.IsOpen)
                return SavedGameRequestStatus.BadInputError;

            return SavedGameRequestStatus.Success;
        }

        private static LocalSavedGameMetadata Read(string filename, out byte[] bytes)
        {
            string path = Path.Combine(GetFolder(), filename);
            bytes = new byte[0];
            if (!File.Exists(path))
                return new LocalSavedGameMetadata(filename, true, string.Empty, TimeSpan.Zero);

            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                TimeSpan playedTime = TimeSpan.FromTicks(reader.ReadInt64());
                string description = reader.ReadString();
                bytes = reader.ReadBytes(reader.ReadInt32());
                return new LocalSavedGameMetadata(filename, true, description, playedTime);
            }
        }

        private static string GetFolder()
        {
            string folder = Environment.GetEnvironmentVariable("PLAY_GAMES_CLOUD_PATH");
            if (!string.IsNullOrEmpty(folder))
                return folder;

            string dataPath = Path.GetFullPath(Application.persistentDataPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return Path.Combine(Path.GetDirectoryName(dataPath), "cloud");
        }
    }
}
