// Stands in for the Unity engine's asset types that the game loads or references: AudioClip, Sprite and Font.
// They are blank: nothing is played or drawn.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }

        public bool UnloadAudioData()
        {
            return true;
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }
}
