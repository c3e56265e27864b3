/*
 * Keeps one AchievementManager alive across scenes and holds the achievement list.
 * CreateStartAchievements clears the list and then calls CreateAchievements on
 * m_achievementsTexts. Each CreateAchievement entry restores its progress and earned flag from
 * PlayerPrefs, keyed by its title. EarnAchivment counts progress toward a goal; when an
 * achievement is earned, it stores the flag and adds the gold reward to a DataController found in
 * the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Список ачивок на выбранном языке, их выполнение и награда золотом
	/// </summary>
	public class AchievementManager : MonoBehaviour
	{
		public class Achievement
		{
			public string title;
			public string description;
			public int goldReward;
			public int spriteIndex;
			public int progressGoal;
			public int progress;
			public bool earned;
		}

		public static AchievementManager Instance;

		public AchievementsTexts m_achievementsTexts;
		public List<Achievement> achievements = new List<Achievement>();

		void Awake()
		{
			// A copy that wakes after the first one destroys its own object and returns, so
			// Instance and its list stay with the first.
			if (Instance != null && Instance != this)
			{
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}

		public void CreateStartAchievements()
		{
			achievements.Clear();
			m_achievementsTexts.CreateAchievements();
		}

		/// <summary>
		/// The title is the storage key, so equal titles share progress and earned state, and
		/// changing a title starts that achievement from zero.
		/// </summary>
		public void CreateAchievement(string title, string description, int goldReward, int spriteIndex, int progressGoal, string[] dependencies)
		{
			achievements.Add(new Achievement
			{
				title = title,
				description = description,
				goldReward = goldReward,
				spriteIndex = spriteIndex,
				progressGoal = progressGoal,
				progress = PlayerPrefs.GetInt("AchievementProgress_" + title, 0),
				earned = PlayerPrefs.GetInt("Achievement_" + title, 0) == 1
			});
		}

		public void EarnAchivment(string title)
		{
			// With duplicate titles only the first match counts; an unknown title or an already
			// earned one changes nothing.
			Achievement achievement = achievements.FirstOrDefault(a => a.title == title);
			if (achievement == null || achievement.earned)
			{
				return;
			}
			// A goal of 0 or less earns on the first call; with a goal of 3, the first two calls
			// only store progress 1 and 2, and the third earns it.
			if (achievement.progressGoal > 0)
			{
				achievement.progress++;
				PlayerPrefs.SetInt("AchievementProgress_" + title, achievement.progress);
				if (achievement.progress < achievement.progressGoal)
				{
					return;
				}
			}
			achievement.earned = true;
			PlayerPrefs.SetInt("Achievement_" + title, 1);
			PlayerPrefs.Save();
			// Gold is added only if a DataController exists in the loaded scenes; its GoldCount
			// setter writes the data file at once.
			DataController dataController = FindObjectOfType<DataController>();
			if (dataController != null)
			{
				dataController.GoldCount += achievement.goldReward;
			}
			print("Achievement: " + title);
		}
	}
}
