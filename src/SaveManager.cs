using System;
using System.Text;
using System.Text.Json;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// The cloud save through Play Games' saved games: the campaign progress and the research tree.
/// AutoSave writes them to the automatic save; ShowSelectUI lets the player pick a saved game and
/// loads it back. Without a signed-in player the requests fail and nothing changes.
/// </summary>
public static class SaveManager
{
    private const string AUTO_SAVE_NAME = "AutoSave";

    private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

    [Serializable]
    private class SaveData
    {
        public PersistedPlanetData[] Planets;
        public PersistedResearchNodeData[] Research;
    }

    /// <summary>
    /// Writes the campaign and research progress to the automatic saved game.
    /// </summary>
    public static void AutoSave()
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.OpenWithAutomaticConflictResolution(AUTO_SAVE_NAME, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata game) =>
            {
                if (status == SavedGameRequestStatus.Success)
                {
                    SaveData data = new SaveData();
                    data.Planets = CampaignManager.GetPlanetData();
                    data.Research = ResearchManager.GetPersistedData();
                    byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(data, _options));

                    SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder()
                        .WithUpdatedPlayedTime(TimeSpan.FromSeconds(CurrentPlayer.TimePlayed))
                        .Build();
                    savedGameClient.CommitUpdate(game, update, bytes, (SavedGameRequestStatus commitStatus, ISavedGameMetadata committed) => { });
                }
            });
    }

    /// <summary>
    /// Shows the saved games; the one selected replaces the campaign and research progress.
    /// </summary>
    public static void ShowSelectUI()
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.ShowSelectSavedGameUI("Saved Games", 4, false, false, (SelectUIStatus selectStatus, ISavedGameMetadata selected) =>
        {
            if (selectStatus == SelectUIStatus.SavedGameSelected)
            {
                savedGameClient.OpenWithAutomaticConflictResolution(selected.Filename, DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata game) =>
                    {
                        if (status == SavedGameRequestStatus.Success)
                        {
                            savedGameClient.ReadBinaryData(game, (SavedGameRequestStatus readStatus, byte[] bytes) =>
                            {
                                if (readStatus == SavedGameRequestStatus.Success && bytes.Length > 0)
                                {
                                    SaveData data = JsonSerializer.Deserialize<SaveData>(Encoding.UTF8.GetString(bytes), _options);
                                    CampaignManager.LoadPlanetData(data.Planets);
                                    ResearchManager.LoadPersistedData(data.Research);
                                }
                            });
                        }
                    });
            }
        });
    }
}
