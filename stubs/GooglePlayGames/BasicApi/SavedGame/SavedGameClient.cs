// Stand-in for Google Play Games' saved-games service: saved games kept in memory for the run, open to the signed-in user
// when the client was configured with EnableSavedGames. The selection screen shows nothing; its user picks the latest save.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal class SavedGameClient : ISavedGameClient
    {
        // The saved games of the run, kept like a cloud store: they outlive the platform instance.
        private static readonly Dictionary<string, StoredGame> _games = new Dictionary<string, StoredGame>();

        internal static void Clear()
        {
            _games.Clear();
        }

        /// <summary>
        /// Unlike the real selection screen, the display count and the create and delete switches
        /// are ignored, and with no save at all the call reports UserClosedUI at once.
        /// </summary>
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            Debug.Log("Play Games: saved games screen \"" + uiTitle + "\"");
            if (!SocialStandIn.User.authenticated)
            {
                callback(SelectUIStatus.AuthenticationError, null);
                return;
            }
            if (!PlayGamesPlatform.SavedGamesEnabled)
            {
                callback(SelectUIStatus.InternalError, null);
                return;
            }
            StoredGame latest = null;
            foreach (StoredGame game in _games.Values)
            {
                if (latest == null || game.LastModifiedTimestamp > latest.LastModifiedTimestamp)
                {
                    latest = game;
                }
            }
            if (latest == null)
            {
                callback(SelectUIStatus.UserClosedUI, null);
                return;
            }
            callback(SelectUIStatus.SavedGameSelected, new Metadata(latest, false));
        }

        /// <summary>
        /// The data source and the conflict strategy are ignored: there is a single in-memory copy
        /// for each name, so no conflict can arise, whereas the real client resolves conflicting
        /// cloud versions by the chosen strategy.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            SavedGameRequestStatus status = CheckService();
            if (status != SavedGameRequestStatus.Success)
            {
                completedCallback(status, null);
                return;
            }
            // Only a null or empty name is refused here; the real client also rejects names that
            // are longer than 100 characters or that hold characters outside letters, digits and
            // "-", ".", "_" and "~".
            if (string.IsNullOrEmpty(filename))
            {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            StoredGame game;
            if (!_games.TryGetValue(filename, out game))
            {
                game = new StoredGame { Filename = filename, Data = new byte[0], LastModifiedTimestamp = DateTime.Now };
                _games[filename] = game;
            }
            completedCallback(SavedGameRequestStatus.Success, new Metadata(game, true));
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameRequestStatus status = CheckService();
            if (status != SavedGameRequestStatus.Success)
            {
                completedCallback(status, null);
                return;
            }
            Metadata opened = metadata as Metadata;
            if (opened == null || !opened.IsOpen)
            {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            completedCallback(SavedGameRequestStatus.Success, (byte[])opened.Game.Data.Clone());
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = CheckService();
            if (status != SavedGameRequestStatus.Success)
            {
                callback(status, null);
                return;
            }
            Metadata opened = metadata as Metadata;
            if (opened == null || !opened.IsOpen || updatedBinaryData == null)
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            StoredGame game = opened.Game;
            game.Data = (byte[])updatedBinaryData.Clone();
            if (updateForMetadata.IsPlayedTimeUpdated)
            {
                game.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime.Value;
            }
            game.LastModifiedTimestamp = DateTime.Now;
            // A commit closes the opened game; it must be opened again before the next read or commit.
            opened.Close();
            callback(SavedGameRequestStatus.Success, new Metadata(game, false));
        }

        private static SavedGameRequestStatus CheckService()
        {
            if (!SocialStandIn.User.authenticated)
            {
                return SavedGameRequestStatus.AuthenticationError;
            }
            if (!PlayGamesPlatform.SavedGamesEnabled)
            {
                return SavedGameRequestStatus.InternalError;
            }
            return SavedGameRequestStatus.Success;
        }

        private class StoredGame
        {
            public string Filename;
            public TimeSpan TotalTimePlayed;
            public DateTime LastModifiedTimestamp;
            public byte[] Data;
        }

        private class Metadata : ISavedGameMetadata
        {
            private bool _isOpen;

            public Metadata(StoredGame game, bool isOpen)
            {
                Game = game;
                _isOpen = isOpen;
            }

            public StoredGame Game { get; private set; }

            public bool IsOpen
            {
                get { return _isOpen; }
            }

            public string Filename
            {
                get { return Game.Filename; }
            }

            public void Close()
            {
                _isOpen = false;
            }
        }
    }
}
