/*
 * Runs the main menu scene. Awake registers the static Instance, keeps the screen from sleeping,
 * hides the invite and rate gold markers already claimed, hides their parent objects, and grants
 * starting gold once. Start picks the first window from the static isShowWinOnStart and
 * isShowLevelsOnStart flags, which outlive scene loads, and clears them so each applies once.
 * Buttons toggle music and sound through SoundController, load levels by scene name, switch
 * localisation, and pay one-time gold for inviting and rating, and Escape opens the exit pop-up.
 */
using Deploy;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa {
    public class MenuController : MonoBehaviour
    {
        [HideInInspector] public bool b_levelIsLoading;
        public static MenuController Instance;

        public DataController dataController;

        public GameObject goldImageInvite;
        public GameObject goldImageRate;

        public AchievementManager achievementManager;

        public static bool isShowLevelsOnStart;
        public static bool isShowWinOnStart;

        public WindowController windowController;

        [SerializeField]
        private GameObject m_chooseGameLvlPanel;
        [SerializeField]
        private GameObject musicOnButton;
        [SerializeField]
        private GameObject musicOffButton;
        [SerializeField]
        private GameObject soundOnButton;
        [SerializeField]
        private GameObject soundOffButton;

        public AppRating appRating;

        void Awake()
        {
            Instance = this;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // SavePrefs keeps these reward flags as the strings "YES" and "NO". "YES" means the
            // gold was already paid, so its marker image is hidden.
            if (SavePrefs.GetRateGold == "YES")
            {
                goldImageRate.SetActive(false);
            }
            if (SavePrefs.GetInviteGold == "YES")
            {
                goldImageInvite.SetActive(false);
            }

            // The parent objects are hidden regardless of the reward flags, so both rewards start
            // out of view.
            goldImageRate.transform.parent.gameObject.SetActive(false);
            goldImageInvite.transform.parent.gameObject.SetActive(false);

            // GetInt returns 0 when "first_gold" has never been set. So the 100000 gold is added
            // only on the first run, and the key is then set to 1.
            if(PlayerPrefs.GetInt("first_gold") == 0){
                dataController.GoldCount += 100000;
                PlayerPrefs.SetInt("first_gold",1);
            }
        }

        //Initialize
        private void Start()
        {
			// The win window takes priority over the level list. Both flags are cleared in this
			// branch, so neither fires again on the next menu load.
			if (isShowWinOnStart)
			{
				m_chooseGameLvlPanel.SetActive(false);
				isShowLevelsOnStart = false;
				isShowWinOnStart = false;

				windowController.fSwitchWindow(7);

			}
			else if (isShowLevelsOnStart)
			{
				//ShowLevel Choose Panel

				isShowLevelsOnStart = false;

				windowController.fSwitchWindow(3);
			}
			else
			{
				//Показывать главное меню
				m_chooseGameLvlPanel.SetActive(false);

                windowController.fSwitchWindow(0);
			}

            // Start-up achievements are created before the banner, whatever window was chosen. The
            // ads singleton is optional, so the banner is skipped when it is absent.
            achievementManager.CreateStartAchievements();
            if (GoogleAds.Instance != null)
            {
                GoogleAds.Instance.ShowSmallBanner();
            }

            updateButtonsStatus();

            GameObject.Find("Language").SetActive(false);
		}


        /// <summary>
        /// Each on/off pair shows exactly one button, the "on" one when the flag is true. Both
        /// toggles call this afterwards so the buttons match SoundController's new state.
        /// </summary>
        public void updateButtonsStatus()
        {
            musicOnButton.SetActive(SoundController.Instance.isMusicOn);
            musicOffButton.SetActive(!SoundController.Instance.isMusicOn);
            soundOnButton.SetActive(SoundController.Instance.isSoundsOn);
            soundOffButton.SetActive(!SoundController.Instance.isSoundsOn);
        }
        public void ChangeMusicStatus()
        {
            SoundController.Instance.ChangeMusicStatus();

            updateButtonsStatus();
        }
        public void ChangeSoundStatus()
        {
            SoundController.Instance.ChangeSoundsStatus();

            updateButtonsStatus();
        }

        //Method for exiting to desktop block
        void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
                // Escape is polled every frame and always hands off to the exit pop-up rather than
                // quitting directly.
                ExitGameController.Instance.ShowExitPopUp();
			}
		}

		private void StartMenu()
		{
		}

		public void LoadLevel(int level)
		{
			// Loads by scene name, so level 3 loads the scene named "Level3".
			Application.LoadLevel("Level"+level);
		}

        public void ChangeLang(string fileName)
        {
                // Does nothing when no LocalizationManager exists, so a missing manager never
                // throws here.
                if (LocalizationManager.Instance != null) {
					LocalizationManager.Instance.LoadLocalizedText(fileName);
                }
        }

		/// <summary>
		/// Pays 20 gold only while the flag is "NO", then stores "YES", so repeated presses give
		/// nothing. The achievement is granted only when an AchievementManager exists.
		/// </summary>
		public void InviteButton()
        {
            if (SavePrefs.GetInviteGold=="NO")
            {
                if (AchievementManager.Instance != null)
                {
                    AchievementManager.Instance.m_achievementsTexts.f_AchieveFollower();
                }
                dataController.GoldCount += 20;
                goldImageInvite.SetActive(false);
                SavePrefs.GetInviteGold = "YES";
            }
        }
		/// <summary>
		/// Always opens the rating page. The first time, with the flag still "NO", it also grants
		/// the achievement and 20 gold, hides the marker and stores "YES".
		/// </summary>
		public void RateButton()
        {
            if (SoundController.Instance != null) {
                SoundController.Instance.PlayOtherSound(5);
            }
            if (SavePrefs.GetRateGold == "NO")
            {
                if (AchievementManager.Instance != null)
                {
                    AchievementManager.Instance.m_achievementsTexts.f_AchieveConnoisseur();
                }
                appRating.OpenRating();
                dataController.GoldCount += 20;
                goldImageRate.SetActive(false);
                SavePrefs.GetRateGold = "YES";
            }else
            {
                
                appRating.OpenRating();
            }
        }

        //show adds when user clicks video
        public void ShowInter()
        {
            // Interstitials are shown only when the ads singleton exists; otherwise the click does
            // nothing.
            if (GoogleAds.Instance != null)
            {
                GoogleAds.Instance.ShowIntersitialAds();
            }
        }
    }
}
