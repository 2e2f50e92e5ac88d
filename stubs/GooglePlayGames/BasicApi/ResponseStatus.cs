// Stand-in for Google Play Games' ResponseStatus: the game names no value; CommonTypesUtil.StatusIsSuccess reads positive ones as successes.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }
}
