// Stands in for UnityEngine.AudioSource: keeps its clip and settings and whether it is playing;
// nothing is heard. A source plays from Play until Stop or Pause; a clip that does not loop ends
// once its length (at the source's pitch) has passed in real time, when the clip has a length.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public int priority = 128;
        public float spatialBlend;
        public float spread;
        public float dopplerLevel = 1f;
        public float minDistance = 1f;
        public float maxDistance = 500f;

        private AudioClip _clip;
        private bool _playing;
        private bool _paused;
        // Seconds of the clip played before the current run, and when the current run started.
        private float _played;
        private float _runStart;

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!_playing || _paused || _clip == null)
                {
                    return false;
                }
                if (!loop && _clip.length > 0f && Position >= _clip.length)
                {
                    _playing = false;
                }
                return _playing;
            }
        }

        public void Play()
        {
            _playing = true;
            _paused = false;
            _played = 0f;
            _runStart = Time.unscaledTime;
        }

        public void Pause()
        {
            if (_playing && !_paused)
            {
                _played = Position;
                _paused = true;
            }
        }

        public void UnPause()
        {
            if (_paused)
            {
                _paused = false;
                _runStart = Time.unscaledTime;
            }
        }

        /// <summary>
        /// Seconds of the clip played so far.
        /// </summary>
        private float Position
        {
            get { return _paused ? _played : _played + (Time.unscaledTime - _runStart) * Mathf.Abs(pitch); }
        }
    }
}
