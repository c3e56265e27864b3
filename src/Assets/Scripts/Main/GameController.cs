using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace DraleRa
{
	public class GameController : MonoBehaviour
	{
		[HideInInspector]
		public float m_timeOnLevel;
		public bool showAdvertiseBool = true;

		public ShopGameController shopGameController;
		public DataController dataController;
		public ILevelController levelController;
		public TouchController touchController;
		public InventoryController inventoryController;
		public LevelInfoGame levelInfoGame;

		#region Speeds

		[TooltipAttribute("For WindowController in GaimCanvas")]
		public WindowController windowController;

		private float setTime;
		private bool startTimeBool;

		#endregion

		#region Для уровня с временем
		[Header("Уровень с временем(Настройки)")]
		[SerializeField]
		[TooltipAttribute("Бул переменная для мини игр,для запуска таймера")]
		public bool levelWithTimeBool;
		[TooltipAttribute("Бул переменная при нажатии в игре на паузу или на магазин")]
		public bool pauseTime;
		[SerializeField]
		[TooltipAttribute("Время на уровень")]
		public float levelTime = 60;
		[SerializeField]
		[TooltipAttribute("Начальный цвет")]
		private Color startColor;
		[SerializeField]
		[TooltipAttribute("Цвет в центре")]
		private Color middleColor;
		[SerializeField]
		[TooltipAttribute("Цвет в конце")]
		private Color endColor;
		[SerializeField]
		[TooltipAttribute("Цвет шрифта с середины")]
		private Color fontTimeMiddleColor;
		[SerializeField]
		[TooltipAttribute("Цвет шрифта если время бесконечно")]
		private Color endlessTimeColor;
		[HideInInspector]
		public float levelTimerCount = -1;
		#endregion

		#region Для уровня без времени
		[HideInInspector]
		public bool isWin;
		[HideInInspector]
		public bool b_isLose;
		#endregion
		
		private bool isBuyLevelEndlessTimeBool;
		[HideInInspector]
		public bool endCountBeforeStart;
		private bool gameIsRunning;

		private System.TimeSpan allTimeSpan;

		[HideInInspector]
		public float timerForAchievements;

		#region Для врашения камеры
		private bool moveDevice = true;         // Пременная для ачивки на встряхивание телефона
		#endregion


		void Awake()
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

		void Start()
		{
			inventoryController.SetDefaultSlots();  // Установка всех слотов как неактивных
			// StartSetupAllGame is called by name 0.2 s later. Every Start in this frame has run
			// by then, and renaming the method breaks the call silently.
			Invoke("StartSetupAllGame", 0.2f);
		}

		void Update()
		{
			FunctionUpdate();
		}

		#region Functions

		public float SetTime   // Отсчет времени подсказки
		{
			get
			{
				return setTime;
			}
			set
			{
				if (value >= 0f)    // Есил больше 0 прибовляем и потом отнимаем
				{
					windowController.openDoorButton.interactable = false;

					// Each call adds the new value plus 25% of the saved total, and the result is
					// saved back, so the wait grows on every call. Example: saved 100, value 60
					// gives 100 + 60 + 25 = 185.
					setTime = SavePrefs.TimeForOpenDoor + value + (SavePrefs.TimeForOpenDoor * 0.25f);
					SavePrefs.TimeForOpenDoor = setTime;						// Сохраняем текущей время подсказки
					SavePrefs.CurrentTimeBeforeUse = setTime;					// Сохраняем время при OnApplicationPause()
					// SetTimer starts the countdown only if CurrentTimeBeforeUse is nonzero and
					// neither master purchase is owned.
					SetTimer();													// Вызываем таймер
				}
				else if (value < 0f)      // Если меньше убираем панель так как оно уже не нужно
				{
					windowController.timePanel.SetActive(false);
					SavePrefs.CurrentTimeBeforeUse = 0f;						// Сохраняем время при OnApplicationPause()
					windowController.openDoorButton.interactable = true;
				}
			}
		}

		private void FunctionUpdate()
		{
			touchController.FTouch();

			accelerationDir = Input.acceleration;

			// This runs on every 30th frame, which is twice a second at 60 fps.
			if (Time.frameCount % 30 == 0)
			{
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
			}

			CountAchievementTimer();  // Таймер для ачивок от времени

			// sqrMagnitude of 6 or more means an acceleration length of about 2.45. moveDevice
			// makes the achievement fire only once per GameController.
			if (accelerationDir.sqrMagnitude >= 6f && moveDevice)			// Если встрях тогда бутилланет на фолс и ачивка
			{
				moveDevice = false;
				if (AchievementManager.Instance != null)					// Ачивка Бармен - разлей напиток
				{
					AchievementManager.Instance.m_achievementsTexts.f_AchieveBarman();
				}
			}

			#region Для лвл с дверью(подсказка)
			if (startTimeBool)									// Проверка если время не закончелось и что таймер включен то подсказка работает
			{
				setTime -= Time.deltaTime;						// Отнимаем время
				// Example: setTime 3725 gives 1 h 2 min 5 s. Hours wrap at 24.
				int timeMinutes = ((int)setTime / 60) % 60;		// Выводим минуты
				int timeSeconds = (int)setTime % 60;			// Выводим секунды
				int timeHours = (int)((setTime / 3600) % 24);   // Выводим часы
				allTimeSpan = new System.TimeSpan(timeHours, timeMinutes, timeSeconds);
				if (timeHours > 0)
				{
					windowController.timeText.text = allTimeSpan.ToString();
				}
				else
				{
					windowController.timeText.text = allTimeSpan.ToString();
				}
				// setTime is zeroed, and SetTime = -1 hides the panel, clears the saved time and
				// re-enables the button.
				if (setTime <= 0f)					// Если время закончилось, выключаем таймер
				{
					print("setTime +  " + setTime);
					startTimeBool = false;
					setTime = 0f;
					SetTime = -1f;
				}
			}
			#endregion

			#region Для лвл с временем
			// The level timer counts down only while all of these hold. Freeze, win, lose, pause,
			// the endless purchase or an unfinished pre-start count all stop it.
			if (levelWithTimeBool && !dataController.TimeFreezeBool && !isWin && !b_isLose && endCountBeforeStart && !pauseTime && !isBuyLevelEndlessTimeBool) // Уменьшяе время только если нет подарков с магазина куплены
			{
				levelTimerCount -= Time.deltaTime;
				// This truncates toward zero, so 0.98 s left shows as 0 and ends the level at 240.
				int timeSecond = (int)levelTimerCount;
				windowController.textTimeMiniGames.text = timeSecond.ToString();
				float timeLeftFraction = Mathf.Clamp01(levelTimerCount / levelTime);
				windowController.moveTimeIamge.fillAmount = timeLeftFraction;
				windowController.time_gradient_dynamic.fillAmount = timeLeftFraction;
				// With levelTime 60 the colour changes at 30 and at 15. Each check holds for every
				// frame of that second, so the tweens are started again on each of those frames.
				if (timeSecond == (int)(levelTime / 2f)) // Проверка если время на половине, для меняня цвета на первом
				{
					windowController.moveTimeIamge.DOColor(middleColor, 1.5f);
					windowController.textTimeMiniGames.DOColor(fontTimeMiddleColor, 5f);
					windowController.textTimeMiniGames.GetComponent<Outline>().DOColor(Color.black, 5);
				}
				if (timeSecond == (int)(levelTime / 4f)) // Проверка если время на четверти, для меняня цвета на втором
				{
					windowController.moveTimeIamge.DOColor(endColor, 1.5f);
				}
				if (timeSecond == 0)				// Если еемя закончилось тогда проиграл 
				{
					levelWithTimeBool = false;
					print("Lose");
					levelController.GameOver();
				}
			}
			#endregion
		}


		private void SetTimer() // Проверка если подареке не куплен(по типу подарка дверь) то и включаем подсказку + таймер
		{
			// Shop index 2 is the master item, as set in SetupGameShop.
			if (SavePrefs.CurrentTimeBeforeUse != 0f && !dataController.MastersBuyBool && !shopGameController.itemGameShopList[2].isBought)
			{
				print(SavePrefs.CurrentTimeBeforeUse);
				windowController.timePanel.SetActive(true);
				startTimeBool = true;      // Включаем таймер
				setTime = SavePrefs.CurrentTimeBeforeUse;
				windowController.openDoorButton.interactable = false;
			}
		}

		#region StartSetup

		private void StartSetupAllGame()
		{
			timerForAchievements = SavePrefs.AchieveTimerCount;
			if (GoogleAds.Instance != null && NetChecker.NetCheck)	// Установка баннера       // Запускаем только в тех случаи если интернет есть
			{
				GoogleAds.Instance.ShowSmallBanner();
			}

			b_isLose = false;
			isWin = false;

			// This must run before 308, because the purchases change levelTime first.
			SetupGameShop();
			shopGameController.StartInvoke();               			// Запуск метода в котором будет проверка после 45 секунд чтобы игрок покупал подарки

			SetTimer();										// Запуск подсказки(двери)
			levelController.StartLevel();						// Запуск уровня

			double deltaTime = 0;									// Разница в секундах между разворачиванием

			gameIsRunning = true;

			if (PlayerPrefs.HasKey(SavePrefs.exitTimeKey) && SavePrefs.ExitTime != string.Empty)    // Для уровни с инвентарем(подсказка двери)
			{
				System.DateTime timeEnd = System.DateTime.Now;
				// This is whole seconds since DateTime.MinValue, matched against the same value
				// stored as text on exit. Example: stored 1000, now 1090 gives 90 s away, so a 120
				// s hint resumes at 30.
				double totalSeconds = System.Math.Truncate(timeEnd.Subtract(System.DateTime.MinValue).TotalSeconds);
				deltaTime = totalSeconds - System.Convert.ToDouble(SavePrefs.ExitTime);
			}
			setTime = SavePrefs.CurrentTimeBeforeUse - (float)deltaTime;  //вычитаем из последнего потраченого времени разницу
			// If the hint expired while away, the panel is hidden and ExitTime is cleared so the
			// gap is not subtracted again.
			if (setTime < 0f)										// Если ничерта не осталось выключаем панель с инвентаря до подсказки
			{
				SetTime = -1f;
				setTime = 0f;
				SavePrefs.ExitTime = string.Empty;
			}

			if (levelWithTimeBool)	// проверка и устоновка для уровня с временем(мини игра)
			{
				if (dataController.TimeFreezeBool)
				{
					SetEndlessTimeParams();
				}
				else
				{
					levelTimerCount = levelTime;
					windowController.timeMiniGamesPanel.SetActive(true);
					windowController.textTimeMiniGames.text = levelTimerCount.ToString();
				}
			}
		}

		private void SetupGameShop()
		{
			// Only entries for the current scene number apply. Shop indices 0–5 map to advise,
			// guide, master, +30, x2 and endless.
			foreach (var item in dataController.gameInfoData.Where(item => item.levelNum == levelInfoGame.currentNameScene))
			{
				if (item != null)
				{
					shopGameController.itemGameShopList[0].isBought = item.isboughtAdvise;

					shopGameController.itemGameShopList[1].isBought = item.isboughtGuide;

					shopGameController.itemGameShopList[2].isBought = item.isboughtMaster;

					shopGameController.itemGameShopList[3].isBought = item.isBoughtTime30;
					if (shopGameController.itemGameShopList[3].isBought && levelWithTimeBool)  // Если куплен "+30" и для лвл с временем
					{
						// +30 is applied before x2, so 60 with both bought becomes (60 + 30) × 2 =
						// 180.
						levelTime += 30f;
					}

					shopGameController.itemGameShopList[4].isBought = item.isBoughtTimeX2;
					if (shopGameController.itemGameShopList[4].isBought && levelWithTimeBool)  // Если куплен "x2" и для лвл с временем
					{
						levelTime *= 2f;
					}

					shopGameController.itemGameShopList[5].isBought = item.isBoughtTimeEndless;
					if (shopGameController.itemGameShopList[5].isBought && levelWithTimeBool)  // Если куплен "бесконечность" и для лвл с временем
					{
						SetEndlessTimeParams();
					}

				}
			}
		}

		/// <summary>
		/// Для уровня с признаками (бесконечного времени) установливает нужные параметры для его отображения
		/// </summary>
		public void SetEndlessTimeParams()
		{
			// This flag stops the countdown in FunctionUpdate for the rest of the level.
			isBuyLevelEndlessTimeBool = true;
			windowController.moveTimeIamge.DOColor(endlessTimeColor, 0.5f);
			windowController.textTimeMiniGames.gameObject.SetActive(false);
			windowController.timeMiniGamesPanel.SetActive(true);
			windowController.infiniteImageObj.SetActive(true);
		}

		#endregion

		/// <summary>
		/// Отсчет времени на игру для ачивок
		/// </summary>
		private void CountAchievementTimer()    // Время в игре
		{
			m_timeOnLevel += Time.deltaTime;
			timerForAchievements += Time.deltaTime;
			// The +1 makes the first minute count at 59.x s. Each match holds for every frame of
			// that second. 86400 s is 24 h and 259200 s is 72 h of total play.
			int checkTime = (int)timerForAchievements + 1;
			if (checkTime % 60 == 0)				// Ачивки в игре
			{
				if (AchievementManager.Instance != null)
				{
					AchievementManager.Instance.m_achievementsTexts.f_AchieveWelcome();
				}
			}
			if (checkTime % 86400 == 0)
			{
				if (AchievementManager.Instance != null)
				{
					AchievementManager.Instance.m_achievementsTexts.f_AchieveVenerator();
				}
			}
			if (checkTime % 259200 == 0)
			{
				if (AchievementManager.Instance != null)
				{
					AchievementManager.Instance.m_achievementsTexts.f_AchieveFan();
				}
			}
		}

		#region Метода для сохранения времени

		void OnApplicationPause(bool pause)
		{
			if (pause)
			{
				if (GoogleAnalyticsV4.instance != null)
				{
					GoogleAnalyticsV4.instance.LogEvent("TotalGameTime", "Stop play", " Play :", (long)timerForAchievements);
				}
				SavePrefs.AchieveTimerCount = timerForAchievements;		// Сохраняем текущей время для ачивки
				print("1");
				// ExitTime is written only while hint time remains, so resuming with no hint left
				// subtracts nothing.
				if (setTime > 0f)		// Если еще есть время у подсказки для двери тогда сохраняем его
				{
					double totalSeconds;
					System.DateTime timeEnd = System.DateTime.Now;
					System.TimeSpan deltaTimeSpan = timeEnd.Subtract(System.DateTime.MinValue);
					totalSeconds = System.Math.Truncate(deltaTimeSpan.TotalSeconds);

					SavePrefs.CurrentTimeBeforeUse = setTime;
					SavePrefs.ExitTime = totalSeconds.ToString();
				}
			}
			else if (!pause && gameIsRunning)
			{
				timerForAchievements = SavePrefs.AchieveTimerCount;				// Актива

				double deltaTime = 0;
				if (PlayerPrefs.HasKey(SavePrefs.exitTimeKey) && SavePrefs.ExitTime != string.Empty)   // Для подсказки 
				{
					System.DateTime timeEnd = System.DateTime.Now;
					double totalSeconds = System.Math.Truncate(timeEnd.Subtract(System.DateTime.MinValue).TotalSeconds);
					deltaTime = totalSeconds - System.Convert.ToDouble(SavePrefs.ExitTime);
				}

				setTime = SavePrefs.CurrentTimeBeforeUse - (float)deltaTime;		// Запускаем таймер подсказки(двери) чтобы он запустил его с того времени где он остановился
				if (setTime < 0f)
				{
					SetTime = -1f;
					setTime = 0f;
					SavePrefs.ExitTime = string.Empty;
				}
			}
		}

		void OnApplicationQuit()
		{
			if (setTime > 0f)
			{
				double totalSeconds;
				System.DateTime timeEnd = System.DateTime.Now;
				System.TimeSpan deltaTimeSpan = timeEnd.Subtract(System.DateTime.MinValue);
				totalSeconds = System.Math.Truncate(deltaTimeSpan.TotalSeconds);

				SavePrefs.CurrentTimeBeforeUse = setTime;
				SavePrefs.ExitTime = totalSeconds.ToString();
			}
			// This runs after the block above, so a finished hint is saved as 0 or less instead of
			// keeping the old value.
			SavePrefs.CurrentTimeBeforeUse = setTime;						// Сохранение подсказки двери
			SavePrefs.AchieveTimerCount = timerForAchievements;						// Сохранение ачивки
		}

		#endregion

		#region LoadScene

		private bool startLoadScene;
		public static bool repeatLevel;

		public void f_LoadNextSceneOrReload(string levelName)
		{
			// The flag blocks a second load while one is running. It is cleared just before
			// LoadScene.
			if (!startLoadScene)
			{
				startLoadScene = true;
				StartCoroutine(EnumLoadNextSceneOrReload(levelName));
			}
		}

		public OpenLvlController m_OpenLvlController;
		/// <summary>
		/// Coroutine for load scene, set anim for changing scene
		/// </summary>
		/// <param name="levelName"> string name scene for load</param>
		/// <returns></returns>
		IEnumerator EnumLoadNextSceneOrReload(string levelName)
		{
			// If true play d Sound Window
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayMainSound(4);
			}

			m_OpenLvlController.CloseLvlAnim();


			// Progress is saved before the waits, so it is stored even if the scene changes during
			// them.
			SavePrefs.CurrentTimeBeforeUse = setTime;	// Сохранение подсказки двери
			SavePrefs.AchieveTimerCount = timerForAchievements;		// Сохранение ачивки
			yield return new WaitForSeconds(1f);
			if (showAdvertiseBool)
			{
				levelController.ShowAdvertise();
			}
			yield return new WaitForSeconds(0.15F);
			startLoadScene = false;
			GoogleAnalyticsManager.LogScreenCurrentLevel(levelInfoGame.currentNameScene);	// Для Аналитики

			// reset garbage collection and resource to help
			System.GC.Collect();
			Resources.UnloadUnusedAssets();

			SceneManager.LoadScene(levelName);
		}

		/// <summary>
		/// This only saves progress. It does not load a scene.
		/// </summary>
		public void f_LoadMenuScene()
		{
			if (setTime > 0f)
			{
				double totalSeconds;
				System.DateTime timeEnd = System.DateTime.Now;
				System.TimeSpan deltaTimeSpan = timeEnd.Subtract(System.DateTime.MinValue);
				totalSeconds = System.Math.Truncate(deltaTimeSpan.TotalSeconds);

				SavePrefs.CurrentTimeBeforeUse = setTime;
				SavePrefs.ExitTime = totalSeconds.ToString();
			}
			SavePrefs.AchieveTimerCount = timerForAchievements;						// Сохранение ачивки
		}


		#endregion

		#region moveCamera

		private Vector3 accelerationDir;
		#endregion

		#endregion
	}
}
