using UnityEngine;
using Lean.Touch;
using System.Collections.Generic;
using MelnoRo.Utilities.Buttons;
using System;

namespace MelnoRo.UI.Input
{
    /// <summary>
    /// Input Facade
    /// This class uses touch input to determine our click and/or swipe movements
    /// </summary>
    public class InputFacade : MonoBehaviour
    {
        //-------------------------------------------------------------
        // Our Camera Properties
        //-------------------------------------------------------------
        public Camera Main;
        public Camera GUICamera;

        public GameObject ObjectToFollow { get; private set; }
        public Vector2 MinValues = new Vector2(480.0f, 320.0f);
        public Vector2 MaxValues = new Vector2(480.0f, 320.0f);
        public float MinZoomScale = 0.5f;
        public float MaxZoomScale = 2.0f;
        public float PanSpeed = 200.0f;
        public float ZoomSpeed = 10.0f;
        public float RotationSpeed;
        public bool AllowPan = true;
        public bool AllowZoom = true;

        //-------------------------------------------------------------
        // Our Sound Effects
        //-------------------------------------------------------------
        public AudioClip SFX_Click1;
        public AudioClip SFX_Click2;

        //-------------------------------------------------------------
        // Level Design
        //-------------------------------------------------------------
        public float OriginalSize = 320.0f;
        public float CurrentZoom = 1.0f;
        public float CurrentZoomFactor
        {
            get
            {
                return Main.orthographicSize / OriginalSize;
            }
        }
        public bool HasParallaxLayers;
        public GameObject[] Layers;

        //-------------------------------------------------------------
        // UI Tracker
        //-------------------------------------------------------------
        public static int UIMask { get; private set; }
        private SimpleButton _lastButton;

        //-------------------------------------------------------------
        // Ability Tracker
        //-------------------------------------------------------------
        private AbilityHelper _currentAbility;

        /// <summary>
        /// Starts the IO control system
        /// </summary>
        void Start()
        {
            //Get this over here...
            UIMask = LayerMask.GetMask("UI", "SpecialUI");

            //If we are in blitz or defence mode, modify the bounds accordingly
            if (Singleton<GDGameManager>.Instance.GameProperties != null &&
                Singleton<GDGameManager>.Instance.GameProperties.GameMode != GameMode.Campaign)
            {
                float wRange = (Singleton<GDGameManager>.Instance.CurrentGrid.Width * 44.0f) / 2.0f;
                float hRange = (Singleton<GDGameManager>.Instance.CurrentGrid.Height * 44.0f) / 2.0f;
                MinValues = new Vector2(480.0f - wRange, 320.0f - hRange);
                MaxValues = new Vector2(480.0f + wRange, 320.0f + hRange);
            }

            //Reset our values if needed
            Main.orthographicSize = 320.0f;
            if (GUICamera != null)
            {
                GUICamera.orthographicSize = 320.0f;
            }
        }

        /// <summary>
        /// Supports the resolution change by resetting the camera view
        /// </summary>
        void OnResolutionChanged()
        {
            //Assign the camera new settings to make sure the aspect ratio is correct
            Main = Camera.main;
            foreach (Camera cam in Camera.allCameras)
            {
                if (cam.name == "GUICamera")
                {
                    GUICamera = cam;
                }
                //Reset our values if needed
                cam.orthographicSize = 320.0f;
                cam.transform.localScale = Vector3.one;
                cam.ResetAspect();
                cam.ResetCullingMatrix();
                cam.ResetProjectionMatrix();
                cam.ResetReplacementShader();
                cam.ResetStereoProjectionMatrices();
                cam.ResetStereoViewMatrices();
                cam.ResetTransparencySortSettings();
                cam.ResetWorldToCameraMatrix();
            }
        }

        /// <summary>
        /// Subscribe to the Input Events if this object is enabled
        /// </summary>
        void OnEnable()
        {
            LeanTouch.OnGesture += HandleGesture;
        }

