/*
 * Brings up the app's global services once per process. Awake and Start both call Initialize, but
 * the static flag lets only the first call do the setup. Reading each singleton's Instance creates
 * it, and then the static managers initialise and the frame rate is capped at 60. Play Games is
 * configured with saved games, and a successful sign-in marks social features available and
 * unlocks the Welcome achievement.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace GeometryDefense.MelnoRo.Managers
{
    public class SceneInitializer : Singleton<SceneInitializer>
    {

        /// <summary>
        /// Static, so it holds across scene loads and across any later instances of this component.
        /// </summary>
        private static Boolean _initialized = false;


        protected SceneInitializer() { }

        public void Awake()
        {
            Initialize();
        }

        public void Start()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Runs on every call, outside the once-only guard, so the screen never dims while the
            // app runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            if (!_initialized)
            {

                //Load
                AchievementManager achievements = AchievementManager.Instance;
                GameObject resource = GameResources.TowerResources.GetResource(GameEnums.Towers.Wall, 1);

                //Handle Resolution Settings
                ResolutionManager resolution = ResolutionManager.Instance;

                //Setup
                GDGameManager gameManager = GDGameManager.Instance;
                // Touching Instance creates each singleton here, ahead of the static initialisers
                // below.
                EnemyManager enemyManager = EnemyManager.Instance;
                PoolManager objectPool = PoolManager.Instance;
                SoundManager sound = SoundManager.Instance;
                ShopManager.Instance.InitializePurchasing();
                CampaignManager.Initialize();
                CurrentPlayer.Initialize();
                ResearchManager.Initialize();
                _initialized = true;

                

                Application.targetFrameRate = 60;
                // The platform must be initialised with this configuration before Activate makes
                // Play Games the handler behind Social.
                PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
                PlayGamesPlatform.InitializeInstance(config);
                PlayGamesPlatform.Activate();

                //Google Social
                Social.localUser.Authenticate((bool success) => {
                    // The callback may arrive later. On failure nothing is set, so SocialAvailable
                    // keeps its previous value.
                    if(success)
                    {
                        GDGameManager.Instance.SocialAvailable = true;
                        AchievementManager.Instance.UnlockAchievement(GameEnums.Achievements.Welcome);
                    }
                });
            }
        }
    }
}
