/*
 * Drives the in-game HUD and the end, pause and results screens by reacting to events from
 * GDGameManager, EnemyManager, InputManager and CurrentPlayer, which are subscribed in OnEnable
 * and removed in OnDisable. Player value changes refresh the health, credit, mana and wave
 * readouts, and wave events grant early-start bonuses and replay the wave banner. Tile and build
 * events run a two-tap build flow: the first tap on a tower arms it and spawns a preview, and a
 * second tap on the same tower builds it. Game end events fill in the results panel, count stars,
 * merge level stats into the campaign's best stats and lay out the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameUIManager : MonoBehaviour
{
	#region Nested Types

	#endregion

	#region Public Properties

	public GameObject TopBarUI;
	public GameObject PowerUI;
	public GameObject TopBarText;

	public TileSelector TileSelector;
	public GameObject ScreenOverlay;
	public Text PlayerHealthText;
	public Text PlayerCreditsText;
	public Text PlayerManaText;
	public Text WaveCountText;
	public Text ResearchText;
	public Image PlayerFill;
	public Image ManaFill;
	public GameObject WaveSpeedButton;

	public Image TitleImage;
	public Text TitleText;
	public Image TitleImageTopBar;
	public Image TitleImageBottomBar;

	public GameObject ResultsBox;
	public Text ResearchRewardsText;
	public Text StarsRewardsText;
	public Text WaveRewardsText;
	public GameObject Stars;
	public GameObject StarShine;
	public GameObject StarShine1;
	public GameObject StarShine2;
	public GameObject StarShine4;
	public GameObject StarShine5;
	public GameObject AdditionalStars;
	public SpriteRenderer Star1;
	public SpriteRenderer Star2;
	public SpriteRenderer Star3;
	public SpriteRenderer Star4;
	public SpriteRenderer Star5;
	public GameObject WaveIcon;

	public GameObject Buttons;
	public GameObject ResumeButton;
	public GameObject RestartButton;
	public GameObject QuitButton;
	public GameObject NextLevelButton;
	public Text NextLevelText;
	public GameObject VideoButton;
	public GameObject OKButton;
	public Text VideoText;
	public GameObject BuildEffect;
	public AudioClip BuildSFX;
	public AudioClip RejectSFX;
	public GameObject WaveAnimation;

    #endregion

    #region Private Variables

    /// <summary>
    /// Filled in Awake from the Text children of WaveAnimation; the wave handlers write indices 0
    /// to 2, so at least three such children are required.
    /// </summary>
    private Text[] _waveAnimationText;
	/// <summary>
	/// Instance spawned as a build preview; ClearPreview destroys it and resets
	/// InputManager.TowerOverride.
	/// </summary>
	private GameObject _buildPreview;
	/// <summary>
	/// Handle of the research coroutine started on a loss outside missions, kept so
	/// HandleGameContinued can stop it.
	/// </summary>
	private Coroutine _researchEffect;

	#endregion

	#region Public Properties

	/// <summary>
	/// Tower armed by the first tap of the build flow; None means nothing is armed, and only this
	/// class sets it.
	/// </summary>
	public GameEnums.Towers SelectedTowerToBuild
	{
		get;
		private set;
	}

	#endregion

	#region Unity Lifecycle

	public void Awake()
	{
		if(WaveAnimation != null)
        {
			_waveAnimationText = WaveAnimation.GetComponentsInChildren<Text>();
		}
	}

	public void OnEnable()
	{
		RegisterEvents();
	}

	public void OnDisable()
	{
		// Stops any Invoke calls still pending on this component before the events are removed.
		CancelInvoke();
		UnregisterEvents();
	}

    #endregion

    #region UI Actions


    #endregion

    #region Event Handling

    /// <summary>
    /// Needs GDGameManager.Instance and EnemyManager.Instance to exist when the component is
    /// enabled, since neither is null-checked here.
    /// </summary>
    private void RegisterEvents()
	{
		GDGameManager.Instance.OnGameStarted += HandleGameStarted;
		GDGameManager.Instance.OnGameEnded += HandleGameEnded;
		GDGameManager.Instance.OnGamePaused += HandleGamePaused;
		GDGameManager.Instance.OnGameUnpaused += HandleGameUnPaused;
		GDGameManager.Instance.OnGameContinued += HandleGameContinued;

		EnemyManager.Instance.OnWaveStarted += HandleWaveStarted;
		EnemyManager.Instance.OnWaveCleared += HandleWaveCleared;

		InputManager.OnSelectionUpdated += HandleSelectionUpdated;
		InputManager.OnTileSelected += HandleTileSelected;
		InputManager.OnTowerBuildAttempted += HandleAttemptToBuildTower;

		CurrentPlayer.OnPlayerHealthChanged += UpdatePlayerHealth;
		CurrentPlayer.OnPlayerCreditsChanged += UpdatePlayerCredits;
		CurrentPlayer.OnPlayerManaChanged += UpdatePlayerMana;
	}

	private void UnregisterEvents()
	{
		// The singleton instances are null-checked on the way out, while the InputManager and
		// CurrentPlayer events are reached through their types and need no instance.
		if(GDGameManager.Instance != null)
		{
			GDGameManager.Instance.OnGameStarted -= HandleGameStarted;
			GDGameManager.Instance.OnGameEnded -= HandleGameEnded;
			GDGameManager.Instance.OnGamePaused -= HandleGamePaused;
			GDGameManager.Instance.OnGameUnpaused -= HandleGameUnPaused;
			GDGameManager.Instance.OnGameContinued -= HandleGameContinued;
		}

		if(EnemyManager.Instance != null)
		{
			EnemyManager.Instance.OnWaveStarted -= HandleWaveStarted;
			EnemyManager.Instance.OnWaveCleared -= HandleWaveCleared;
		}

		InputManager.OnSelectionUpdated -= HandleSelectionUpdated;
		InputManager.OnTileSelected -= HandleTileSelected;
		InputManager.OnTowerBuildAttempted -= HandleAttemptToBuildTower;

		CurrentPlayer.OnPlayerHealthChanged -= UpdatePlayerHealth;
		CurrentPlayer.OnPlayerCreditsChanged -= UpdatePlayerCredits;
		CurrentPlayer.OnPlayerManaChanged -= UpdatePlayerMana;
	}

	private void HandleGameWon()
	{
		TopBarUI.SetActiveWithCheck(false);
		PowerUI.SetActiveWithCheck(false);
		TopBarText.SetActiveWithCheck(false);
		VideoButton.SetActiveWithCheck(false);
		ResumeButton.SetActiveWithCheck(false);

		TileSelector.ClearSelections();

		TitleImage.color = new Color(Color.yellow.r, Color.yellow.g, Color.yellow.b, 0.7058824f);
		TitleImageTopBar.color = Color.yellow;
		TitleImageBottomBar.color = Color.yellow;
		TitleText.text = I2.Loc.ScriptLocalization.Victory_;

		// One star each for reaching Normal, Hard and Nightmare difficulty, plus one for ending at
		// half or more of the start health and one for full health. For example, Hard with 60 of
		// 100 health gives Normal +1, Hard +1, and 60 >= 50 gives +1, but 60 < 100 gives nothing,
		// for 3 stars.
		int stars = 0;

		if(CampaignManager.SelectedDifficulty >= Difficulty.Normal)
        {
			stars++;
        }

		if(CampaignManager.SelectedDifficulty >= Difficulty.Hard)
		{
			stars++;
		}

		if(CampaignManager.SelectedDifficulty >= Difficulty.Nightmare)
		{
			stars++;
		}

		if(CurrentPlayer.Health >= CurrentPlayer.StartHealth / 2f - float.Epsilon)
        {
			stars++;
        }

		if(CurrentPlayer.Health >= CurrentPlayer.StartHealth - float.Epsilon)
        {
			stars++;
        }

		// Each earned star is shown white with its shine object turned on, and each unearned one
		// is grayed; star 3 uses the StarShine object.
		if(stars >= 1)
        {
			Star1.color = Color.white;
			StarShine1.SetActiveWithCheck(true);
		}
		else
        {
			Star1.color = Color.gray;
		}

		if (stars >= 2)
		{
			Star2.color = Color.white;
			StarShine2.SetActiveWithCheck(true);
		}
		else
		{
			Star2.color = Color.gray;
		}

		if (stars >= 3)
		{
			Star3.color = Color.white;
			StarShine.SetActiveWithCheck(true);
		}
		else
		{
			Star3.color = Color.gray;
		}

		if (stars >= 4)
		{
			Star4.color = Color.white;
			StarShine4.SetActiveWithCheck(true);
		}
		else
		{
			Star4.color = Color.gray;
		}

		if (stars >= 5)
		{
			Star5.color = Color.white;
			StarShine5.SetActiveWithCheck(true);
		}
		else
		{
			Star5.color = Color.gray;
		}


		AdditionalStars.SetActiveWithCheck(true);

		LevelStats currentStats = new LevelStats();
		currentStats.NumberOfStars = stars;
		currentStats.FinalHealth = (int)CurrentPlayer.Health;
		currentStats.EnemiesKilled = CurrentPlayer.AccumulatedEnemiesKilled;
		currentStats.BossesKilled = CurrentPlayer.AccumulatedBossesKilled;
		currentStats.CreditsEarned = (int)CurrentPlayer.AccumulatedCreditsEarned;
		currentStats.AbilitiesUsed = CurrentPlayer.AccumulatedAbilitiesUsed;
		currentStats.TowersBuilt = CurrentPlayer.AccumulatedTowersBuilt;

		if(GDGameManager.Instance.GameProperties.GameMode == GameMode.SP_Mission)
		{
			// The difficulty value minus one indexes BestStats, so a difficulty cast to 1 reads
			// element 0.
			LevelStats bestStats = CampaignManager.SelectedLevelPersistedData.BestStats[(int)GDGameManager.Instance.GameProperties.Difficulty - 1];
			bestStats.MergeStats(currentStats);
		}
		WaveRewardsText.gameObject.SetActiveWithCheck(false);
		StarsRewardsText.text = string.Format(I2.Loc.ScriptLocalization.Research_Reward, CampaignManager.EarnedStars, CampaignManager.TotalStarsEarned);
		ResearchRewardsText.text = string.Format(I2.Loc.ScriptLocalization.Research_Reward, Mathf.FloorToInt(CurrentPlayer.ResearchPoints - CurrentPlayer.StartResearch), CurrentPlayer.ResearchPoints);
		// The reward count is read before UpdateAvailableReward runs, so the coroutine plays the
		// effect for the value as it stood before that update.
		StartCoroutine(ResearchRewards(CampaignManager.AvailableReward));
		CampaignManager.UpdateAvailableReward();
		TitleImage.gameObject.SetActiveWithCheck(true);
		Buttons.SetActiveWithCheck(true);
		ScreenOverlay.SetActiveWithCheck(true);
		Stars.SetActiveWithCheck(true);
		ResultsBox.SetActiveWithCheck(true);

		// A next level exists when the planet's level count exceeds SelectedLevel. With 5 levels
		// and SelectedLevel 3, the text names level 4 and three buttons sit at x -110, 0 and 110;
		// with SelectedLevel 5, the planet-cleared text shows and Quit is hidden, leaving two
		// buttons at x -60 and 60.
		if(CampaignManager.SelectedPlanetData.Levels.Length > CampaignManager.SelectedLevel) 
		{
			NextLevelText.text = I2.Loc.ScriptLocalization.Up_Next + CampaignManager.SelectedPlanetData.Planet + " " + (CampaignManager.SelectedLevel + 1);
			RestartButton.transform.localPosition = new Vector3(-110f, -210f, 0f);
			NextLevelButton.transform.localPosition = new Vector3(110f, -210f, 0f);
			QuitButton.transform.localPosition = new Vector3(0f, -210f, 0f);
			QuitButton.SetActiveWithCheck(true);
		}
		else
		{
			NextLevelText.text = I2.Loc.ScriptLocalization.Planet_Cleared;
			RestartButton.transform.localPosition = new Vector3(-60f, -210f, 0f);
			NextLevelButton.transform.localPosition = new Vector3(60f, -210f, 0f);
			QuitButton.SetActiveWithCheck(false);
		}

		NextLevelButton.SetActiveWithCheck(true);
		RestartButton.SetActiveWithCheck(true);


		// Runs last, after the best stats merge and the reward update.
		CampaignManager.SavePlanetData();
	}

	/// <summary>
	/// Waits one second, then plays one research effect every 1/30 s, so 30 rewards take about one
	/// more second; an amount of zero or less plays nothing.
	/// </summary>
	private IEnumerator ResearchRewards(int amount)
    {
		yield return new WaitForSeconds(1f);

		for (int i = 0; i < amount; i++)
		{
			Camera.main.GetComponent<CameraUtilities>().PlayResearchEffect(1);
			yield return new WaitForSeconds(0.033333335f);
		}
	}

	/// <summary>
	/// Always records zero stars and grays every star. Missions merge the stats into the best stats
	/// and use a red title, while other modes hide the stars, show the wave icon and start the
	/// research effect with a cyan title.
	/// </summary>
	private void HandleGameLost()
	{
		TopBarUI.SetActiveWithCheck(false);
		PowerUI.SetActiveWithCheck(false);
		TopBarText.SetActiveWithCheck(false);
		ResumeButton.SetActiveWithCheck(false);
		NextLevelButton.SetActiveWithCheck(false);

		TileSelector.ClearSelections();

		LevelStats currentStats = new LevelStats();
		currentStats.NumberOfStars = 0;
		currentStats.FinalHealth = (int)CurrentPlayer.Health;
		currentStats.EnemiesKilled = CurrentPlayer.AccumulatedEnemiesKilled;
		currentStats.BossesKilled = CurrentPlayer.AccumulatedBossesKilled;
		currentStats.CreditsEarned = (int)CurrentPlayer.AccumulatedCreditsEarned;
		currentStats.AbilitiesUsed = CurrentPlayer.AccumulatedAbilitiesUsed;
		currentStats.TowersBuilt = CurrentPlayer.AccumulatedTowersBuilt;

		Star1.color = Color.gray;
		Star2.color = Color.gray;
		Star3.color = Color.gray;
		Star4.color = Color.gray;
		Star5.color = Color.gray;

		Color titleTopBarColor = Color.red;
		Color titleBottomBarColor = Color.red;

		if (GDGameManager.Instance.GameProperties.GameMode == GameMode.SP_Mission)
		{
			LevelStats bestStats = CampaignManager.SelectedLevelPersistedData.BestStats[(int)GDGameManager.Instance.GameProperties.Difficulty - 1];
			bestStats.MergeStats(currentStats);

			Stars.SetActiveWithCheck(true);

			TitleImage.color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.7058824f);
			TitleImageTopBar.color = Color.red;
			TitleImageBottomBar.color = Color.red;
			TitleText.text = I2.Loc.ScriptLocalization.Game_Over;
		}
		else
		{
			Stars.SetActiveWithCheck(false);
			WaveIcon.SetActiveWithCheck(true);
			// The research gained is the floored difference from the start value, for example
			// 120.7 - 100 gives 20 effects.
			_researchEffect = StartCoroutine(ResearchRewards(Mathf.FloorToInt(CurrentPlayer.ResearchPoints - CurrentPlayer.StartResearch)));

			TitleImage.color = new Color(Color.cyan.r, Color.cyan.g, Color.cyan.b, 0.7058824f);
			TitleImageTopBar.color = Color.cyan;
			TitleImageBottomBar.color = Color.cyan;
			TitleText.text = I2.Loc.ScriptLocalization.Game_Over;
		}

		StarsRewardsText.gameObject.SetActiveWithCheck(false);
		WaveRewardsText.text = string.Format(I2.Loc.ScriptLocalization.Wave_Reward, EnemyManager.Instance.CurrentWaveNumber, EnemyManager.Instance.CurrentWaveNumber);
		ResearchRewardsText.text = string.Format(I2.Loc.ScriptLocalization.Research_Reward, Mathf.FloorToInt(CurrentPlayer.ResearchPoints - CurrentPlayer.StartResearch), CurrentPlayer.ResearchPoints);

		TitleImage.gameObject.SetActiveWithCheck(true);
		ScreenOverlay.SetActiveWithCheck(true);
		StarShine.SetActiveWithCheck(false);
		StarShine1.SetActiveWithCheck(false);
		StarShine2.SetActiveWithCheck(false);
		StarShine4.SetActiveWithCheck(false);
		StarShine5.SetActiveWithCheck(false);
		ResultsBox.SetActiveWithCheck(true);

		// When an ad can be shown, the video button sits between Restart and Quit. Its label is 30
		// minus five times the difficulty value, so a value of 2 shows "+20".
		if(GDGameManager.Instance.CanShowAd)
		{
			RestartButton.transform.localPosition = new Vector3(-110f, -210f, 0f);
			QuitButton.transform.localPosition = new Vector3(110f, -210f, 0f);
			VideoButton.transform.localPosition = new Vector3(0f, -210f, 0f);
			VideoText.text = "+" + (30 - (int)GDGameManager.Instance.GameProperties.Difficulty * 5).ToString();
			VideoButton.SetActiveWithCheck(true);
		}
		else
		{
			VideoButton.SetActiveWithCheck(false);
			RestartButton.transform.localPosition = new Vector3(-60f, -210f, 0f);
			QuitButton.transform.localPosition = new Vector3(60f, -210f, 0f);
		}

		Buttons.SetActiveWithCheck(true);
		RestartButton.SetActiveWithCheck(true);
		QuitButton.SetActiveWithCheck(true);
	}

	/// <summary>
	/// Hides the HUD, the wave banner and the whole tile selector object, then shows a white Paused
	/// title with Resume, Restart and Quit in a row; HandleGameUnPaused turns these back.
	/// </summary>
	private void HandleGamePaused()
	{
		WaveAnimation.SetActiveWithCheck(false);

		TopBarUI.SetActiveWithCheck(false);
		PowerUI.SetActiveWithCheck(false);
		TopBarText.SetActiveWithCheck(false);
		VideoButton.SetActiveWithCheck(false);
		NextLevelButton.SetActiveWithCheck(false);
		TileSelector.gameObject.SetActiveWithCheck(false);

		TitleImage.color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.7058824f);
		TitleImageTopBar.color = Color.white;
		TitleImageBottomBar.color = Color.white;
		TitleText.text = I2.Loc.ScriptLocalization.Paused;

		TitleImage.gameObject.SetActiveWithCheck(true);
		ScreenOverlay.SetActiveWithCheck(true);

		ResumeButton.transform.localPosition = new Vector3(-110f, 0f, 0f);
		RestartButton.transform.localPosition = new Vector3(0f, 0f, 0f);
		QuitButton.transform.localPosition = new Vector3(110f, 0f, 0f);

		Buttons.SetActiveWithCheck(true);
		ResumeButton.SetActiveWithCheck(true);
		RestartButton.SetActiveWithCheck(true);
		QuitButton.SetActiveWithCheck(true);
	}

	/// <summary>
	/// With clear set, every selection, the OK button and any preview are dropped. Otherwise the
	/// menu for InputManager.SelectedTile is rebuilt through HandleTileSelected.
	/// </summary>
	private void HandleSelectionUpdated(bool clear)
	{
		SelectedTowerToBuild = GameEnums.Towers.None;
		ClearPreview();

		if(clear)
		{
			ClearSelections();
		}
		else
		{
			HandleTileSelected(InputManager.SelectedTile);
		}
	}

	/// <summary>
	/// TowerOverride is reset only when a preview exists, so calling this with no preview changes
	/// nothing.
	/// </summary>
	private void ClearPreview()
    {
		if(_buildPreview != null)
        {
			Destroy(_buildPreview);
			_buildPreview = null;
			InputManager.TowerOverride = null;
        }
    }

	/// <summary>
	/// A positive remainingTime gives a bonus scaled by it. For example, 2 seconds passes 500 to
	/// GetTotalCreditsPerWave, adds 50 mana and 50 to the bonus meter, and plays 30 credit and 10
	/// mana effects; 0.1 seconds rounds the effects up to 2 and 1.
	/// </summary>
	private void HandleWaveStarted(float remainingTime)
	{
		WaveSpeedButton.GetComponent<SpriteRenderer>().color = Color.white;
		WaveSpeedButton.GetComponent<CircleCollider2D>().enabled = true;

		UpdateWaveNumber();

		if (remainingTime > 0f)
		{
			CurrentPlayer.Credits += ResearchUtilities.GetTotalCreditsPerWave(250f * remainingTime);
			CurrentPlayer.Mana += 25f * remainingTime;
			CurrentPlayer.BonusMeter += 25f * remainingTime;

			Camera.main.GetComponent<CameraUtilities>().PlayCreditEffect(Mathf.CeilToInt(15f * remainingTime));
			Camera.main.GetComponent<CameraUtilities>().PlayManaEffect(Mathf.CeilToInt(5f * remainingTime));
		}

		string waveText = string.Format(I2.Loc.ScriptLocalization.Wave_Start, EnemyManager.Instance.CurrentWaveNumber);
		_waveAnimationText[0].text = waveText;
		_waveAnimationText[1].text = waveText;
		_waveAnimationText[2].text = waveText;

		//NOTE: This reset the animator state 
		WaveAnimation.SetActive(false);
		WaveAnimation.SetActive(true);
	}

	private void HandleWaveCleared(int waveNumber)
	{
		// Every cleared wave passes a flat 200 to GetTotalCreditsPerWave and plays 15 credit
		// effects.
		CurrentPlayer.Credits += ResearchUtilities.GetTotalCreditsPerWave(200f);
		Camera.main.GetComponent<CameraUtilities>().PlayCreditEffect(15);

		string waveText = I2.Loc.ScriptLocalization.Wave_Cleared;
		_waveAnimationText[0].text = waveText;
		_waveAnimationText[1].text = waveText;
		_waveAnimationText[2].text = waveText;

		//NOTE: This reset the animator state 
		WaveAnimation.SetActive(false);
		WaveAnimation.SetActive(true);
	}

	private void HandleWavePausedUnPaused(bool paused)
	{

	}

	/// <summary>
	/// Only the coroutine held in _researchEffect is stopped; the results panel, stars and wave
	/// icon are hidden, the HUD is restored and the tile selection is cleared.
	/// </summary>
	private void HandleGameContinued()
	{
		if(_researchEffect != null)
        {
			StopCoroutine(_researchEffect);
		}

		ScreenOverlay.SetActiveWithCheck(false);
		Buttons.SetActiveWithCheck(false);
		ResultsBox.SetActiveWithCheck(false);
		TitleImage.gameObject.SetActiveWithCheck(false);
		Stars.SetActiveWithCheck(false);
		WaveIcon.SetActiveWithCheck(false);

		TopBarUI.SetActiveWithCheck(true);
		TopBarText.SetActiveWithCheck(true);
		PowerUI.SetActiveWithCheck(true);
		TileSelector.ClearSelections();
	}

	private void HandleGameUnPaused()
	{
		TitleImage.gameObject.SetActiveWithCheck(false);
		Buttons.SetActiveWithCheck(false);
		ScreenOverlay.SetActiveWithCheck(false);

		TileSelector.gameObject.SetActiveWithCheck(true);
		TopBarUI.SetActiveWithCheck(true);
		TopBarText.SetActiveWithCheck(true);
		PowerUI.SetActiveWithCheck(true);
	}

	/// <summary>
	/// Pulls the current player and wave values directly, so the HUD is correct before any change
	/// event arrives.
	/// </summary>
	private void HandleGameStarted(GameProperties properties)
	{
		UpdatePlayerHealth();
		UpdatePlayerMana();
		UpdatePlayerCredits();
		UpdateWaveNumber();

		TopBarUI.SetActiveWithCheck(true);
		TopBarText.SetActiveWithCheck(true);
		PowerUI.SetActiveWithCheck(true);
	}

	/// <summary>
	/// Outcomes other than Win and Lose leave the UI unchanged.
	/// </summary>
	private void HandleGameEnded(GameEnds end)
	{
		if(end == GameEnds.Win)
		{
			HandleGameWon();
		}
		else if(end == GameEnds.Lose)
		{
			HandleGameLost();
		}
	}

    /// <summary>
    /// Subscribed to InputManager.OnTileSelected and also called by HandleSelectionUpdated. Any
    /// armed tower and preview are dropped before the tile's menu opens.
    /// </summary>
    public void HandleTileSelected(Tile tile)
	{
		SelectedTowerToBuild = GameEnums.Towers.None;
		ClearPreview();
		OKButton.SetActiveWithCheck(false);
		TileSelector.SetMenu(tile);
	}

	/// <summary>
	/// Does nothing when the player cannot afford the tower at the given level. A first tap on a
	/// tower arms it, moves the OK button to buttonPosition and spawns a preview; tapping the armed
	/// tower again builds it if the tile allows, or plays the reject sound.
	/// </summary>
	private void HandleAttemptToBuildTower(GameEnums.Towers tower, int level, Vector3 buttonPosition)
	{
		if(CurrentPlayer.Credits >= TowerUtilities.GetTowerCost(tower, level))
		{
			if(SelectedTowerToBuild == tower)
			{
				//Build the tower here
				if(TileSelector.CanBuildTower(InputManager.SelectedTile))
				{
					CurrentPlayer.BuildTower(InputManager.SelectedTile, tower);

					// Disarms the tower, clears the preview and reopens the menu for the same tile
					// through HandleTileSelected.
					HandleSelectionUpdated(false);

					GameObject buildEffect = Instantiate(BuildEffect, InputManager.SelectedTile.TileTransform.position, Quaternion.identity);
					Destroy(buildEffect, 2f);
					ClearPreview();

					TileSelector.SetMenu(InputManager.SelectedTile);
					SoundManager.Instance.PlayOneShot(BuildSFX, transform.position, 1f);
				}
				else
				{
					SoundManager.Instance.PlayUIEffect(RejectSFX, 0f);
				}
			}
			else
			{
				OKButton.SetActiveWithCheck(true);
				OKButton.transform.position = buttonPosition;
				SelectedTowerToBuild = tower;

				ClearPreview();
				// The preview always uses the level 1 resource, while the cost check above uses
				// the level that was passed in.
				_buildPreview = Instantiate(GameResources.TowerResources.GetResource(SelectedTowerToBuild, 1));
				TowerBase previewTower = _buildPreview.GetComponentInChildren<TowerBase>();
				previewTower.BuildPreviewColor();
				// Disabling the preview's TowerBase stops Unity from calling its update methods,
				// and the preview is handed to InputManager through TowerOverride.
				previewTower.enabled = false;
				InputManager.TowerOverride = previewTower;

				_buildPreview.transform.position = InputManager.SelectedTile.TileTransform.position;

				TileSelector.PreviewRange(previewTower.Properties.MaxTargetingRange);
				TileSelector.PreviewStats();
			}
		}
	}

	/// <summary>
	/// Clears only the tile selector, and leaves the OK button, the armed tower and any preview as
	/// they are.
	/// </summary>
	public void EnableBuildUI()
	{
		TileSelector.ClearSelections();
	}

	/// <summary>
	/// Full reset of the build flow: hides the OK button, disarms the tower, destroys the preview
	/// and clears the tile selector.
	/// </summary>
	private void ClearSelections()
	{
		OKButton.SetActiveWithCheck(false);
		SelectedTowerToBuild = GameEnums.Towers.None;
		ClearPreview();
		TileSelector.ClearSelections();
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// The "n0" format adds group separators and no decimals in the current culture, for example
	/// 12345 gives "12,345" in an English culture.
	/// </summary>
	string FormatNumber(int number)
	{
		return string.Format("{0:n0}", number);
	}

	/// <summary>
	/// Floats are rounded by the "n0" format rather than truncated, so 12345.6 gives "12,346" in an
	/// English culture.
	/// </summary>
	string FormatNumber(float number)
	{
		return string.Format("{0:n0}", number);
	}

	void UpdatePlayerHealth()
	{
		// Only the text is null-checked, so PlayerFill must be assigned whenever PlayerHealthText
		// is.
		if(PlayerHealthText != null)
		{
			PlayerHealthText.text = FormatNumber(CurrentPlayer.Health);
			// The fill is the health fraction, for example 75 / 100 gives 0.75; Unity clamps
			// fillAmount to the 0 to 1 range.
			PlayerFill.fillAmount = CurrentPlayer.Health / CurrentPlayer.StartHealth;
		}
	}

	void UpdatePlayerCredits()
	{
		if(PlayerCreditsText != null)
		{
			PlayerCreditsText.text = FormatNumber(CurrentPlayer.Credits);
		}
	}

	void UpdatePlayerMana()
	{
		if(PlayerManaText != null)
		{
			// The mana text is floored, so 42.9 shows as "42", while the fill uses the unrounded
			// Mana / ManaCap.
			PlayerManaText.text = Mathf.FloorToInt(CurrentPlayer.Mana).ToString();
			ManaFill.fillAmount = CurrentPlayer.Mana / CurrentPlayer.ManaCap;
		}
	}

	void UpdateWaveNumber()
	{
		if(WaveCountText != null)
		{
			// Endless mode shows only the current wave, and other modes show current and total,
			// for example "3/10".
			if(GDGameManager.Instance.GameProperties.GameMode == GameMode.SP_Endless)
			{
				WaveCountText.text = FormatNumber(EnemyManager.Instance.CurrentWaveNumber);
			}
			else
			{
				WaveCountText.text = string.Format("{0}/{1}", EnemyManager.Instance.CurrentWaveNumber.ToString(), EnemyManager.Instance.TotalWaveCount.ToString());
			}
		}
	}

	#endregion
}