        /// <summary>
        /// Unsubscribe to the Input Events if this object is disabled
        /// </summary>
        void OnDisable()
        {
            if (LeanTouch.OnGesture != null)
            {
                LeanTouch.OnGesture -= HandleGesture;
            }
        }

        /// <summary>
        /// Unsubscribe to the Input Events if this object is destroyed
        /// </summary>
        void OnDestroy()
        {
            if (LeanTouch.OnGesture != null)
            {
                LeanTouch.OnGesture -= HandleGesture;
            }
        }

        /// <summary>
        /// Enters the late update.
        /// </summary>
        void LateUpdate()
        {
            //Clamp our camera to the right position
            if (!AllowPan && ObjectToFollow != null)
            {
                ClampCamera(ObjectToFollow.transform.position);
            }
        }

        /// <summary>
        /// Handles the gesture performed.
        /// </summary>
        /// <param name="fingers">Fingers.</param>
        void HandleGesture(List<LeanFinger> fingers)
        {
            //Continue any ability that was clicked last...
            if (_currentAbility != null && GUICamera != null)
            {
                if (fingers[0].Up)
                {
                    //If we hit an object, click it...
                    Collider2D c2D = Physics2D.OverlapPoint(GUICamera.ScreenToWorldPoint(fingers[0].ScreenPosition), UIMask);
                    if (c2D != null)
                    {
                        AbilityHelper touchedAbility = c2D.GetComponent<AbilityHelper>();
                        if (touchedAbility != null && touchedAbility == _currentAbility)
                        {
                            //If we return false...then we cancel...
                            if (!touchedAbility.OnTap())
                            {
                                _currentAbility = null;
                            }
                        }
                        else
                        {
                            _currentAbility = null;
                        }
                    }
                    else
                    {
                        _currentAbility.OnRelease();
                        _currentAbility = null;
                    }
                }
                else if (fingers[0].Down)
                {
                    Collider2D c2D = Physics2D.OverlapPoint(GUICamera.ScreenToWorldPoint(fingers[0].ScreenPosition), UIMask);
                    if (c2D != null)
                    {
                        AbilityHelper touchedAbility = c2D.GetComponent<AbilityHelper>();
                        if (touchedAbility != null && touchedAbility == _currentAbility)
                        {
                            _currentAbility = null;
                        }
                    }
                    else
                    {
                        _currentAbility.WorldActivate();
                    }
                }
            }
            else
            {
                //Did we tap something or hit swap speed
                if (fingers.Count == 1)
                {
                    //Get our Object we Tapped...
                    Collider2D genericTouched = null;

                    //In the menu scenes, we have different cameras for the GUI and items...we need to take that into account also
                    if (GUICamera != null)
                    {
                        genericTouched = Physics2D.OverlapPoint(GUICamera.ScreenToWorldPoint(fingers[0].ScreenPosition), UIMask);
                    }
                    else
                    {
                        genericTouched = Physics2D.OverlapPoint(Main.ScreenToWorldPoint(fingers[0].ScreenPosition), UIMask);
                    }

                    //Check for anything interactive below that...(GUI, Buttons, Towers, Enemies etc...)
                    //Check for a button
                    if (genericTouched != null)
                    {
                        //Is this a button...
                        SimpleButton sb = genericTouched.GetComponent<SimpleButton>();
                        if (sb != null)
                        {
                            //Do we need to let it know it lost a hover...
                            if (_lastButton != null && _lastButton != sb)
                            {
                                _lastButton.OnLeave();
                            }

                            _lastButton = sb;

                            //Call our Down,Move,Up,Pressed actions
                            if (fingers[0].Down)
                            {
                                sb.OnDown();
                            }
                            else if (fingers[0].Up)
                            {
                                sb.OnUp();
                            }
                            if (fingers[0].Tap)
                            {
                                sb.OnPressed();
                            }
                        }
                        //No Button found...try for an ability
                        else
                        {
                            AbilityHelper ability = genericTouched.GetComponent<AbilityHelper>();
                            if (ability != null && fingers[0].Down)
                            {
                                _currentAbility = ability;
                                ability.OnPress();
                            }
                        }
                    }
                    //The Player is over the GUI?
                    else if (fingers[0].IsOverGui)
                    {
                        //Turn off the last button, if it is not the one...we are on...
                        if (_lastButton != null)
                        {
                            _lastButton.OnLeave();
                            _lastButton = null;
                        }
                    }
                    //Did we hit the ground...
                    else if (fingers[0].Tap && ObjectToFollow == null)
                    {
                        InputManager.WorldTapped(transform.position, fingers[0].ScreenPosition);
                    }
                    //Everything else...
                    else
                    {
                        //Turn off the last button, if it is not the one...we are on...
                        if (_lastButton != null)
                        {
                            _lastButton.OnLeave();
                            _lastButton = null;
                        }
                        else
                        {
                            //Should we move the camera position
                            if (AllowPan)
                            {
                                //Move our position of the camera...
                                Vector2 delta = LeanGesture.GetScreenDelta(fingers);
                                ClampCamera(transform.localPosition + (-(Vector3)delta * CurrentZoomFactor));
                            }
                        }
                    }
                }
                //Did we pinch and zoom...
                else if (fingers.Count == 2)
                {
                    if (AllowZoom)
                    {
                        //Get our pinch scale...
                        float zoomScale = LeanGesture.GetPinchScale(fingers);

                        //Make sure we stay in our bounds...
                        float zoomedSize = Mathf.Clamp(Main.orthographicSize * (1.0f / zoomScale), OriginalSize * MinZoomScale, OriginalSize * MaxZoomScale);

                        //Update our camera orthographic sizes
                        Main.orthographicSize = zoomedSize;
                        if (GUICamera != null)
                        {
                            GUICamera.orthographicSize = zoomedSize;
                        }

                        //move back into our bounds...
                        ClampCamera(transform.localPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Clamps the camera within our container.
        /// </summary>
        /// <param name="newPosition">New position.</param>
        private void ClampCamera(Vector3 newPosition)
        {
            //Get our new camera position...
            Vector3 position = newPosition;

            //Let's figure our our max width and height...
            float w = Main.orthographicSize * Screen.width / Screen.height;
            float h = Main.orthographicSize;
            float nX = position.x + w;
            float nY = position.y + h;
            float nX1 = position.x - w;
            float nY1 = position.y - h;
            float newX = nX < MaxValues.x ? nX1 > MinValues.x ? position.x : MinValues.x + w : MaxValues.x - w;
            float newY = nY < MaxValues.y ? nY1 > MinValues.y ? position.y : MinValues.y + h : MaxValues.y - h;

            //Do we have Parallax?
            if (HasParallaxLayers)
            {
                HandleParallax(transform.position, new Vector3(newX, newY, 0.0f));
            }

            //Apply our new Position
            transform.localPosition = new Vector3(newX, newY, 0.0f);
        }

        /// <summary>
        /// Resets the camera.
        /// </summary>
        private void ResetCamera()
        {
            transform.localPosition = new Vector3(480.0f, 320.0f, 0.0f);
            Main.orthographicSize = OriginalSize;
            if (GUICamera != null)
            {
                GUICamera.orthographicSize = OriginalSize;
            }

            //Do we have Parallax?
            if (HasParallaxLayers)
            {
                for (int i = 0; i < Layers.Length; i++)
                {
                    Layers[i].transform.position = new Vector3(480, 320.0f, 0);
                }
            }
        }

        /// <summary>
        /// Handles the parallax movement.
        /// </summary>
        /// <param name="currentCameraPosition">Current camera position.</param>
        /// <param name="newCameraPosition">New camera position.</param>
        private void HandleParallax(Vector3 currentCameraPosition, Vector3 newCameraPosition)
        {
            Vector3 parallaxMovement = currentCameraPosition - newCameraPosition;
            for (int i = 0; i < Layers.Length; i++)
            {
                //Get our moving layer...
                Layers[i].transform.position += parallaxMovement * (0.5f - (0.2f * i));
            }
        }

        public void PauseUnpauseGame()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.PauseUnpauseGame();
        }

        /// <summary>
        /// Restarts the game scene
        /// </summary>
        public void RestartGame()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.RestartGame();
        }

        /// <summary>
        /// Quits the game scene
        /// </summary>
        public void QuitGame()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.QuitGame();
        }

        /// <summary>
        /// Changes the speed of the game scene
        /// </summary>
        public void ChangeSpeed()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click2);
            InputManager.ChangeSpeed();
        }

