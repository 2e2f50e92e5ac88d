/*
 * Routes player input from menus, buttons and screen taps to the game's singleton managers and to
 * listeners of three static events. Menu, scene and wave actions call straight through to
 * GDGameManager or EnemyManager, and rewarded adverts grant research or force the next wave once
 * the video finishes. Tile taps are converted to world space and matched to a grid tile. The tap
 * then either selects that tile and raises OnTileSelected, or clears the selection through
 * UpdateSelections, which raises OnSelectionUpdated. SelectedTile is the shared state that both
 * paths set and reset.
 */
using GooglePlayGames;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public static class InputManager {
    public delegate void SelectionsUpdated(bool clear);
    /// <summary>
    /// Listeners get true when the selection was cleared, and by then SelectedTile is already null.
    /// </summary>
    public static event SelectionsUpdated OnSelectionUpdated;

    public delegate void TileSelected(Tile tile);
    public static event TileSelected OnTileSelected;

    public delegate void TowerBuildAttempted(GameEnums.Towers tower, int level, Vector3 position);
    /// <summary>
    /// Raised only by BuildOrSelectTower; this class builds nothing itself, so subscribers decide
    /// what the request does.
    /// </summary>
    public static event TowerBuildAttempted OnTowerBuildAttempted;

    /// <summary>
    /// Stops QuitGame from saving and loading a scene twice. It is reset only after a scene load
    /// for the endless or mission modes, so in any other mode it stays true and later QuitGame
    /// calls do nothing.
    /// </summary>
    public static bool Quitting = false;
    public static Tile SelectedTile { get; set; }
    public static TowerBase TowerOverride { get; set; }

    public static void PauseUnpauseGame() {
        Singleton<GDGameManager>.Instance.PauseUnpause();
    }

    public static void RestartGame() {
        Singleton<GDGameManager>.Instance.ReloadLevel();
    }

    public static void QuitGame() {
        if (!Quitting) {
            Quitting = true;
            // Player data, the enemies-killed leaderboard and achievements are saved before the
            // mode check, so they are saved in every mode.
            CurrentPlayer.SavePlayerData();
            Singleton<EnemyManager>.Instance.UpdateEnemiesKilledLeaderboard();
            Singleton<AchievementManager>.Instance.SaveAchievements();

            // The destination depends on the mode: endless returns to Main, and a mission returns
            // to Campaign.
            if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Endless) {
                Singleton<GDGameManager>.Instance.LoadScene("Main");
                Quitting = false;
            } else if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Mission) {
                Singleton<GDGameManager>.Instance.LoadScene("Campaign");
                Quitting = false;
            }
        }
    }

    public static void ChangeSpeed() {
    }

    public static void ShowOptionsMenu() {
    }

    public static void ShowSocialMenu() {
    }

    public static void ShowLeaderBoards() {
        // If not signed in, no UI is shown; a successful sign-in only sets SocialAvailable, so the
        // player must call this again to see the leaderboard.
        if (Social.localUser.authenticated) {
            Social.ShowLeaderboardUI();
        } else {
            Social.localUser.Authenticate(delegate (bool success) {
                if (success) {
                    Singleton<GDGameManager>.Instance.SocialAvailable = true;
                }
            });
        }
    }

    public static void ShowAchievements() {
        // Same flow as ShowLeaderBoards: after a successful sign-in the achievements UI still
        // needs a second call.
        if (Social.localUser.authenticated) {
            Social.ShowAchievementsUI();
        } else {
            Social.localUser.Authenticate(delegate (bool success) {
                if (success) {
                    Singleton<GDGameManager>.Instance.SocialAvailable = true;
                }
            });
        }
    }

    public static void SocialSignInOut() {
        // SocialAvailable, not Social.localUser.authenticated, decides which way this toggles.
        // Signing out clears it at once, while signing in sets it only inside the asynchronous
        // callback, and only on success.
        if (Singleton<GDGameManager>.Instance.SocialAvailable) {
            PlayGamesPlatform.Instance.SignOut();
            Singleton<GDGameManager>.Instance.SocialAvailable = false;
        } else {
            Social.localUser.Authenticate(delegate (bool success) {
                if (success) {
                    Singleton<GDGameManager>.Instance.SocialAvailable = true;
                }
            });
        }
    }

    public static void ShowSinglePlayerMenu() {
    }

    public static void SwordAbilityEnableDisable() {
    }

    public static void BombAbilityEnableDisable() {
    }

    public static void StormAbilityEnableDisable() {
    }

    public static void LoadLevel(string scene) {
    }

    public static void LoadScene(string scene) {
        Singleton<GDGameManager>.Instance.LoadScene(scene);
    }

    public static void LoadSelectedCampaignScene() {
        // Builds the mission from the campaign selection, so CampaignManager's selected planet,
        // level and level data must all be set first. The level name joins the planet and level,
        // for example planet Mars with level 3 gives "Mars3". The planet's colours go to the Grid
        // in accent, secondary, primary order.
        Singleton<GDGameManager>.Instance.LoadLevel("Game",
                                                    GameMode.SP_Mission,
                                                    CampaignManager.SelectedDifficulty,
                                                    1.0f,
                                                    CampaignManager.SelectedPlanetData.Planet.ToString() + CampaignManager.SelectedLevel,
                                                    CampaignManager.SelectedLevelData.PointModifier,
                                                    CampaignManager.SelectedLevelData.DifficultyModifier,
                                                    CampaignManager.SelectedLevelData.FlyingBias,
                                                    new Grid(LayoutUtility.GetLayout(CampaignManager.SelectedLevelData.Layout),
                                                             CampaignManager.SelectedPlanetData.AccentColor,
                                                             CampaignManager.SelectedPlanetData.SecondaryColor,
                                                             CampaignManager.SelectedPlanetData.PrimaryColor));
    }

    public static void SpeedUpWave() {
		// Clears the tile selection first so that no tile stays selected while the wave runs at
		// double speed.
		UpdateSelections(true);
        Singleton<GDGameManager>.Instance.SetTimeScale(2.0f);
    }

    public static void ResumeWaveSpeed() {
        Singleton<GDGameManager>.Instance.SetTimeScale(1.0f);
    }

    public static void ToggleWaveSpeed() {
        // Unlike SpeedUpWave and ResumeWaveSpeed, this writes Time.timeScale directly. Any scale
        // of 2 or more drops to 1, and anything lower, including 0, becomes 2.
        if (Time.timeScale >= 2.0f) {
            Time.timeScale = 1.0f;
        } else {
            Time.timeScale = 2.0f;
        }
    }

    public static void StartNextWave() {
        // Clears the selection before the wave starts, as SpeedUpWave does.
        UpdateSelections(true);
        Singleton<EnemyManager>.Instance.StartNextWave();
    }

    public static void PlayRewardVideoForResearch() {
        // If the rewarded video is not ready, nothing is shown and no callback fires, so no reward
        // is given.
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResultRP };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public static void PlayRewardVideoForHealth() {
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Only a finished video pays out, adding 50 research; skipped and failed results grant
    /// nothing.
    /// </summary>
    private static void HandleShowResultRP(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                CurrentPlayer.AddResearch(50f, true);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    private static void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                // Only Finished acts: the wave is forced first, then PauseUnpause is called.
                // Skipped or failed videos change nothing.
                Singleton<GDGameManager>.Instance.ForceNextWave();
                Singleton<GDGameManager>.Instance.PauseUnpause();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public static void BuildOrSelectTower(GameEnums.Towers tower, int level, Vector3 position) {
        // With no subscribers, the request is dropped without effect.
        if (OnTowerBuildAttempted != null) {
            OnTowerBuildAttempted(tower, level, position);
        }
    }

    public static void WorldTapped(Vector3 position, Vector3 tapPosition) {
        // Taps are ignored unless the game state is Playing.
        if (Singleton<GDGameManager>.Instance.GameState == GameState.Playing) {
            //translate the world coords to a local coord and see where it is............
            Vector3 tapped = Camera.main.ScreenToWorldPoint(tapPosition);
            // The tap's depth is replaced with the depth of position, so the point looked up
            // shares that depth.
            tapped.z = position.z;

            Tile tile = Singleton<GDGameManager>.Instance.CurrentGrid.FindTile(tapped);
            //if the tapped tile was a playerTile(open)
            if (tile.Type == TileType.Bu) {
                //if it's the same tap as before, deselect everything
                if (tile == SelectedTile) {
                    // Tapping the buildable tile that is already selected toggles the selection
                    // off.
                    UpdateSelections(true);
                }
                //else save it and notify listeners.
                else {
                    // SelectedTile is set before OnTileSelected fires, so listeners can read it
                    // during the event.
                    SelectedTile = tile;
                    if (OnTileSelected != null) {
                        OnTileSelected(tile);
                    }
                }
            }
            //tapped a not valid spot or nothing at all.  Stop reporting any tile as selected.
            else {
                // A tap on any tile whose type is not Bu clears the selection.
                UpdateSelections(true);
            }
        }
    }

    public static void UpdateSelections(bool clear) {
        // With clear false, SelectedTile is kept and listeners are only notified; with true, it is
        // nulled first, so listeners see no selection.
        if (clear) {
            SelectedTile = null;
        }
        if (OnSelectionUpdated != null) {
            OnSelectionUpdated(clear);
        }
    }
}
