// Stands in for UnityEngine.UI.InputField: keeps the text typed into it.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
