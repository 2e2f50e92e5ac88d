// Stand-in for Google Play Games' ResponseStatus: positive values are successes (CommonTypesUtil.StatusIsSuccess reads them so).
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
        Success = 1,
        InternalError = -2
    }
}
