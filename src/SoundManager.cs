/*
 * Central audio service. Awake builds a round-robin pool of 8 positional SFX sources, 4
 * non-spatial UI sources and one music source. Music is chosen on scene load and at game end.
 * During play, Update starts a random normal track whenever the music stops. An intense track
 * plays once and holds back normal tracks until it finishes. Music and SFX volumes are stored in
 * PlayerPrefs. Awake also subscribes to SceneLoadManager and GDGameManager events, so those
 * singletons are created then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : Singleton<SoundManager>
{
    /// <summary>
    /// Defaults to 1 and is replaced in Awake by the stored value when one exists.
    /// </summary>
    private float _musicVolume = 1f;
    private static readonly string MUSIC_KEY = "Music Volume";

    /// <summary>
    /// Defaults to 0.6. One value covers both the SFX and UI pools.
    /// </summary>
    private float _sfxVolume = 0.6f;
    private static readonly string SFX_KEY = "SFX Volume";

    private GameObject[] _sfxParents;          //SFX Parents
    private AudioSource[] _sfxAudioSources;     //SFX

    private GameObject _backgroundParent;      //Music Parent
    private AudioSource _backgroundMusic;       //BGM
    /// <summary>
    /// Next SFX source to use. It wraps at _channels, so the ninth sound reuses source 0 and cuts
    /// off whatever it was playing.
    /// </summary>
    private int _currentChannel = 0;    //Audio Source Index

    /// <summary>
    /// Sizes the pools only in Awake. Changing it later does not resize the arrays.
    /// </summary>
    private int _channels = 8;          //Audio Sources
    private GameObject _uiParent;      //UI Parents
    private AudioSource[] _uiAudioSources;     //UI Sounds
    private int _currentUIChannel = 0;
    private int _uiChannels = 4;

    private string[] MUSIC_CAMPAIGN = new string[] { "Audio/Music/Fortuna Major", "Audio/Music/Wattlebird" };
    private string[] MUSIC_INITIAL_LEVEL = new string[] { "Audio/Music/Level2", "Audio/Music/OriginalLevel", "Audio/Music/Quid Agis" };
    private string[] MUSIC_INTENSE_LEVEL = new string[] { "Audio/Music/Balderdash", "Audio/Music/Caput Draconis", "Audio/Music/Fibbertgibbet" };


    private static readonly string MUSIC_TITLE = "Audio/Music/Titlescreen";
    private static readonly string MUSIC_WIN = "Audio/Music/Victory";
    private static readonly string MUSIC_LOST = "Audio/Music/GameOVer";

    private AudioClip _towerSellPressed;
    private AudioClip _towerUpgradePressed;

    private bool _fading;

    /// <summary>
    /// True from PlayIntenseTrack until the intense clip stops. While it is set, FadeOut and
    /// PlayGameTrack do nothing.
    /// </summary>
    private bool _isInstenseMusicPlaying;

    /// <summary>
    /// Kept so a fade can be stopped when an intense track starts or a level loads.
    /// </summary>
    private Coroutine _fadeOut;

    protected SoundManager() { }


    /// <summary>
    /// SOUND
    /// </summary>

    public float MusicVolume
    {

        get
        {
            return _musicVolume;
        }
        set
        {
            // The setter needs Awake to have created the music source. It applies the volume at
            // once and saves it.
            _musicVolume = value;
            _backgroundMusic.volume = value;
            PlayerPrefs.SetFloat(MUSIC_KEY, _musicVolume);
        }
    }

    public float SFXVolume
    {
        get
        {
            return _sfxVolume;
        }

        set
        {
            // Saves the value and applies it to every pooled source. PlayOneShot later scales it
            // per sound, while UI sounds keep it as is.
            _sfxVolume = value;
            PlayerPrefs.SetFloat(SFX_KEY, _sfxVolume);

            for (int i = 0; i < _sfxAudioSources.Length; i++)
            {
                _sfxAudioSources[i].volume = value;

            }

            for (int j = 0; j < _uiAudioSources.Length; j++)
            {
                _uiAudioSources[j].volume = value;

            }


        }
    }

    public void Awake()
    {
        // The stored volumes are read before any source exists, so the new sources start at the
        // saved levels.
        if (PlayerPrefs.HasKey(MUSIC_KEY))
        {
            _musicVolume = PlayerPrefs.GetFloat(MUSIC_KEY);
        }

        if (PlayerPrefs.HasKey(SFX_KEY))
        {
            _sfxVolume = PlayerPrefs.GetFloat(SFX_KEY);
        }

        //Move the SoundManager in view
        this.transform.position = new Vector3(480f, 320f, 0);

        _sfxAudioSources = new AudioSource[_channels];
        _uiAudioSources = new AudioSource[_uiChannels];
        _sfxParents = new GameObject[_channels];

        //Create the Channels
        for (int i = 0; i < _sfxAudioSources.Length; i++)
        {
            // Each SFX source gets its own child object, so PlayOneShot can place a sound by
            // moving that child.
            GameObject go = new GameObject("(Generated) SFX Channel " + i);
            go.transform.parent = this.transform;
            go.transform.localPosition = Vector3.zero;
            _sfxParents[i] = go;
            AudioSource source = go.AddComponent<AudioSource>();

            // A spatialBlend of 0.8 makes the sound mostly 3D. There is no Doppler, and
            // attenuation runs from 200 to 4000 units.
            source.spatialBlend = 0.8f;
            source.spread = 360f;
            source.dopplerLevel = 0f;
            source.minDistance = 200f;
            source.maxDistance = 4000f;

            source.volume = _sfxVolume;
            _sfxAudioSources[i] = source;
        }

        _backgroundParent = new GameObject("(Generated) Music Audio Source");
        _backgroundParent.transform.parent = this.transform;
        _backgroundParent.transform.localPosition = Vector3.zero;
        _backgroundMusic = _backgroundParent.AddComponent<AudioSource>();

        // Game music does not loop, so Update sees the track end and picks the next one. Menu and
        // end tracks set loop to true when they start.
        _backgroundMusic.loop = false;
        // Priority 1 is just below the highest, 0, so the music is among the last sources dropped
        // when voices run short.
        _backgroundMusic.priority = 1;

        //UI Setup
        for (int i = 0; i < _uiAudioSources.Length; i++)
        {
            GameObject go = new GameObject("(Generated) UI Audio Source " + i);
            go.transform.parent = this.transform;
            go.transform.localPosition = Vector3.zero;
            AudioSource source = go.AddComponent<AudioSource>();

            // A spatialBlend of 0 makes UI sources fully 2D, so their position has no effect.
            source.spatialBlend = 0f;
            source.spread = 360f;
            source.dopplerLevel = 0f;
            source.minDistance = 200f;
            source.maxDistance = 4000f;

            source.volume = _sfxVolume;
            _uiAudioSources[i] = source;
        }


        SceneLoadManager.Instance.OnSceneLoadComplete += OnLevelLoaded;
        GDGameManager.Instance.OnGameEnded += OnGameEnd;
        GDGameManager.Instance.OnGamePaused += HandleGamePaused;
        GDGameManager.Instance.OnGameUnpaused += HandleGameUnpaused;

    }

    public void Update()
    {

        // Refills music only while in the Playing state and outside an intense track. A normal
        // track that ends, or one never started, is replaced on the next frame.
        if (!_backgroundMusic.isPlaying && GDGameManager.Instance.GameState == GameState.Playing && !_isInstenseMusicPlaying)
        {
            PlayGameTrack();
        }
    }

    public void PlayOneShot(AudioClip clip, Vector3 location, float volume = 1f)
    {

        // Moves the chosen channel to the sound's position and varies pitch between 0.9 and 1.1. A
        // volume of 0.5 with SFXVolume 0.6 plays at 0.3.
        _sfxParents[_currentChannel].transform.position = location;
        _sfxAudioSources[_currentChannel].clip = clip;
        _sfxAudioSources[_currentChannel].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        _sfxAudioSources[_currentChannel].volume = SFXVolume * volume;
        _sfxAudioSources[_currentChannel].Play();
        _currentChannel++;
        if (_currentChannel >= _channels)
        {
            _currentChannel = 0;
        }
    }

    public void PlayUIEffect(AudioClip clip, float pitchOffset = 0f)
    {

        _uiAudioSources[_currentUIChannel].clip = clip;
        // The pitch is 1 plus the offset, so an offset of 0.2 plays at 1.2. Volume stays at
        // SFXVolume as set by the property or Awake.
        _uiAudioSources[_currentUIChannel].pitch = 1 + pitchOffset;
        _uiAudioSources[_currentUIChannel].Play();
        _currentUIChannel++;
        if (_currentUIChannel >= _uiChannels)
        {
            _currentUIChannel = 0;

        }
    }

    public void FadeOut()
    {

        // Ignored while a fade is already running or an intense track is playing.
        if (!_fading && !_isInstenseMusicPlaying)
        {
            _fading = true;
            _fadeOut = StartCoroutine(FadeOutInternal());
        }
    }

    public void PlayIntenseTrack()
    {
        // Cancels a fade in progress. PlayIntenseTrackInternal then restores the full music
        // volume.
        if (_fading)
        {
            StopCoroutine(_fadeOut);
            _fading = false;
        }

        if (!_isInstenseMusicPlaying)
        {
            _isInstenseMusicPlaying = true;
            StartCoroutine(PlayIntenseTrackInternal());
        }


    }

    public IEnumerator PlayIntenseTrackInternal()
    {

        // Waits for the end of a frame before unloading the old clip and again before loading the
        // new one.
        yield return new WaitForEndOfFrame();

        if (_backgroundMusic.clip != null)
        {
            _backgroundMusic.clip.UnloadAudioData();
        }

        yield return new WaitForEndOfFrame();

        _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_INTENSE_LEVEL[UnityEngine.Random.Range(0, MUSIC_INTENSE_LEVEL.Length)]);
        _backgroundMusic.volume = _musicVolume;
        _backgroundMusic.loop = false;
        _backgroundMusic.Play();
        yield return new WaitForEndOfFrame();
        // Polls about every 1/6 s. When playback stops, the flag clears and Update goes back to
        // normal tracks.
        while (_backgroundMusic.isPlaying)
        {

            yield return new WaitForSeconds(0.16666667f);
        }

        _isInstenseMusicPlaying = false;
    }

    public IEnumerator FadeOutInternal()
    {

        while (_backgroundMusic.volume > 0.01f)
        {
            // Removes 1% of the current volume each frame, a geometric decay. From 1.0 it takes
            // about 458 frames, near 7.6 s at 60 fps, to fall below 0.01. The volume then stays at
            // 0 until a level load, the game end, an intense track or the MusicVolume setter
            // resets it.
            _backgroundMusic.volume -= _backgroundMusic.volume * 0.01f;
            yield return null;
        }
        _backgroundMusic.volume = 0;
        _fading = false;
    }


    private void PlayGameTrack()
    {
        if (_isInstenseMusicPlaying)
        { //wait till the boss is done
            return;
        }

        if (_backgroundMusic.clip != null)
        {
            _backgroundMusic.clip.UnloadAudioData();
        }

        // Picks one of the three starting-level tracks at random. Random.Range with ints excludes
        // the upper bound, so every index is valid.
        _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_INITIAL_LEVEL[UnityEngine.Random.Range(0, MUSIC_INITIAL_LEVEL.Length)]);
        _backgroundMusic.loop = false;
        _backgroundMusic.Play();
        _isInstenseMusicPlaying = false;


    }

    private void OnLevelLoaded(bool isGameScene)
    {

        // A level load cancels any fade and restores the saved volume before choosing new music.
        _fading = false;

        if (_fadeOut != null)
        {
            StopCoroutine(_fadeOut);
        }

        _backgroundMusic.volume = _musicVolume;
        if (_backgroundMusic.clip != null)
        {
            _backgroundMusic.clip.UnloadAudioData();
        }

        if (isGameScene)
        {
            PlayGameTrack();
        }
        else
        {

            // Outside game scenes only "Main" and "Campaign" start music. Any other scene name
            // starts nothing new.
            string current = SceneManager.GetActiveScene().name;
            if (current.Equals("Main"))
            {
                _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_TITLE);
                _backgroundMusic.loop = true;
                _backgroundMusic.Play();
            }
            else if (current.Equals("Campaign"))
            {
                _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_CAMPAIGN[UnityEngine.Random.Range(0, MUSIC_CAMPAIGN.Length)]);
                _backgroundMusic.loop = true;
                _backgroundMusic.Play();

            }
        }
    }

    private void OnGameEnd(GameEnds end)
    {
        // Win and Lose each play a looping track at the saved volume. Any other result only
        // restores the volume and unloads the old clip's data.
        _backgroundMusic.volume = _musicVolume;
        if (_backgroundMusic.clip != null)
        {
            _backgroundMusic.clip.UnloadAudioData();
        }

        if (end == GameEnds.Win)
        {
            _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_WIN);
            _backgroundMusic.loop = true;
            _backgroundMusic.Play();
        }
        else if (end == GameEnds.Lose)
        {
            _backgroundMusic.clip = Resources.Load<AudioClip>(MUSIC_LOST);
            _backgroundMusic.loop = true;
            _backgroundMusic.Play();
        }
    }

    private void HandleGamePaused()
    {
        _backgroundMusic.Pause();
    }

    private void HandleGameUnpaused()
    {
        _backgroundMusic.UnPause();
    }
}
