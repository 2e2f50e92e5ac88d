/*
 * Runs the options screen. On Start it copies the main camera's view, disables zoom on the scene's
 * InputFacade, and loads every control from the current GDGameManager settings. Each change
 * handler then writes its selection straight back to GDGameManager. UnloadScene restores the saved
 * zoom flag and unloads the Options scene.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using MelnoRo.UI.Input;

public class OptionsMenuController : MonoBehaviour
{
	public Camera OptionsCamera;

	public Dropdown LanguageDropdown;

	public Dropdown Resolution;

	public Dropdown WindowMode;

	public Dropdown MSAA;

	public Dropdown HealthBars;

	public Toggle Bloom;

	public Toggle CameraShake;

	public Toggle DeathParticles;

	/// <summary>
	/// Maps localization language names to labels in their own script; names not listed here are
	/// shown unchanged.
	/// </summary>
	private Dictionary<string, string> _Native = new Dictionary<string, string>
	{
		{ "English", "English" },
		{ "Japanese", "日本語" },
		{ "German", "Deutsch" },
		{ "French", "Français" },
		{ "Russian", "русский" },
		{ "Spanish", "Español" },
		{ "Portuguese", "Português" },
		{ "Polish", "Polski" },
		{ "Arabic", "العربية" },
		{ "Finnish", "suomi" },
		{ "Hindi", "हिंदी" },
		{ "Greek", "Ελληνικά" },
		{ "Italian", "Italiano" },
		{ "Hebrew", "עברית" },
		{ "Korean", "한국어" },
		{ "Filipino", "Pilipino" },
		{ "Romanian", "Română" },
		{ "Chinese", "中文" },
		{ "Danish", "dansk" },
		{ "Dutch", "Nederlands" },
		{ "Swedish", "Svenska" },
		{ "Tamil", "தமிழ்" },
		{ "Malay", "Melayu" },
		{ "Indonesian", "Indonesia" },
		{ "Swahili", "Kiswahili" },
		{ "Persian", "فارسی" },
		{ "Turkish", "Türkçe" }
	};

	/// <summary>
	/// _languages and _languageLabels are parallel, so a dropdown index picks the language name at
	/// the same position.
	/// </summary>
	private List<string> _languages;

	private List<string> _languageLabels;

	private bool _zoom;

	private InputFacade _input;

	private List<Resolution> _resolutions;

	/// <summary>
	/// Maps dropdown index to sample count, so index 2 means 4x MSAA. The MSAA dropdown's options
	/// must follow this order.
	/// </summary>
	private List<int> _msaaOptions = new List<int>
	{
		0,
		2,
		4,
		8
	};

	public void UnloadScene()
	{
		if (_input != null)
		{
			_input.AllowZoom = _zoom;
		}
		StartCoroutine(Singleton<SceneLoadManager>.Instance.UnloadScene("Options"));
	}

	private void Start()
	{
		OptionsCamera.transform.position = Camera.main.transform.position;
		OptionsCamera.orthographicSize = Camera.main.orthographicSize;
		_input = Camera.main.GetComponentInParent<InputFacade>();
		if (_input != null)
		{
			// The previous zoom flag is kept in _zoom for UnloadScene to restore.
			_zoom = _input.AllowZoom;
			_input.AllowZoom = false;
		}
		// The dropdown order must match the GameEnums.HPBarEnable values, because the value is
		// cast in both directions. WindowMode does the same with FullScreenMode.
		HealthBars.value = (int)Singleton<GDGameManager>.Instance.HealthBars;
		Bloom.isOn = Singleton<GDGameManager>.Instance.Bloom;
		DeathParticles.isOn = Singleton<GDGameManager>.Instance.DeathParticles;
		CameraShake.isOn = Singleton<GDGameManager>.Instance.CameraShake;
		_resolutions = Screen.resolutions.ToList();
		// Labels look like "1920 x 1080 60 Hz" and keep the order of _resolutions, so
		// OnResolutionChanged can index the list directly.
		Resolution.AddOptions(_resolutions.Select((Resolution x) => x.width + " x " + x.height + " " + x.refreshRate + " Hz").ToList());
		WindowMode.value = (int)Singleton<GDGameManager>.Instance.FullScreenMode;
		// Builds a Resolution equal to the current window size and refresh rate so IndexOf can
		// find its entry in the list; a window size that is not listed leaves the dropdown as it is.
		Resolution current = default(Resolution);
		current.width = Screen.width;
		current.height = Screen.height;
		current.refreshRate = Screen.currentResolution.refreshRate;
		int index = _resolutions.IndexOf(current);
		if (index >= 0)
		{
			Resolution.value = index;
		}
		MSAA.value = _msaaOptions.IndexOf(Singleton<GDGameManager>.Instance.MSAA);
		_languages = LocalizationManager.GetAllLanguages(true);
		_languageLabels = new List<string>(_languages.Count);
		for (int i = 0; i < _languages.Count; i++)
		{
			if (_Native.ContainsKey(_languages[i]))
			{
				_languageLabels.Add(_Native[_languages[i]]);
			}
			else
			{
				_languageLabels.Add(_languages[i]);
			}
		}
		LanguageDropdown.AddOptions(_languageLabels);
		LanguageDropdown.value = _languages.IndexOf(LocalizationManager.CurrentLanguage);
	}

	public void OnDropdownChanged(int selection)
	{
		// Ignores changes that arrive before Start has filled _languages.
		if (_languages != null)
		{
			LocalizationManager.CurrentLanguage = _languages[selection];
		}
	}

	public void OnResolutionChanged(int selection)
	{
		Singleton<GDGameManager>.Instance.Resolution = _resolutions[selection];
	}

	public void OnMSAAChanged(int selection)
	{
		Singleton<GDGameManager>.Instance.MSAA = _msaaOptions[selection];
	}

	public void OnHealthBarsChanged(int selection)
	{
		Singleton<GDGameManager>.Instance.HealthBars = (GameEnums.HPBarEnable)selection;
	}

	public void OnWindowModeChanged(int selection)
	{
		Singleton<GDGameManager>.Instance.FullScreenMode = (FullScreenMode)selection;
	}

	public void OnBloomChanged(bool value)
	{
		Singleton<GDGameManager>.Instance.Bloom = value;
	}

	public void OnCameraShakeChanged(bool value)
	{
		Singleton<GDGameManager>.Instance.CameraShake = value;
	}

	public void OnDeathParticlesChanged(bool value)
	{
		Singleton<GDGameManager>.Instance.DeathParticles = value;
	}
}
