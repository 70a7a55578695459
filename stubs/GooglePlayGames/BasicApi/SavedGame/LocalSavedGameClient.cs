// Stand-in for Google Play Games' saved game client: named saves kept in a local "cloud" folder.
using System;
using System.IO;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saves are files in a local folder, and every call reports Success at once, ignoring data
    /// source and conflict strategy; the real client works asynchronously through Play Games and
    /// can report failures.
    /// </summary>
    internal class LocalSavedGameClient : ISavedGameClient
    {
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            byte[] bytes;
            completedCallback(SavedGameRequestStatus.Success, Read(filename, out bytes));
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            byte[] bytes;
            Read(((LocalSavedGameMetadata)metadata).Filename, out bytes);
            completedCallback(SavedGameRequestStatus.Success, bytes);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            string filename = ((LocalSavedGameMetadata)metadata).Filename;
            string folder = Folder();
            Directory.CreateDirectory(folder);
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, filename))))
            {
                writer.Write(updateForMetadata.UpdatedPlayedTime.Ticks);
                writer.Write(updatedBinaryData);
            }
            callback(SavedGameRequestStatus.Success, new LocalSavedGameMetadata(filename, false, updateForMetadata.UpdatedPlayedTime));
        }

        private static string Folder()
        {
            string folder = Environment.GetEnvironmentVariable("PLAY_GAMES_CLOUD_PATH");
            return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetDirectoryName(UnityEngine.Application.persistentDataPath), "cloud") : folder;
        }

        private static LocalSavedGameMetadata Read(string filename, out byte[] bytes)
        {
            string path = Path.Combine(Folder(), filename);
            bytes = new byte[0];
            if (!File.Exists(path))
            {
                return new LocalSavedGameMetadata(filename, true, TimeSpan.Zero);
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                TimeSpan playedTime = TimeSpan.FromTicks(reader.ReadInt64());
                bytes = reader.ReadBytes((int)reader.BaseStream.Length - sizeof(long));
                return new LocalSavedGameMetadata(filename, true, playedTime);
            }
        }
    }
}
