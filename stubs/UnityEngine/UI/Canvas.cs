// Stands in for UnityEngine.Canvas and RenderMode: the root of a UI, keeping how it would be drawn.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        WorldSpace = 2
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public string sortingLayerName = "Default";

        /// <summary>
        /// Brings every canvas's layout up to date; the stand-in lays nothing out.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
