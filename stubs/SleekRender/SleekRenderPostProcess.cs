// Stand-in for SleekRender's post-process component: it holds the bloom settings the game sets; nothing is drawn.
using UnityEngine;

namespace SleekRender
{
    public class SleekRenderPostProcess : MonoBehaviour
    {
        public SleekRenderSettings settings = new SleekRenderSettings();
    }
}
