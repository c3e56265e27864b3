/*
 * Sends level analytics through the GoogleAnalyticsV4 singleton; each call does nothing while its
 * instance is null, so logging can be left in place without analytics running.
 */
namespace DraleRa
{
	/// <summary>
	/// События аналитики уровней
	/// </summary>
	public static class GoogleAnalyticsManager
	{
		public static void LogLevelCompleted(int level, float time)
		{
			if (GoogleAnalyticsV4.instance != null)
			{
				// The cast to long truncates rather than rounds, so a time of 12.9 is logged as
				// 12.
				GoogleAnalyticsV4.instance.LogEvent("Level completed", "Level" + level, "Time", (long)time);
			}
		}

		public static void LogScreenCurrentLevel(int level)
		{
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Level" + level);
			}
		}
	}
}