        /// <summary>
        /// Shows the options menu
        /// </summary>
        public void ShowOptionsMenu()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            StartCoroutine(Singleton<SceneLoadManager>.Instance.LoadAdditiveScene("Options"));
        }

        /// <summary>
        /// Shows the social menu
        /// </summary>
        public void ShowSocialMenu()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.ShowSocialMenu();
        }

        /// <summary>
        /// Shows the leader boards.
        /// </summary>
        public void ShowLeaderBoards()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.ShowLeaderBoards();
        }

        /// <summary>
        /// Shows the achievements.
        /// </summary>
        public void ShowAchievements()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.ShowAchievements();
        }

        public void SocialSignInOut()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.SocialSignInOut();
        }

        public void ShowSinglePlayerMenu()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.ShowSinglePlayerMenu();
        }

        /// <summary>
        /// Enables the dev mode.
        /// </summary>
        public void EnableDevMode()
        {
            Singleton<GDGameManager>.Instance.DevModeActive = true;
        }

        /// <summary>
        /// Adds the credits.
        /// </summary>
        public void AddCredits()
        {
            if (Singleton<GDGameManager>.Instance.DevModeActive)
            {
                CurrentPlayer.Credits += 100000.0f;
            }
        }

        /// <summary>
        /// Adds the resesearch.
        /// </summary>
        public void AddResesearch()
        {
            if (Singleton<GDGameManager>.Instance.DevModeActive)
            {
                CurrentPlayer.AddResearch(100000.0f, false);
            }
        }

        /// <summary>
        /// Swords the ability enable disable.
        /// </summary>
        public void SwordAbilityEnableDisable()
        {
            InputManager.SwordAbilityEnableDisable();
        }

        /// <summary>
        /// Bombs the ability enable disable.
        /// </summary>
        public void BombAbilityEnableDisable()
        {
            InputManager.BombAbilityEnableDisable();
        }

        /// <summary>
        /// Storms the ability enable disable.
        /// </summary>
        public void StormAbilityEnableDisable()
        {
            InputManager.StormAbilityEnableDisable();
        }

        /// <summary>
        /// Loads the level.
        /// </summary>
        /// <param name="scene">Scene.</param>
        public void LoadLevel(string scene)
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.LoadLevel(scene);
        }

        /// <summary>
        /// Loads the scene.
        /// </summary>
        /// <param name="scene">Scene.</param>
        public void LoadScene(string scene)
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.LoadScene(scene);
        }

        /// <summary>
        /// Loads the selected campaign scene.
        /// </summary>
        public void LoadSelectedCampaignScene()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            InputManager.LoadSelectedCampaignScene();
        }

        public void LoadNextCampaignScene()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click1);
            if (CampaignManager.SelectedPlanetData.Levels.Length > CampaignManager.SelectedLevel)
            {
                CampaignManager.SelectedLevel++;
                CampaignManager.UpdateAvailableReward();
                InputManager.LoadSelectedCampaignScene();
            }
            else
            {
                //No more levels on this planet? Go back to the campaign screen...
                LoadScene("Campaign");
            }
        }

        /// <summary>
        /// Loads the Save Menu
        /// </summary>
        public void ShowSaveUI()
        {
            SaveManager.ShowSelectUI();
        }

        /// <summary>
        /// Loads the legal site
        /// </summary>
        public void ShowAllatecLegal()
        {
            Application.OpenURL("http://studio.example/legal/");
        }

        /// <summary>
        /// Shows the ads for health.
        /// </summary>
        public void PlayRewardVideoForHealth()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click2);
            InputManager.PlayRewardVideoForHealth();
        }

        /// <summary>
        /// Increases the game speed.
        /// </summary>
        public void SpeedUpWave()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click2);
            InputManager.SpeedUpWave();
        }

        /// <summary>
        /// Resumes the wave speed.
        /// </summary>
        public void ResumeWaveSpeed()
        {
            InputManager.ResumeWaveSpeed();
        }

        /// <summary>
        /// Toggles the speed of the wave.
        /// </summary>
        public void ToggleWaveSpeed()
        {
            InputManager.ToggleWaveSpeed();
        }

        /// <summary>
        /// Loads the help screen.
        /// </summary>
        public void ShowHelp()
        {
            StartCoroutine(Singleton<SceneLoadManager>.Instance.LoadAdditiveScene("Encyclopedia"));
        }

        /// <summary>
        /// Exits the Game
        /// </summary>
        public void ExitGame()
        {
            StartCoroutine(CloseGame());
        }

        /// <summary>
        /// Waits for a sec before quitting the application
        /// </summary>
        /// <returns></returns>
        private System.Collections.IEnumerator CloseGame()
        {
            //Wait...
            yield return new WaitForSeconds(0.5f);

            //Quit...
            Application.Quit();
        }

        /// <summary>
        /// Starts the next wave.
        /// </summary>
        public void StartNextWave()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click2);
            InputManager.StartNextWave();
        }

        /// <summary>
        /// Plays the reward video for research
        /// </summary>
        public void PlayRewardVideoForResearch()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX_Click2);
            InputManager.PlayRewardVideoForResearch();
        }

        /// <summary>
        /// Overrides the camera size and aligns it with the followed object
        /// </summary>
        /// <param name="newMin">New minimum bounds.</param>
        /// <param name="newMax">New maximum bounds.</param>
        /// <param name="size">Camera size.</param>
        public void OverrideClampSize(Vector2 newMin, Vector2 newMax, float size)
        {
            //Disable ZOOM...
            AllowZoom = false;
            MinValues = newMin;
            MaxValues = newMax;
            Main.orthographicSize = size;
            if (GUICamera != null)
            {
                GUICamera.orthographicSize = size;
            }
            transform.localRotation = ObjectToFollow.transform.rotation;

            //Force update...
            ClampCamera(ObjectToFollow.transform.position);
        }

        /// <summary>
        /// Follows the object.
        /// </summary>
        /// <param name="gameObject">Game object.</param>
        public void FollowObject(GameObject gameObject, float size)
        {
            //Should we stop following that object and reset the game back up?
            if (gameObject != null)
            {
                //Then prepare to follow that object and reset our camera to fix parallax
                ResetCamera();
                Main.orthographicSize = size;
                if (GUICamera != null)
                {
                    GUICamera.orthographicSize = size;
                }
                ClampCamera(gameObject.transform.position);
            }
            else
            {
                Time.timeScale = 1.0f;
                transform.rotation = Quaternion.identity;
            }

            //Disable pan actions...
            AllowPan = false;

            //Follow That Object...
            ObjectToFollow = gameObject;
        }

        /// <summary>
        /// Clears the follow object.
        /// </summary>
        public void ClearFollowObject()
        {
            FollowObject(null, 0.0f);
            AllowPan = true;
            AllowZoom = true;
        }
    }
}
