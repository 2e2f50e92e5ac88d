// Stand-in for SleekRender's settings asset: the bloom switch and tint that the game sets.
using System;
using UnityEngine;

namespace SleekRender
{
    [Serializable]
    public class SleekRenderSettings
    {
        public bool bloomEnabled;
        public Color bloomTint;
    }
}
