// Stands in for UnityEngine.TextAnchor, HorizontalWrapMode and VerticalWrapMode: how a UI Text
// would be laid out (kept, never drawn).
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleCenter = 4
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }
}
