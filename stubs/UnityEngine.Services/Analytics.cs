// Stand-in for Unity Analytics (UnityEngine.Analytics): the game's files only name the namespace in a using and send no event.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
    }
}
