// Stands in for the Unity engine's UnityEngine.Random: a seeded xorshift128 generator (InitState gives the same sequence again).
namespace UnityEngine
{
    public static class Random
    {
        private static uint _x, _y, _z, _w;

        static Random()
        {
            InitState(0);
        }

        public static void InitState(int seed)
        {
            _x = (uint)seed;
            _y = _x * 1812433253u + 1u;
            _z = _y * 1812433253u + 1u;
            _w = _z * 1812433253u + 1u;
        }

        private static uint Next()
        {
            uint t = _x ^ (_x << 11);
            _x = _y;
            _y = _z;
            _z = _w;
            _w = _w ^ (_w >> 19) ^ t ^ (t >> 8);
            return _w;
        }

        // 0..1 inclusive, as Unity's Random.value.
        public static float value
        {
            get { return (Next() & 0x7FFFFF) / (float)0x7FFFFF; }
        }

        // min inclusive, max inclusive.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min inclusive, max exclusive (min when max <= min).
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return min + (int)(Next() % (uint)(max - min));
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, 2f * Mathf.PI);
                float radius = (float)System.Math.Sqrt(value);
                return new Vector2(radius * (float)System.Math.Cos(angle), radius * (float)System.Math.Sin(angle));
            }
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
        {
            Color color = Color.HSVToRGB(Range(hueMin, hueMax), Range(saturationMin, saturationMax), Range(valueMin, valueMax));
            color.a = Range(alphaMin, alphaMax);
            return color;
        }

        internal static void Reset()
        {
            InitState(0);
        }
    }
}
