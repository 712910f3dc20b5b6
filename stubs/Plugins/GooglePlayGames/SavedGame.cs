// Stand-in for the Google Play Games plug-in: the saved-game client, keeping saves as files under persistentDataPath/SavedGames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }

    // Same numbers as SavedGameRequestStatus for the shared failures.
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,
        UserClosedUI = 2,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged,
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
        string Description { get; }
        TimeSpan TotalTimePlayed { get; }
        DateTime LastModifiedTimestamp { get; }
    }

    public class SavedGameMetadataUpdate
    {
        public string UpdatedDescription { get; private set; }
        public byte[] UpdatedPngCoverImage { get; private set; }
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            readonly SavedGameMetadataUpdate u = new SavedGameMetadataUpdate();

            public Builder WithUpdatedDescription(string description) { u.UpdatedDescription = description; return this; }

            public Builder WithUpdatedPngCoverImage(byte[] png) { u.UpdatedPngCoverImage = png; return this; }

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime) { u.UpdatedPlayedTime = playedTime; return this; }

            public SavedGameMetadataUpdate Build() { return (SavedGameMetadataUpdate)u.MemberwiseClone(); }
        }
    }

    public interface ISavedGameClient
    {
        void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }

    internal class SavedGameFile : ISavedGameMetadata
    {
        public bool IsOpen { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
        public TimeSpan TotalTimePlayed { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }

        public override string ToString()
        {
            return "[SavedGame: " + Filename + ", " + Description + ", open " + IsOpen + "]";
        }
    }

    // One save is <name>.bin (the data) and <name>.meta (modified ticks, played ticks, then the description).
    internal class FileSavedGameClient : ISavedGameClient
    {
        static readonly Regex ValidName = new Regex("^[a-zA-Z0-9.~_-]{1,100}$");
        readonly PlayGamesPlatform platform;

        internal FileSavedGameClient(PlayGamesPlatform platform) { this.platform = platform; }

        SavedGameRequestStatus Check()
        {
            if (!platform.SavedGamesEnabled) return SavedGameRequestStatus.InternalError;
            return platform.localUser.authenticated ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError;
        }

        static string PathOf(string name, string ext)
        {
            return Path.Combine(PlayGamesPlatform.SavedGamesFolder, name + ext);
        }

        static SavedGameFile Load(string name, bool open)
        {
            SavedGameFile f = new SavedGameFile { Filename = name, IsOpen = open, Description = "" };
            string meta = PathOf(name, ".meta");
            if (File.Exists(meta))
            {
                string[] lines = File.ReadAllText(meta).Split('\n', 3);
                f.LastModifiedTimestamp = new DateTime(long.Parse(lines[0], CultureInfo.InvariantCulture));
                f.TotalTimePlayed = new TimeSpan(long.Parse(lines[1], CultureInfo.InvariantCulture));
                f.Description = lines[2];
            }
            return f;
        }

        List<ISavedGameMetadata> All()
        {
            if (!Directory.Exists(PlayGamesPlatform.SavedGamesFolder)) return new List<ISavedGameMetadata>();
            return Directory.GetFiles(PlayGamesPlatform.SavedGamesFolder, "*.meta")
                .Select(p => (ISavedGameMetadata)Load(Path.GetFileNameWithoutExtension(p), false))
                .OrderByDescending(m => m.LastModifiedTimestamp).ToList();
        }

        /// <summary>
        /// The data source is ignored, and saves are listed newest first from the local folder.
        /// </summary>
        public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
        {
            SavedGameRequestStatus status = Check();
            callback(status, status == SavedGameRequestStatus.Success ? All() : new List<ISavedGameMetadata>());
        }

        // The picker offers a new, unnamed slot when creating is allowed, else it picks the newest save.
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            // No picker is shown: the call records the title and answers at once on the caller's
            // thread, ignoring maxDisplayedSavedGames and showDeleteSaveUI, where the plugin opens
            // the selection screen and answers when the player closes it.
            PlayGamesPlatform.ShownUI.Add("savedgames:" + uiTitle);
            SavedGameRequestStatus status = Check();
            if (status != SavedGameRequestStatus.Success)
            {
                callback((SelectUIStatus)status, null);
                return;
            }
            if (showCreateSaveUI)
            {
                callback(SelectUIStatus.SavedGameSelected, new SavedGameFile { Filename = "", Description = "" });
                return;
            }
            ISavedGameMetadata newest = All().FirstOrDefault();
            callback(newest == null ? SelectUIStatus.UserClosedUI : SelectUIStatus.SavedGameSelected, newest);
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // The data source and conflict strategy are ignored, since local files never conflict;
            // the plugin resolves conflicts between copies by the given strategy.
            SavedGameRequestStatus status = Check();
            if (status == SavedGameRequestStatus.Success && (filename == null || !ValidName.IsMatch(filename)))
                status = SavedGameRequestStatus.BadInputError;
            callback(status, status == SavedGameRequestStatus.Success ? Load(filename, true) : null);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = Check();
            if (status == SavedGameRequestStatus.Success && (metadata == null || !metadata.IsOpen))
                status = SavedGameRequestStatus.BadInputError;
            if (status != SavedGameRequestStatus.Success)
            {
                callback(status, null);
                return;
            }
            // The commit writes straight to local files, and nothing is sent to the cloud as the
            // plugin would do; the metadata handed back is loaded with IsOpen false, so it must be
            // opened again before another commit or read.
            SavedGameFile f = Load(metadata.Filename, false);
            if (updateForMetadata.UpdatedDescription != null) f.Description = updateForMetadata.UpdatedDescription;
            if (updateForMetadata.UpdatedPlayedTime.HasValue) f.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime.Value;
            f.LastModifiedTimestamp = DateTime.Now;
            Directory.CreateDirectory(PlayGamesPlatform.SavedGamesFolder);
            File.WriteAllBytes(PathOf(f.Filename, ".bin"), updatedBinaryData ?? new byte[0]);
            if (updateForMetadata.UpdatedPngCoverImage != null)
                File.WriteAllBytes(PathOf(f.Filename, ".png"), updateForMetadata.UpdatedPngCoverImage);
            File.WriteAllText(PathOf(f.Filename, ".meta"), f.LastModifiedTimestamp.Ticks.ToString(CultureInfo.InvariantCulture) + "\n"
                + f.TotalTimePlayed.Ticks.ToString(CultureInfo.InvariantCulture) + "\n" + f.Description);
            callback(SavedGameRequestStatus.Success, f);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameRequestStatus status = Check();
            if (status == SavedGameRequestStatus.Success && (metadata == null || !metadata.IsOpen))
                status = SavedGameRequestStatus.BadInputError;
            if (status != SavedGameRequestStatus.Success)
            {
                completedCallback(status, null);
                return;
            }
            string bin = PathOf(metadata.Filename, ".bin");
            completedCallback(status, File.Exists(bin) ? File.ReadAllBytes(bin) : new byte[0]);
        }
    }
}
