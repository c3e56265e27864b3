/*
 * Registers twenty achievements with an AchievementManager, using titles and descriptions in the
 * player's chosen language, and later reports each one as earned by passing the same localized
 * title back to the manager. The language code comes from SavePrefs.GetLanguage. Every method
 * compares it against the integer codes 0 through 11, and any other code falls through to English
 * texts identical to those of code 0. The earn methods keep no state and refer to an achievement
 * only by repeating its title text. They therefore line up with the registered entries only when
 * CreateAchievement ran under the same language code. The only state the methods share is the
 * m_achievementManager reference, which nothing in this class assigns.
 */
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// A MonoBehaviour with no Unity callbacks of its own, so nothing here runs on Awake, Start or
	/// Update. Every method runs only when another component or an event binding calls it.
	/// </summary>
	public class AchievementsTexts : MonoBehaviour
	{
		/// <summary>
		/// Picks exactly one language branch and makes one CreateAchievement call per achievement
		/// in it. Each branch ends in a return, so no second set is appended. The branches list
		/// achievements in the same relative order: welcome, rating, sharing, three purchase tiers,
		/// ten room milestones, two longer play times, taps, then shakes. A given achievement's
		/// numeric arguments are the same in every branch that creates it; only the title and
		/// description strings change. Calling this twice makes every call again, and how
		/// duplicates are treated is decided by AchievementManager.
		/// </summary>
		public void CreateAchievements()
		{
			// Code 1 holds the Russian texts. Each title in this block is repeated character for
			// character in the code-1 branch of the matching earn method further down.
			if (SavePrefs.GetLanguage == 1)
			{
				// The first two arguments are title then description. The earn methods only ever
				// pass the title, so the description can change freely while the title cannot
				// change without editing the earn side too.
				this.m_achievementManager.CreateAchievement("Добро пожаловать!", "Играй 1 минуту", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Ценитель", "Оцените нашу игру", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Последователь", "Расскажите друзьям о нашей игре", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Бронзовый покупатель", "Купите 100 монет", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Серебряный покупатель", "Купите 300 монет", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Золотой покупатель", "Купите 1000 монет", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Нуб", "10 комнат пройдено", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Новичок", "20 комнат пройдено", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Начинающий", "30 комнат пройдено", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Любитель", "40 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Профессионал", "50 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Мастер", "60 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Эксперт", "70 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Босс", "80 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Герой", "90 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Бог", "100 комнат пройдено", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Почитатель", "Играй 1 час", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Поклонник", "Играй 3 дня", 50, 9, 0, null);
				// Only this entry and the shake entry below pass a nonzero fifth argument, 1000
				// and 100, the same counts their descriptions name. Every other entry in every
				// branch passes 0 there, and the last argument is null throughout.
				this.m_achievementManager.CreateAchievement("Тук-Тук", "Нажми на экран 1000 раз", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Бармен", "Встряхни телефон 100 раз", 100, 11, 100, null);
				// This return stops the later branches and the English fallback from also running.
				// Removing any of these returns would register a second language's set on top of
				// this one.
				return;
			}
			// Code 0 and the fallback at the end of this method register identical English
			// entries. The English texts therefore live in two places, and both need the same
			// edits.
			if (SavePrefs.GetLanguage == 0)
			{
				// Across all branches the fourth argument groups the entries: 9 for the three
				// play-time entries, 12 for rating, 10 for sharing, 4, 5 and 6 for the purchase
				// tiers, 0 for taps and 11 for shakes.
				this.m_achievementManager.CreateAchievement("Welcome!", "Play 1 minute", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Connoisseur", "Rate our game", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Follower", "Tell your friends about our game", 20, 10, 0, null);
				// The purchase tiers pass 50, 150 and 500 as the third argument, the largest
				// values in the list. Worked through the tiers, the argument climbs from 50 for
				// the 100-coin entry to 500 for the 1000-coin one.
				this.m_achievementManager.CreateAchievement("Bronze buyer", "Buy 100 coins", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Silver buyer", "Buy 300 coins", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Gold buyer", "Buy 1000 coins", 500, 6, 0, null);
				// The ten room milestones step by 10 from 10 to 100 and all pass 10 as the third
				// argument. The fourth argument is 2 for the first three (10, 20, 30 rooms) and 7
				// for the remaining seven (40 through 100).
				this.m_achievementManager.CreateAchievement("Noob", "10 rooms completed", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Newbie", "20 rooms completed", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Beginner", "30 rooms completed", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Amateur", "40 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Professional", "50 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Master", "60 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Expert", "70 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Boss", "80 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Hero", "90 rooms completed", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("God", "100 rooms completed", 10, 7, 0, null);
				// The play-time entries for one minute, one hour and three days pass 5, 30 and 50
				// as the third argument and share 9 as the fourth.
				this.m_achievementManager.CreateAchievement("Venerator", "Play 1 hour", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Fan", "Play 3 days", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Knock-Knock", "Click on the screen 1000 times", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Barman", "Shake the phone 100 times", 100, 11, 100, null);
				return;
			}
			// Code 5 registers eighteen entries rather than twenty. It has no rating or sharing
			// entry, so its purchase tiers follow straight after the welcome entry, and the rest
			// keep the usual order and arguments.
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.CreateAchievement("欢迎来玩！", "玩 1 分钟", 5, 9, 0, null);
				// In this branch the three purchase titles differ from one another in wording, not
				// by a metal name. Each earn method for the tiers repeats its own exact string.
				this.m_achievementManager.CreateAchievement("感谢支持！", "购买 100 金币", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("跪谢支持！", "购买 300 金币", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("五体投地！", "购买 1000 金币", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("菜鸟", "完成10个关卡", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("新手", "完成20个关卡", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("初学者", "完成30个关卡", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("业余选手", "完成40个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("专业选手", "完成50个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("大师级选手", "完成60个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("宗师级选手", "完成70个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("天师级选手", "完成80个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("神级选手", "完成90个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("超神选手", "完成100个关卡", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("爱好者", "玩 1 小时", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("狂热爱好者", "玩 3 天", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("点击狂魔", "点击屏幕 1000 次", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("手机不晕么", "摇动手机 100 次", 100, 11, 100, null);
				return;
			}
			// Code 7 holds the French texts. Several titles, such as Noob, Amateur, Expert and
			// Fan, are the same strings as the English ones, and the earn methods pass those same
			// words for code 7.
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.CreateAchievement("Bienvenue!", "Jouer 1 minute", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Connaisseur", "Evaluez notre jeu", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Disciple", "Parlez de notre jeu à vos amis", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Acheteur de bronze", "Achetez 100 pièces", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Acheteur d'argent", "Achetez 300 pièces", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Acheteur d'or", "Achetez 1000 pièces", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Noob", "10 chambres complétées", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Débutant", "20 chambres complétées", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Novice", "30 chambres complétées", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Amateur", "40 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Professionnel", "50 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Maîtriser", "60 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Expert", "70 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Patron", "80 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Héros", "90 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Dieu", "100 chambres complétées", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Vénérateur", "Jouer 1 heure", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Fan", "Jouer 3 jours", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Toc Toc", "Cliquez sur l'écran 1000 fois", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Bartender", "Secouez le téléphone 100 fois", 100, 11, 100, null);
				return;
			}
			// In the code-4 set the 10-room and 30-room titles are "Anfänger" and "Anfänger.". The
			// trailing period is the only difference between them, and the earn methods reproduce
			// it exactly, so dropping it would give two entries in one registration the same
			// title.
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.CreateAchievement("Herzlich willkommen!", "Spiele 1 minute", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Kenner", "Bewerte unser Spiel", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Anhänger", "Erzähl deinen Freunden von unserem Spiel", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Bronze Käufer", "Kaufe 100 Münzen", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Silberner Käufer", "Kaufe 300 Münzen", 150, 5, 0, null);
				// The lowercase "k" in this title is repeated exactly in f_AchieveGoldBuyer's
				// code-4 branch.
				this.m_achievementManager.CreateAchievement("Gold käufer", "Kaufe 1000 Münzen", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Anfänger", "10 zimmer fertiggestellt", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Neuling", "20 zimmer fertiggestellt", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Anfänger.", "30 zimmer fertiggestellt", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Amateur", "40 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Professionel", "50 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Meister", "60 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Experte", "70 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Boss", "80 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Held", "90 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Gott", "100 zimmer fertiggestellt", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Venerator", "Spiele 1 Stunde", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Fan", "Spiele 3 Tage", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Klopf klopf", "Klicken Sie 1000 Mal auf den Bildschirm", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Barmann", "Schütteln Sie das Telefon 100 Mal", 100, 11, 100, null);
				return;
			}
			// Code 9 holds the Italian texts. "Venerator" and "Fan" match the English spellings
			// here, and the matching earn branches pass them unchanged.
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.CreateAchievement("Benvenuto!", "Gioca 1 minuto", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Intenditore", "Vota il nostro gioco", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Seguace", "Dì ai tuoi amici del nostro gioco", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Acquirente di bronzo", "Acquista 100 monete", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Compratore d'argento", "Acquista 300 monete", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Acquirente d'oro", "Acquista 1000 monete", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Noob", "10 camere completate", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Novizio", "20 camere completate", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Principiante", "30 camere completate", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Dilettante", "40 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Professionale", "50 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Maestro", "60 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Esperto", "70 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Capo", "80 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Eroe", "90 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Dio", "100 camere completate", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Venerator", "Gioca 1 ora", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Fan", "Gioca 3 giorni", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Knock-Knock", "Clicca sullo schermo 1000 volte", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Barista", "Scuoti il telefono 100 volte", 100, 11, 100, null);
				return;
			}
			// Code 6 holds the Japanese texts. Titles only need to differ within one branch
			// because exactly one branch runs per call. The 30-room title here is the same string
			// as code 5's, which causes no clash.
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.CreateAchievement("ようこそ！", "1分プレイ", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("感謝祭", "ゲームを評価する", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("フォロワー", "お友達にゲームについて教えてください", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("ブロンズのバイヤー", "100コインを購入する", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("シルバーバイヤー", "300コインを購入する", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("ゴールドバイヤー", "1000コインを購入する", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("新入り", "10室が完成", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("初心者", "20室が完成", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("初学者", "30室が完成", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("アマチュア", "40室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("専門家", "50室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("マスター", "60室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("エキスパート", "70室が完成", 10, 7, 0, null);
				// From this entry to the 100-room one the descriptions put a space between the
				// number and the following text, unlike the 10 to 70 entries. Descriptions are not
				// repeated anywhere else in this class.
				this.m_achievementManager.CreateAchievement("ボス", "80 室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("ヒーロー", "90 室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("神", "100 室が完成", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("ヴェネレーター", "1時間プレイ", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("ファン", "3日間プレイ", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("コンコン", "画面を1000回クリックする", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("バーマン", "電話を100回振る", 100, 11, 100, null);
				return;
			}
			// Code 3 holds the Korean texts. Its titles are copied verbatim into the code-3
			// branches of the earn methods, including the space inside the tap title.
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.CreateAchievement("환영!", "1 분 플레이", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("감정가", "우리 게임 평가하기", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("수행원", "친구에게 게임에 대해 알리기", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("청동 구매자", "100 동전 구입", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("실버 구매자", "300 동전 구입", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("금 구매자", "1000 동전 구입", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("멍청한 놈", "10 실 완료", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("초보자", "20 실 완료", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("창시자", "30 실 완료", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("아마추어", "40 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("직업적인", "50 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("석사", "60 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("전문가", "70 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("보스", "80 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("영웅", "90 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("하나님", "100 실 완료", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("옹호자", "1 시간 플레이", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("부채", "3 일 플레이", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("똑 똑", "화면을 1000 번 클릭하십시오.", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("바텐더", "전화를 100 번 흔들어 라.", 100, 11, 100, null);
				return;
			}
			// Code 2 holds the Spanish texts. "Barman" here is the same string as the English
			// title, and "Aficionado" is used for the 40-room entry, while code 10 uses that word
			// for its three-day entry.
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.CreateAchievement("¡Bienvenido!", "Juega 1 minuto", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Conocedor", "Califica nuestro juego", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Seguidor", "Cuéntales a tus amigos sobre nuestro juego", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Comprador de bronce", "Compra 100 monedas", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Comprador de plata", "Compra 300 monedas", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Comprador de oro", "Compra 1000 monedas", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Noob", "10 habitaciones completadas", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Novato", "20 habitaciones completadas", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Principiante", "30 habitaciones completadas", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Aficionado", "40 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Profesional", "50 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Dominar", "60 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Experto", "70 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Jefe", "80 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Héroe", "90 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Dios", "100 habitaciones completadas", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Venerador", "Juega 1 hora", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Fan", "Juega 3 días", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Toc Toc", "Haga clic en la pantalla 1000 veces", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Barman", "Agite el teléfono 100 veces", 100, 11, 100, null);
				return;
			}
			// Code 8 holds the Thai texts. Only the titles need to stay in step with the earn
			// methods, so the differing description wording from 60 rooms upward has no effect on
			// matching.
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.CreateAchievement("ยินดีต้อนรับ!", "เล่น 1 นาที", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("นักเลง", "ให้คะแนนเกมของเรา", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("ลูกศิษย์", "บอกเพื่อนของคุณเกี่ยวกับเกมของเรา", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้ซื้อทองสัมฤทธิ์", "ซื้อเหรียญ 100 เหรียญ", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้ซื้อเงิน", "ซื้อเหรียญ 300 เหรียญ", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้ซื้อทองคำ", "ซื้อเหรียญ 1000 เหรียญ", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("เอกชนชั้นแรก", "ห้องพักเสร็จสิ้นแล้ว 10 ห้อง", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้มาใหม่", "ห้องพักเสร็จสิ้นแล้ว 20 ห้อง", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้เริ่ม", "ห้องพักเสร็จสิ้นแล้ว 30 ห้อง", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("มือสมัครเล่น", "ห้องพักเสร็จสิ้นแล้ว 40 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("ระดับมืออาชีพ", "ห้องพักเสร็จสิ้นแล้ว 50 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("เจ้านาย", "ห้องพักทั้งหมด 60 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("ผู้เชี่ยวชาญ", "ห้องพักทั้งหมด 70 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("นาย", "ห้องพักทั้งหมด 80 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("พระเอก", "ห้องพักทั้งหมด 90 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("พระเจ้า", "ห้องพักทั้งหมด 100 ห้อง", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("คนหัวดื้อ", "เล่น 1 ชั่วโมง", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("แฟน", "เล่น 3 วัน", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("ก๊อกก๊อก", "คลิกที่หน้าจอ 1000 ครั้ง", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("บาร์เทนเดอร์", "เขย่าโทรศัพท์ 100 ครั้ง", 100, 11, 100, null);
				return;
			}
			// Code 10 holds the Portuguese texts. Its 40-room title is "Amador" and its three-day
			// title is "Aficionado", so within this one branch the two titles stay distinct.
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.CreateAchievement("Bem vinda!", "Jogue 1 minuto", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Conhecedor", "Avalie o nosso jogo", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("Seguidor", "Conte aos seus amigos sobre o nosso jogo", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("Bronze comprador", "Compre 100 moedas", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("Comprador de prata", "Compre 300 moedas", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("Comprador de ouro", "Compre 1000 moedas", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("Noob", "10 quartos concluídos", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Novato", "20 quartos concluídos", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Principiante", "30 quartos concluídos", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("Amador", "40 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Profissional", "50 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Mestre", "60 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Especialista", "70 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Patrão", "80 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Herói", "90 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Deus", "100 quartos concluídos", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("Venerador", "Jogue 1 hora", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Aficionado", "Jogue 3 dias", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("Toc-Toc", "Clique na tela 1000 vezes", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("Coqueteleiro", "Agite o telefone 100 vezes", 100, 11, 100, null);
				return;
			}
			// Code 11 holds the Arabic texts, the last explicitly handled code. Codes 0 through 11
			// are all covered, so only codes outside that range reach the fallback below.
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.CreateAchievement("أهلا بك!", "لعب 1 دقيقة", 5, 9, 0, null);
				this.m_achievementManager.CreateAchievement("متذوق", "معدل لعبتنا", 20, 12, 0, null);
				this.m_achievementManager.CreateAchievement("تابع", "أخبر أصدقائك عن لعبتنا", 20, 10, 0, null);
				this.m_achievementManager.CreateAchievement("البرونزية المشتري", "شراء 100 قطعة نقدية", 50, 4, 0, null);
				this.m_achievementManager.CreateAchievement("الفضة المشتري", "شراء 300 قطعة نقدية", 150, 5, 0, null);
				this.m_achievementManager.CreateAchievement("الذهب المشتري", "شراء 1000 قطعة نقدية", 500, 6, 0, null);
				this.m_achievementManager.CreateAchievement("مستجد", "تم الانتهاء من 10 غرف", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("مبتدئ", "تم الانتهاء من 20 غرف", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("ناشئ", "تم الانتهاء من 30 غرف", 10, 2, 0, null);
				this.m_achievementManager.CreateAchievement("الهاوي", "تم الانتهاء من 40 غرف", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("المحترفين", "تم الانتهاء من 50 غرف", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("رئيس", "تم الانتهاء من 60 غرف", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("خبير", "تم الانتهاء من 70 غرف", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("زعيم", "80 تم الانتهاء من", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("بطل", "90 تم الانتهاء من", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("الله", "100 تم الانتهاء من", 10, 7, 0, null);
				this.m_achievementManager.CreateAchievement("شخص مهيب", "لعب 1 ساعة", 30, 9, 0, null);
				this.m_achievementManager.CreateAchievement("معجب", "لعب 3 أيام", 50, 9, 0, null);
				this.m_achievementManager.CreateAchievement("دق دق", "انقر على الشاشة 1000 مرة", 30, 0, 1000, null);
				this.m_achievementManager.CreateAchievement("ساقي", "هز الهاتف 100 مرة", 100, 11, 100, null);
				return;
			}
			// Fallback for any code not matched above, including negative values. It registers the
			// same twenty English entries, with the same arguments, as code 0.
			this.m_achievementManager.CreateAchievement("Welcome!", "Play 1 minute", 5, 9, 0, null);
			this.m_achievementManager.CreateAchievement("Connoisseur", "Rate our game", 20, 12, 0, null);
			this.m_achievementManager.CreateAchievement("Follower", "Tell your friends about our game", 20, 10, 0, null);
			this.m_achievementManager.CreateAchievement("Bronze buyer", "Buy 100 coins", 50, 4, 0, null);
			this.m_achievementManager.CreateAchievement("Silver buyer", "Buy 300 coins", 150, 5, 0, null);
			this.m_achievementManager.CreateAchievement("Gold buyer", "Buy 1000 coins", 500, 6, 0, null);
			this.m_achievementManager.CreateAchievement("Noob", "10 rooms completed", 10, 2, 0, null);
			this.m_achievementManager.CreateAchievement("Newbie", "20 rooms completed", 10, 2, 0, null);
			this.m_achievementManager.CreateAchievement("Beginner", "30 rooms completed", 10, 2, 0, null);
			this.m_achievementManager.CreateAchievement("Amateur", "40 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Professional", "50 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Master", "60 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Expert", "70 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Boss", "80 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Hero", "90 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("God", "100 rooms completed", 10, 7, 0, null);
			this.m_achievementManager.CreateAchievement("Venerator", "Play 1 hour", 30, 9, 0, null);
			this.m_achievementManager.CreateAchievement("Fan", "Play 3 days", 50, 9, 0, null);
			this.m_achievementManager.CreateAchievement("Knock-Knock", "Click on the screen 1000 times", 30, 0, 1000, null);
			this.m_achievementManager.CreateAchievement("Barman", "Shake the phone 100 times", 100, 11, 100, null);
		}

		/// <summary>
		/// Reports the one-minute play achievement by passing the manager the welcome title for the
		/// current language. The language checks run in the same order as CreateAchievement's, 1,
		/// 0, 5, 7, 4, 9, 6, 3, 2, 8, 10, 11, then fallback. For example, code 4 passes "Herzlich
		/// willkommen!", the title of the first German entry. Exactly one EarnAchivment call is
		/// made per invocation.
		/// </summary>
		public void f_AchieveWelcome()
		{
			// SavePrefs.GetLanguage is compared again at every check, so the title chosen reflects
			// the language at the moment of this call, not the language in effect when
			// CreateAchievement ran. The earned title matches a registered one only if the two
			// agree.
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Добро пожаловать!");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Welcome!");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("欢迎来玩！");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Bienvenue!");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Herzlich willkommen!");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Benvenuto!");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ようこそ！");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("환영!");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("¡Bienvenido!");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ยินดีต้อนรับ!");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Bem vinda!");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("أهلا بك!");
				return;
			}
			// Reached for codes outside 0 to 11. It passes the same English title that
			// CreateAchievement's fallback registers, which is also code 0's title.
			this.m_achievementManager.EarnAchivment("Welcome!");
		}

		/// <summary>
		/// Reports the one-hour play entry, registered with 30 and 9 as its third and fourth
		/// arguments. Codes 0, 4 and 9 all pass "Venerator", and codes 2 and 10 both pass
		/// "Venerador", because those branches registered identical spellings. Shared strings
		/// across languages cause no clash, since one CreateAchievement call registers just one
		/// language's set.
		/// </summary>
		public void f_AchieveVenerator()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Почитатель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Venerator");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("爱好者");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				// The accented spelling here is the French title exactly. Writing it without the
				// accent would no longer match the code-7 entry's title text.
				this.m_achievementManager.EarnAchivment("Vénérateur");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Venerator");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Venerator");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ヴェネレーター");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("옹호자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Venerador");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("คนหัวดื้อ");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Venerador");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("شخص مهيب");
				return;
			}
			this.m_achievementManager.EarnAchivment("Venerator");
		}

		/// <summary>
		/// Reports the three-day play entry. For codes 0, 7, 4, 9 and 2, and the fallback, it
		/// passes the same string "Fan", matching what each of those branches registered.
		/// </summary>
		public void f_AchieveFan()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Поклонник");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Fan");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("狂热爱好者");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Fan");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Fan");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Fan");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ファン");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("부채");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Fan");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("แฟน");
				return;
			}
			// Under code 10 the title is "Aficionado". Code 2 uses that word for its 40-room entry
			// instead, but the match that matters is within one language, where code 10's 40-room
			// title is "Amador".
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Aficionado");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("معجب");
				return;
			}
			this.m_achievementManager.EarnAchivment("Fan");
		}

		/// <summary>
		/// Reports the 10-room milestone, the first of the ten room entries. Codes 7, 9, 2 and 10
		/// all pass "Noob", the same as English, because their registrations use that word
		/// unchanged.
		/// </summary>
		public void f_AchieveNoob()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Нуб");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Noob");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("菜鸟");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Noob");
				return;
			}
			// The German title here has no trailing period. That separates it from
			// f_AchieveBeginner's code-4 title, which is the same word followed by a period.
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Anfänger");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Noob");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("新入り");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("멍청한 놈");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Noob");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("เอกชนชั้นแรก");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Noob");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("مستجد");
				return;
			}
			this.m_achievementManager.EarnAchivment("Noob");
		}

		/// <summary>
		/// Reports the 30-room milestone; the 20-room one is handled by f_AchieveNewbie below.
		/// Codes 9, 2 and 10 all pass "Principiante", and codes 5 and 6 pass the same characters,
		/// each matching its own branch's registration.
		/// </summary>
		public void f_AchieveBeginner()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Начинающий");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Beginner");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("初学者");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Novice");
				return;
			}
			// This title keeps the trailing period from the German registration. It is the only
			// thing that makes it differ from the 10-room German title.
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Anfänger.");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Principiante");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("初学者");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("창시자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Principiante");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้เริ่ม");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Principiante");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("ناشئ");
				return;
			}
			this.m_achievementManager.EarnAchivment("Beginner");
		}

		/// <summary>
		/// Reports the 20-room milestone. Method order in this class is not milestone order, so
		/// match a method to its entry by the title it passes, not by its position. Codes 2 and 10
		/// both pass "Novato".
		/// </summary>
		public void f_AchieveNewbie()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Новичок");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Newbie");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("新手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Débutant");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Neuling");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Novizio");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("初心者");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("초보자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Novato");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้มาใหม่");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Novato");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("مبتدئ");
				return;
			}
			this.m_achievementManager.EarnAchivment("Newbie");
		}

		/// <summary>
		/// Reports the 40-room milestone, the first room entry registered with 7 rather than 2 as
		/// its fourth argument. Codes 0, 7 and 4 and the fallback all pass "Amateur".
		/// </summary>
		public void f_AchieveAmateur()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Любитель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Amateur");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("业余选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Amateur");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Amateur");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Dilettante");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("アマチュア");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("아마추어");
				return;
			}
			// Code 2's 40-room title is "Aficionado". The same word is code 10's three-day title,
			// handled in f_AchieveFan.
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Aficionado");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("มือสมัครเล่น");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Amador");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("الهاوي");
				return;
			}
			this.m_achievementManager.EarnAchivment("Amateur");
		}

		/// <summary>
		/// Reports the 50-room milestone. The German branch passes "Professionel" with one "n",
		/// matching how the code-4 registration spells it rather than the French "Professionnel" of
		/// code 7.
		/// </summary>
		public void f_AchieveProfessional()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Профессионал");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Professional");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("专业选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Professionnel");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Professionel");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Professionale");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("専門家");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("직업적인");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Profesional");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ระดับมืออาชีพ");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Profissional");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("المحترفين");
				return;
			}
			this.m_achievementManager.EarnAchivment("Professional");
		}

		/// <summary>
		/// Reports the tap entry, the one registered with 1000 as its fifth argument. Codes 7 and 2
		/// both pass "Toc Toc" with a space, while code 10 passes "Toc-Toc" with a hyphen; each is
		/// copied from its own language's creation call. Codes 0 and 9 and the fallback pass
		/// "Knock-Knock".
		/// </summary>
		public void f_AchieveKnock_Knock()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Тук-Тук");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Knock-Knock");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("点击狂魔");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Toc Toc");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Klopf klopf");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Knock-Knock");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("コンコン");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("똑 똑");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Toc Toc");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ก๊อกก๊อก");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Toc-Toc");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("دق دق");
				return;
			}
			this.m_achievementManager.EarnAchivment("Knock-Knock");
		}

		/// <summary>
		/// Reports the sharing entry, registered with 20 and 10 as its third and fourth arguments.
		/// Codes 2 and 10 both pass "Seguidor", matching their own registrations.
		/// </summary>
		public void f_AchieveFollower()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Последователь");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Follower");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("信徒");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Disciple");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Anhänger");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Seguace");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("フォロワー");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("수행원");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Seguidor");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ลูกศิษย์");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Seguidor");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("تابع");
				return;
			}
			this.m_achievementManager.EarnAchivment("Follower");
		}

		/// <summary>
		/// Reports the rating entry, registered with 20 and 12 as its third and fourth arguments.
		/// Each branch passes the title from the second CreateAchievement call of its language.
		/// </summary>
		public void f_AchieveConnoisseur()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Ценитель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Connoisseur");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("行家");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Connaisseur");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Kenner");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Intenditore");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("感謝祭");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("감정가");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Conocedor");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("นักเลง");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Conhecedor");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("متذوق");
				return;
			}
			this.m_achievementManager.EarnAchivment("Connoisseur");
		}

		/// <summary>
		/// Reports the shake entry, registered with 100 as both its third and fifth arguments and
		/// 11 as its fourth. Code 2 passes "Barman", the same string as English, since the Spanish
		/// registration uses that word.
		/// </summary>
		public void f_AchieveBarman()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Бармен");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Barman");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("手机不晕么");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Bartender");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Barmann");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Barista");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("バーマン");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("바텐더");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Barman");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("บาร์เทนเดอร์");
				return;
			}
			// The Portuguese shake title differs from the Spanish and English ones. It matches
			// only the code-10 registration.
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Coqueteleiro");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("ساقي");
				return;
			}
			this.m_achievementManager.EarnAchivment("Barman");
		}

		/// <summary>
		/// Reports the lowest purchase tier, registered with 50 and 4. Code 10's title puts
		/// "Bronze" first, "Bronze comprador", exactly as its registration does, unlike the word
		/// order of its silver and gold titles.
		/// </summary>
		public void f_AchieveBronzeBuyer()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Бронзовый покупатель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Bronze buyer");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("感谢支持！");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Acheteur de bronze");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Bronze Käufer");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Acquirente di bronzo");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ブロンズのバイヤー");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("청동 구매자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Comprador de bronce");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้ซื้อทองสัมฤทธิ์");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Bronze comprador");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("البرونزية المشتري");
				return;
			}
			this.m_achievementManager.EarnAchivment("Bronze buyer");
		}

		/// <summary>
		/// Reports the middle purchase tier, registered with 150 and 5. The string for each code is
		/// the fifth title in that code's CreateAchievement branch, or the third in code 5, which
		/// has no rating or sharing entries.
		/// </summary>
		public void f_AchieveSilverBuyer()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Серебряный покупатель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Silver buyer");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("跪谢支持！");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Acheteur d'argent");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Silberner Käufer");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Compratore d'argento");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("シルバーバイヤー");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("실버 구매자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Comprador de plata");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้ซื้อเงิน");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Comprador de prata");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("الفضة المشتري");
				return;
			}
			this.m_achievementManager.EarnAchivment("Silver buyer");
		}

		/// <summary>
		/// Reports the top purchase tier, registered with 500 and 6. The German branch keeps the
		/// lowercase "k" of "Gold käufer" as it appears in the code-4 registration.
		/// </summary>
		public void f_AchieveGoldBuyer()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Золотой покупатель");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Gold buyer");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("五体投地！");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Acheteur d'or");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Gold käufer");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Acquirente d'oro");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ゴールドバイヤー");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("금 구매자");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Comprador de oro");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้ซื้อทองคำ");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Comprador de ouro");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("الذهب المشتري");
				return;
			}
			this.m_achievementManager.EarnAchivment("Gold buyer");
		}

		/// <summary>
		/// Reports the 60-room milestone. Code 7 passes "Maîtriser" and code 2 "Dominar", each the
		/// exact title its branch registers for 60 rooms.
		/// </summary>
		public void f_AchieveMaster()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Мастер");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Master");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("大师级选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Maîtriser");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Meister");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Maestro");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("マスター");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("석사");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Dominar");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("เจ้านาย");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Mestre");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("رئيس");
				return;
			}
			this.m_achievementManager.EarnAchivment("Master");
		}

		/// <summary>
		/// Reports the 70-room milestone. Code 7 passes "Expert", the same as English, while code 4
		/// adds a trailing "e", and each follows its own registration.
		/// </summary>
		public void f_AchieveExpert()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Эксперт");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Expert");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("宗师级选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Expert");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Experte");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Esperto");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("エキスパート");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("전문가");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Experto");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("ผู้เชี่ยวชาญ");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Especialista");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("خبير");
				return;
			}
			this.m_achievementManager.EarnAchivment("Expert");
		}

		/// <summary>
		/// Reports the 80-room milestone. Codes 0 and 4 and the fallback all pass "Boss". Code 7
		/// passes "Patron" and code 10 "Patrão", matching their registrations.
		/// </summary>
		public void f_AchieveBoss()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Босс");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Boss");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("天师级选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Patron");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Boss");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Capo");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ボス");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("보스");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Jefe");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("นาย");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Patrão");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("زعيم");
				return;
			}
			this.m_achievementManager.EarnAchivment("Boss");
		}

		/// <summary>
		/// Reports the 90-room milestone. Accented forms such as "Héros", "Héroe" and "Herói" are
		/// passed exactly as written in the French, Spanish and Portuguese registrations.
		/// </summary>
		public void f_AchieveHero()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Герой");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("Hero");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("神级选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Héros");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Held");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Eroe");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("ヒーロー");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("영웅");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Héroe");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("พระเอก");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Herói");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("بطل");
				return;
			}
			this.m_achievementManager.EarnAchivment("Hero");
		}

		/// <summary>
		/// Reports the 100-room milestone, the last room entry and the last earn method in this
		/// class. It follows the same twelve checks and English fallback as the other earn methods.
		/// </summary>
		public void f_AchieveGod()
		{
			if (SavePrefs.GetLanguage == 1)
			{
				this.m_achievementManager.EarnAchivment("Бог");
				return;
			}
			if (SavePrefs.GetLanguage == 0)
			{
				this.m_achievementManager.EarnAchivment("God");
				return;
			}
			if (SavePrefs.GetLanguage == 5)
			{
				this.m_achievementManager.EarnAchivment("超神选手");
				return;
			}
			if (SavePrefs.GetLanguage == 7)
			{
				this.m_achievementManager.EarnAchivment("Dieu");
				return;
			}
			if (SavePrefs.GetLanguage == 4)
			{
				this.m_achievementManager.EarnAchivment("Gott");
				return;
			}
			if (SavePrefs.GetLanguage == 9)
			{
				this.m_achievementManager.EarnAchivment("Dio");
				return;
			}
			if (SavePrefs.GetLanguage == 6)
			{
				this.m_achievementManager.EarnAchivment("神");
				return;
			}
			if (SavePrefs.GetLanguage == 3)
			{
				this.m_achievementManager.EarnAchivment("하나님");
				return;
			}
			if (SavePrefs.GetLanguage == 2)
			{
				this.m_achievementManager.EarnAchivment("Dios");
				return;
			}
			if (SavePrefs.GetLanguage == 8)
			{
				this.m_achievementManager.EarnAchivment("พระเจ้า");
				return;
			}
			if (SavePrefs.GetLanguage == 10)
			{
				this.m_achievementManager.EarnAchivment("Deus");
				return;
			}
			if (SavePrefs.GetLanguage == 11)
			{
				this.m_achievementManager.EarnAchivment("الله");
				return;
			}
			// Reached for codes outside 0 to 11. "God" is the title of the fallback's sixteenth
			// registered entry, the 100-room milestone.
			this.m_achievementManager.EarnAchivment("God");
		}

		/// <summary>
		/// The manager that every method calls. Nothing in this class assigns it, so it has to be
		/// set from outside, for example in the Inspector, before CreateAchievement or any earn
		/// method runs.
		/// </summary>
		public AchievementManager m_achievementManager;
	}
}
