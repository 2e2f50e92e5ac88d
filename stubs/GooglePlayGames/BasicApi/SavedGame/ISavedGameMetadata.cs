// Stand-in for Google Play Games' ISavedGameMetadata: what is known of one saved game.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        string Filename { get; }
    }
}
