// Stand-in for the TextMesh Pro namespace (TMPro): the game's files only name the namespace in a using and use none of its types.
namespace TMPro
{
    internal static class NamespaceAnchor
    {
    }
}
