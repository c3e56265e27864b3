using UnityEngine.UI;

namespace DraleRa
{
	/// <summary>
	/// Слова победы, проигрыша и перезапуска на языке SavePrefs.GetLanguage (коды как в AchievementsTexts)
	/// </summary>
	public static class TranslateTexts
	{
		// 0 English, 1 Russian, 2 Spanish, 3 Korean, 4 German, 5 Chinese, 6 Japanese, 7 French, 8 Thai, 9 Italian, 10 Portuguese, 11 Arabic
		private static readonly string[] youWin = { "You win!", "Победа!", "¡Ganaste!", "승리!", "Gewonnen!", "你赢了！", "勝利！", "Gagné!", "ชนะ!", "Hai vinto!", "Você venceu!", "فزت!" };
		private static readonly string[] gameOver = { "Game over", "Игра окончена", "Fin del juego", "게임 오버", "Spiel vorbei", "游戏结束", "ゲームオーバー", "Partie terminée", "จบเกม", "Game over", "Fim de jogo", "انتهت اللعبة" };
		private static readonly string[] reload = { "Try again", "Попробуй еще", "Inténtalo de nuevo", "다시 시도", "Versuch es nochmal", "再试一次", "もう一度", "Réessayez", "ลองอีกครั้ง", "Riprova", "Tente novamente", "حاول مرة أخرى" };

		public static void YouWinText(Text text)
		{
			text.text = Word(youWin);
		}

		public static void GameOverText(Text text)
		{
			text.text = Word(gameOver);
		}

		public static void ReloadLevel(Text text)
		{
			text.text = Word(reload);
		}

		private static string Word(string[] words)
		{
			int language = SavePrefs.GetLanguage;
			return language >= 0 && language < words.Length ? words[language] : words[0];
		}
	}
}
