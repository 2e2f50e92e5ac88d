// Stands in for UnityEngine.EventSystems.EventSystem, the UI's input dispatcher. The game only
// names its namespace (LayoutUtility.DualCorners.cs has the using); the stand-in's UI takes no input, so the
// class has no members.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
