/*
 * Drives the game's scene through xUnit facts, checking UI labels, options, music, the card
 * battle's scoring and payouts, shop and ads, and the UI line mesh. Each fact uses a fresh Scene
 * built in the constructor and advances it with Frame, Run, Trace and Click. Open and Play are
 * shared helpers: Open starts a battle with a chosen hand, and Play records the hype label after
 * each traced card. Static engine state such as Time.timeScale, PlayerPrefs, Scene.Battle and the
 * redirected console is shared across facts, so test parallelization is turned off for the whole
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene on the engine stand-in and drives it frame by frame.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new class instance per fact, so each fact gets its own scene and its own error
	/// log.
	/// </summary>
	readonly Scene s;
	/// <summary>
	/// Collects everything written to standard error; the ad and purchase facts search it for the
	/// messages those calls log.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests ()
	{
		// Must run before Scene.Build so that messages logged while the scene starts, such as the
		// loaded rewarded video, are captured.
		Console.SetError (log);
		// A fixed seed makes random draws repeat from run to run, such as dealt cards, the bar
		// lines and the bot's choices.
		UnityEngine.Random.InitState (1);
		s = Scene.Build ();
		// One frame lets the new scene's components start before any fact reads them.
		s.Frame ();
	}

	static T Get<T> (object o, string field)
	{
		// Reads a private field declared on the runtime type itself; a wrong name makes GetField
		// return null and the cast then throws.
		return (T)o.GetType ().GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (o);
	}

	/// <summary>Opens a battle, optionally with the player's hand (and deck) set, and waits for its first card.</summary>
	scrGamePlay Open (int quest, params string[] hand)
	{
		s.Manager.openGame (quest);
		scrGamePlay gp = Scene.Battle;
		if (hand.Length > 0) {
			// Every name must exist in BaseCard, or First throws; the deck and the hand are
			// replaced together so later redeals use the same cards.
			gp.GameCards = hand.Select (n => s.Manager.BaseCard.First (c => c.Name == n)).ToList ();
			gp.GameKoloda = hand.ToList ();
		}
		// Returns only once the tracing point is shown, which marks the first card as ready to
		// draw.
		s.Run (3, () => gp.PointDraw.activeSelf);
		return gp;
	}

	/// <summary>Traces the next cards and returns what each showed as the player's hype change.</summary>
	List<string> Play (scrGamePlay gp, int cards)
	{
		var shown = new List<string> ();
		for (int i = 0; i < cards; i++) {
			// The label is cleared first, so a card that leaves hype unchanged records "" rather
			// than the previous card's text.
			gp.upHipPlayer.GetComponent<Text> ().text = "";
			s.Trace ();
			shown.Add (gp.upHipPlayer.GetComponent<Text> ().text);
		}
		return shown;
	}

	static string Shown (GameObject go) { return go.GetComponent<Text> ().text; }

	[Fact]
	public void PhraseTableStripsSpacesAnswersMissingKeysAndSwitchesLanguage ()
	{
		// A scene built with no language argument reads Russian phrases, and a missing key answers
		// with the fixed "Netu Texta" text.
		Assert.Equal ("Музыка вкл", managerGame.langM.GetText ("Music On"));
		Assert.Equal ("Кори Сейлор", managerGame.langM.GetText ("Corey Sailor"));
		Assert.Equal ("Netu Texta", managerGame.langM.GetText ("No Such Key"));
		Scene.Build ("Eng").Frame ();
		Assert.Equal ("Music on", managerGame.langM.GetText ("Music On"));
	}

	[Fact]
	public void EveryLabelReadsAPhraseInBothLanguages ()
	{
		foreach (string lang in new [] { "Eng", "Rus" }) {
			Scene e = Scene.Build (lang);
			e.Quests.gameObject.SetActive (true);
			e.Options.gameObject.SetActive (true);
			e.Frame ();
			e.Options.CloseOptions ();
			e.Manager.openGame (1);
			e.Run (80, () => !Scene.Battle.isPlayerRound);
			// Gathers every non-empty label under the canvas, the bar and the wall; more than 120
			// means nearly all labels were filled, and none may show the missing-key text.
			var texts = new [] { e.Canvas, e.Bar.gameObject, e.Wall.gameObject }.SelectMany (g => Scene.Texts (g.transform)).Select (t => t.text).Where (t => t != "").ToList ();
			Assert.True (texts.Count > 120, texts.Count.ToString ());
			Assert.DoesNotContain (texts, t => t.Contains ("Netu Texta"));
			Assert.Contains (lang == "Eng" ? "Characteristics" : "Характеристики", texts);
			Assert.Contains (lang == "Eng" ? "ROUND - 1\nGarry Buffalo" : "РАУНД - 1\nГарри Буффало", texts);
		}
	}

	[Fact]
	public void OptionsPauseAndPersistMutes ()
	{
		scrOptions o = s.Options;
		o.gameObject.SetActive (true);
		s.Frame ();
		// An open options panel pauses the game by setting the time scale to 0.
		Assert.Equal (0, Time.timeScale);
		o.setMusic ();
		o.setSFX ();
		// A second setSFX switches sound back on, so only music stays muted: the mixer's Music
		// level becomes -80 and SFX stays at 0.
		o.setSFX ();
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicMute"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundMute"));
		Assert.Equal (o.offMusic, o.Music.sprite);
		Assert.Equal ("Музыка выкл", o.textMusic.text);
		o.auMix.GetFloat ("Music", out float music);
		o.auMix.GetFloat ("SFX", out float sfx);
		Assert.Equal ((-80f, 0f), (music, sfx));
		o.CloseOptions ();
		s.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (o.gameObject.activeSelf);
		var links = new StringWriter ();
		// Link_Insta is checked through standard output, which is redirected here.
		Console.SetOut (links);
		o.Link_Insta ();
		Assert.Contains ("https://www.instagram.com/obtenix.club/", links.ToString ());
	}

	[Fact]
	public void MusicPlaysTheModesClipAndStartsAnotherWhenItEnds ()
	{
		s.Music.MusonLesson ();
		Assert.Equal ("Lesson", s.Music.auSorce.clip.name);
		s.Music.MusonBar ();
		Assert.StartsWith ("Bar_", s.Music.auSorce.clip.name);
		// After 59 runs the Bar clip is still playing; two more runs must leave a new Bar_ clip
		// playing.
		s.Run (59);
		Assert.True (s.Music.auSorce.isPlaying);
		s.Run (2);
		Assert.True (s.Music.auSorce.isPlaying);
		Assert.StartsWith ("Bar_", s.Music.auSorce.clip.name);
	}

	[Fact]
	public void BarCharactersSayOneRandomLine ()
	{
		foreach (Action say in new Action[] { s.BotSay.GuardS, s.BotSay.EinshteinguyS, s.BotSay.TruckguyS }) say ();
		foreach (GameObject[] lines in new [] { s.BotSay.Guard_say, s.BotSay.Einshteinguy_say, s.BotSay.Truckguy_say })
			Assert.Single (lines, l => l.activeSelf);
	}

	[Fact]
	public void WallShowsTheChosenCharacterInColour ()
	{
		Assert.Equal (s.Wall.Corey_col, s.Wall.Corey.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (s.Wall.Mia_bw, s.Wall.Mia.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (s.WallInterface.btToMenu.activeSelf);
		// A chosen name that matches no character turns Corey back to black and white and hides
		// the menu button.
		s.Manager.dbGame.ChangeName = "Nobody";
		s.Frame ();
		Assert.Equal (s.Wall.Corey_bw, s.Wall.Corey.GetComponent<SpriteRenderer> ().sprite);
		Assert.False (s.WallInterface.btToMenu.activeSelf);
	}

	[Fact]
	public void QuestListShowsStatesAndOpensOnlyOpenMissions ()
	{
		s.Quests.gameObject.SetActive (true);
		s.Frame ();
		scrQuestPlashka[] cards = s.Quests.Missions.Select (m => m.GetComponent<scrQuestPlashka> ()).ToArray ();
		Assert.Equal (new [] { "Game", "GameOff", "GameOff", "GameOff" }, cards.Select (c => c.objBtPlay.name));
		Assert.Equal ("Закрыто", cards [1].textBtPlay.text);
		// This point lies on the second mission's button, which is still closed, so no battle
		// opens.
		s.Click (400, 950);
		Assert.Null (Scene.Battle);
		PlayerPrefs.SetInt ("MissionClose_0", 1);
		PlayerPrefs.SetInt ("MissionClose_1", 1);
		s.Manager.Quests [1].isClear = true;
		s.Frame ();
		// After missions 0 and 1 get their close flags and quest 1 is cleared, the row reads Open,
		// Completed, Open, Close, so the fourth mission stays locked.
		Assert.Equal (new [] { "Open", "Completed", "Open", "Close" }, cards.Select (c => c.bgFon.sprite == c.bgFon_Open ? "Open" : c.bgFon.sprite == c.bgFon_Completed ? "Completed" : "Close"));
		Assert.Equal ("100", cards [1].moneyUp.text);
		s.Click (600, 950);
		Assert.Equal (2, Scene.Battle.NumQuest);
	}

	[Fact]
	public void TutorialHelpersOpenTheTutorialAndEditItsText ()
	{
		s.Tutorial.StartTutorial_2 ();
		Assert.Equal (0, Scene.Battle.NumQuest);
		s.DarkFon.OpenDF ();
		Assert.True (s.DarkFon.darckFon.activeSelf);
		s.TutorText._addText_1 ();
		s.TutorText._addText_3 ();
		// The two helpers each append one tier line to the tutorial text.
		Assert.Equal ("\n Bronze\n Gold", s.TutorText.textTutorA4.text);
		s.TutorText._addText_Final ();
		Assert.Equal (s.TutorText.newText, s.TutorText.textTutorA4.text);
		Assert.True (s.Bar.mrNothLesson.activeSelf);
		s.Manager.Tutorial_3 = false;
		s.Frame ();
		Assert.False (s.Bar.mrNothLesson.activeSelf);
		Assert.True (s.Bar.Guard.activeSelf);
	}

	[Fact]
	public void TimeControlFreezesResumesAndHides ()
	{
		s.TimeControl.gameObject.SetActive (true);
		s.TimeControl.StopTime ();
		s.Frame ();
		Assert.Equal (0, Time.timeScale);
		s.TimeControl.PlayTime ();
		s.Frame ();
		Assert.Equal (1, Time.timeScale);
		s.TimeControl.OnDis ();
		Assert.False (s.TimeControl.gameObject.activeSelf);
	}

	[Fact]
	public void BattleIsBuiltFromTheChosenCharacterAndTheQuest ()
	{
		s.Manager.openGame (1);
		// Opening twice must still leave a single battle panel under the canvas.
		s.Manager.openGame (1);
		scrGamePlay gp = Scene.Battle;
		Assert.Single (s.Canvas.transform.Cast<Transform> (), t => t.name == "GamePanel(Clone)");
		Assert.Equal (s.Manager.dbGame.charInGame [0], gp.PlayerChar);
		Assert.Equal (gp.PlayerChar.StackCards.OrderBy (n => n), gp.GameKoloda.OrderBy (n => n));
		Assert.Equal (gp.GameKoloda.Count, gp.GameKolodaEnemy.Count);
		Assert.Equal (10, gp.GameCards.Count);
		Assert.Equal ("Garry Buffalo", gp.EnemyChar.Name);
		Assert.Equal ("Bar", gp.bgFon.sprite.name);
		Assert.Equal (s.Manager.sprIcoCharBIG [0], gp.imgPlayer.sprite);
		Assert.Equal (gp.sprIcoEnemyBIG [1], gp.imgBot.sprite);
	}

	[Fact]
	public void CardsAreDealtOpenedAndTheRowRedealtPastTheHandsEnd ()
	{
		scrGamePlay gp = Open (1);
		Assert.Equal (9, gp.BixCard.childCount);
		GameObject figure = gp.CardsFigure.Single (f => f.activeSelf);
		Assert.Equal (gp.CardSave.Figura.name, figure.name);
		Assert.Equal (gp.sprMast [(int)gp.CardSave.Mast], gp.MastImage.sprite);
		Assert.Equal (figure.GetComponent<Image> ().sprite, gp.figuraImage.sprite);
		Assert.True (gp.openCardGame.activeSelf);
		Assert.All (gp.openAnimCards, a => Assert.False (a.activeSelf));
		// Tracing all nine dealt cards empties the row; a few more runs refill it with one child
		// per card in GameCards.
		Play (gp, 9);
		Assert.Equal (0, gp.BixCard.childCount);
		s.Run (3);
		Assert.Equal (gp.GameCards.Count, gp.BixCard.childCount);
	}

	[Fact]
	public void TracingTheCardsPointsCompletesIt ()
	{
		scrGamePlay gp = Open (1, "BronzeSym_1", "BronzeSym_2");
		// Seven steps leave the card one point short (numPoint is 8), and no hype is given until
		// the last Trace completes it.
		s.Trace (7);
		Assert.Equal (8, gp.numPoint);
		Assert.True (gp.LinePoint.Points.Length > 8);
		Assert.Equal (Scene.PointOf (gp.CardsFigure [0], "Point_7"), gp.PointDraw.transform.position);
		Assert.Equal (0, gp.hipPlayer);
		s.Trace ();
		Assert.Equal (13, gp.hipPlayer);
		Assert.Equal ("BronzeSym_2", gp.CardSave.Name);
	}

	[Fact]
	public void TouchingTheFrameCostsHypeAndDealsTheNextCard ()
	{
		scrGamePlay gp = Open (1, "BronzeSym_1", "BronzeSym_2");
		gp.hipPlayer = 20;
		s.Click (500, 500);
		// Touching the frame at 20 hype costs 5, leaving 15, and moves on to the next card.
		Assert.Equal (15, gp.hipPlayer);
		Assert.Equal ("BronzeSym_2", gp.CardSave.Name);
	}

	[Fact]
	public void TurnTimerFollowsImpudenceBoostsAndTheEnemy ()
	{
		s.Manager.openGame (0);
		Assert.Equal (30, Get<float> (Scene.Battle, "timerRound"));
		s.Manager.XboostImpudence_Sum = 1;
		s.Manager.upTime_SumUp = 2;
		s.Manager.Impudence_SumUp = 2;
		s.Manager.XboostTimeRound_Sum = 1;
		scrGamePlay gp = Open (1);
		// With no boosts a tutorial battle starts with 30 seconds per turn; the four boosts set
		// above raise quest 1's turn to 42.
		Assert.Equal (42, Get<float> (gp, "timerRound"));
		s.Run (80, () => !gp.isPlayerRound);
		// The third argument is decimal precision, so 31 is matched to one decimal place.
		Assert.Equal (31, Get<float> (gp, "timerRound"), 1);
		s.Run (5, () => Time.timeScale == 1);
		float t = Get<float> (gp, "timerRound");
		s.Frame ();
		// One Frame at time scale 1 takes 0.1 seconds off the turn timer.
		Assert.Equal (0.1f, t - Get<float> (gp, "timerRound"), 3);
		s.Run (80, () => gp.isPlayerRound);
		Assert.Equal (2, gp.NumRound);
		// The next player turn begins with the full boosted 42 again.
		Assert.Equal (42, Get<float> (gp, "timerRound"), 1);
	}

	[Fact]
	public void BotTracesItsCardsAndFumblesWhenAheadInTheTutorial ()
	{
		scrGamePlay gp = Open (1);
		gp.GameKolodaEnemy = Enumerable.Repeat ("BronzeSym_1", 10).ToList ();
		s.Run (80, () => !gp.isPlayerRound);
		s.Run (5, () => Time.timeScale == 1);
		Vector3 start = gp.PointDraw.transform.position;
		s.Frame ();
		Assert.NotEqual (start, gp.PointDraw.transform.position);
		s.Run (10, () => gp.hipBot != 0 || Shown (gp.upHipBot) != "");
		// The bot either scores or fumbles on its bronze cards, so either label is accepted.
		Assert.Contains (Shown (gp.upHipBot), new [] { "+12", "-5" });

		gp = Open (0);
		gp.LessonDown ();
		gp.hipBot = 50;
		s.Run (80, () => !gp.isPlayerRound);
		s.Run (10, () => gp.hipBot != 50);
		// In the tutorial a bot ahead at 50 hype loses 5, and the game then freezes.
		Assert.Equal (45, gp.hipBot);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void BronzeStreakScoresLessThenFeedsTheBotUntilLifted ()
	{
		scrGamePlay gp = Open (1, Enumerable.Repeat ("BronzeSym_1", 10).ToArray ());
		Assert.Equal (new [] { "+13", "+8", "+5", "0", "-2", "-5", "-10", "-20" }, Play (gp, 8));
		// Each negative change shown feeds the bot: 2 + 5 + 10 + 20 = 37.
		Assert.Equal (37, gp.hipBot);
		gp.GameKolodaEnemy = Enumerable.Repeat ("SilverSym_5", 10).ToList ();
		float player = gp.hipPlayer;
		s.Run (80, () => !gp.isPlayerRound);
		s.Run (80, () => gp.isPlayerRound);
		Assert.Equal (player, gp.hipPlayer);
		// The bot's silver turn leaves the player's hype unchanged, and the streak penalty stays
		// at -20 per bronze card.
		Assert.Equal (new [] { "-20", "-20", "-20" }, Play (gp, 3));

		gp = Open (1, new [] { "GoldSym_2" }.Concat (Enumerable.Repeat ("BronzeSym_1", 9)).ToArray ());
		// A gold card first gives no label, and after it every bronze card keeps its full +13.
		Assert.Equal (new [] { "", "+13", "+13", "+13", "+13", "+13" }, Play (gp, 6));
	}

	[Fact]
	public void SilverCardsAddTimeFlashScoreStealAndReshuffle ()
	{
		scrGamePlay gp = Open (1, "SilverSym_1", "SilverSym_2", "BronzeSym_1", "SilverSym_3", "SilverSym_4", "SilverSym_5", "BronzeSym_2", "BronzeSym_3", "BronzeSym_4", "BronzeSym_5");
		float t = Get<float> (gp, "timerRound");
		s.Trace ();
		Assert.True (Get<float> (gp, "timerRound") > t + 4);
		s.Trace ();
		s.Trace (1);
		Assert.Equal (13, gp.hipPlayer);
		s.Trace ();
		// Hype jumps from 13 to 113 on the fourth card.
		Assert.Equal (113, gp.hipPlayer);
		gp.hipBot = 200;
		s.Trace ();
		// The steal moves 10 hype: the player goes from 113 to 123 and the bot from 200 to 190.
		Assert.Equal ((123f, 190f), (gp.hipPlayer, gp.hipBot));
		List<managerGame.dataCard> before = gp.GameCards.ToList ();
		s.Trace ();
		Assert.NotEqual (before, gp.GameCards);
		// Reshuffling changes the order but keeps the same cards.
		Assert.Equal (before.OrderBy (c => c.Name), gp.GameCards.OrderBy (c => c.Name));
	}

	[Fact]
	public void GoldCardsBurnAndLiftMoneyHypeAndOdds ()
	{
		scrGamePlay gp = Open (1, "GoldSym_1", "GoldSym_3", "BronzeSym_1", "BronzeSym_2");
		Assert.Equal (new [] { "", "", "+14" }, Play (gp, 3));
		// Hype is a float: 13.65 is shown on the label as "+14".
		Assert.Equal (13.65f, gp.hipPlayer, 3);
		Assert.DoesNotContain ("GoldSym_1", gp.GameKoloda);
		Assert.True (gp.bernGold.activeSelf);
		gp.hipPlayer = 300;
		s.Frame ();
		// A win with the gold money card pays 230, where a plain first win pays 200.
		Assert.Equal (230, s.Manager.dbGame.money);

		gp = Open (2, "GoldSym_4", "BronzeSym_1");
		s.Trace ();
		gp.hipPlayer = 300;
		s.Frame ();
		s.Click (250, 500);
		Assert.Equal ("Билеты x5", gp.textPrize.text);
	}

	[Fact]
	public void CombosScoreOnceEach ()
	{
		scrGamePlay gp = Open (1, "BronzeSym_1", "SilverSym_1", "BronzeSym_2", "GoldSym_2", "BronzeSym_3", "BronzeSym_4", "BronzeSym_5", "BronzeSym_1", "BronzeSym_2");
		// Hype counts seven bronze cards at 13 and two combos at 65 (91 + 130 = 221); on a card
		// that completes a combo the label shows only the last change, "+65".
		Assert.Equal (new [] { "+13", "", "+13", "", "+65", "+13", "+13", "+13", "+65" }, Play (gp, 9));
		Assert.Equal (13 * 7 + 65 * 2, gp.hipPlayer);

		gp = Open (1, "GoldSym_1", "GoldSym_2", "SilverSym_1", "GoldSym_4", "GoldSym_5", "GoldSym_1");
		// The combo pays once even though GoldSym_1 comes up again after it.
		Assert.Equal (new [] { "", "", "", "", "+65", "" }, Play (gp, 6));
	}

	[Fact]
	public void BattleEndsOnlyAtTheCapAndPaysFullThenHalfThenATenthOnLoss ()
	{
		scrGamePlay gp = Open (1);
		gp.hipPlayer = 299;
		s.Frame ();
		// 299 hype does not end the battle; the end comes at 300.
		Assert.False (gp.isEndGame);
		gp.hipPlayer = 300;
		s.Frame ();
		Assert.True (gp.Win.activeSelf && gp.endGameWindow.activeSelf);
		Assert.Equal ((200, "+200", 25), (s.Manager.dbGame.money, gp.TextMony.text, s.Manager.dbGame.charInGame [0].exp));
		Assert.True (s.Manager.Quests [1].isClear);
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionClose_1"));
		gp = Open (1);
		gp.hipPlayer = 300;
		s.Frame ();
		// A second win of the same quest adds 100, half of the first 200.
		Assert.Equal (300, s.Manager.dbGame.money);
		gp = Open (1);
		gp.hipBot = 300;
		s.Frame ();
		Assert.True (gp.Fail.activeSelf && s.Manager.Quests [1].Fail);
		// The same 52 points are stored in the character, in PlayerPrefs and on the leaderboard
		// under "Player".
		Assert.Equal ((52, 52), (s.Manager.dbGame.charInGame [0].exp, PlayerPrefs.GetInt ("AllPoints")));
		Assert.Equal (52, s.Manager.DrLB.Scores ["Player"]);

		gp = Open (0);
		gp.hipPlayer = 300;
		s.Frame ();
		Assert.Equal (("+500", "Trinket"), (gp.TextMony.text, s.Manager.dbGame.Items [0].Name));
	}

	[Fact]
	public void LootBoxesPayFixedPrizesThenTheLimitThenGreat ()
	{
		var prizes = new List<string> ();
		// Three quests with three boxes each give nine entries: 0 to 2 are quest 0, 3 to 5 quest 1
		// and 6 to 8 quest 2.
		foreach (int quest in new [] { 0, 1, 2 }) {
			scrGamePlay gp = Open (quest);
			gp.hipPlayer = 300;
			s.Frame ();
			for (int box = 1; box <= 3; box++) {
				Assert.False (gp.buttonGreat.activeSelf);
				s.Click (250 * box, 500);
				// "-" records a click that opened no prize window, meaning the box limit was
				// already reached.
				prizes.Add (gp.Prize.activeSelf ? gp.textPrize.text : "-");
				// This click closes the prize window before the next box.
				if (gp.Prize.activeSelf) s.Click (500, 900);
			}
			Assert.True (gp.buttonGreat.activeSelf);
		}
		Assert.Equal (new [] { "Баксы x100", "Билеты x5", "пусто", "Билеты x5", "Деньги x500", "-" }, prizes.Take (6));
		Assert.DoesNotContain ("-", prizes.Skip (6).Take (2));
		Assert.Equal ("пусто", prizes [8]);
		Assert.Equal (200 + 500 + 300, s.Manager.dbGame.money);
	}

	[Fact]
	public void FleeingLosesAtThePlayersNextCard ()
	{
		scrGamePlay gp = Open (1);
		gp.FleeGame ();
		Assert.False (gp.fleegames.GetComponent<Button> ().interactable);
		Assert.False (gp.isEndGame);
		// Fleeing only takes effect when the player's next card is traced, and it sets the bot to
		// the 300 cap.
		s.Trace ();
		Assert.True (gp.isEndGame && gp.Fail.activeSelf);
		Assert.Equal (300, gp.hipBot);
	}

	[Fact]
	public void LeavingClosesThePanelAndReplayRebuildsTheBattle ()
	{
		scrGamePlay gp = Open (1);
		gp.hipBot = 300;
		s.Frame ();
		// This button replays: the end window closes, bot hype resets to 0 and a fresh row of nine
		// cards is dealt.
		s.Click (750, 100);
		Assert.False (gp.isEndGame || gp.endGameWindow.activeSelf);
		Assert.Equal (0, gp.hipBot);
		s.Run (3, () => gp.PointDraw.activeSelf);
		Assert.Equal (9, gp.BixCard.childCount);
		gp.hipBot = 300;
		s.Frame ();
		// This button leaves: the battle panel is destroyed and the bar music comes back.
		s.Click (250, 100);
		Assert.Null (Scene.Battle);
		Assert.True (s.Music.isBar);
	}

	[Fact]
	public void LessonPanelAndTierHintsFreezePlayUntilClosed ()
	{
		s.Manager.openGame (0);
		scrGamePlay gp = Scene.Battle;
		gp.GameCards = new [] { "BronzeSym_1", "SilverSym_1", "BronzeSym_2", "SilverSym_2" }.Select (n => s.Manager.BaseCard.First (c => c.Name == n)).ToList ();
		s.Run (3, () => gp.goTutor.activeSelf);
		s.Run (1);
		Assert.True (gp.goTutor.activeSelf);
		Assert.Equal (0, Time.timeScale);
		gp.LessonDown ();
		Assert.Equal (1, Time.timeScale);
		s.Trace ();
		Assert.True (gp.SilverCardTutor.activeSelf);
		// The silver hint freezes the game within two runs; clicking at the bottom closes it and
		// resumes play.
		s.Run (2, () => Time.timeScale == 0);
		s.Click (500, 900);
		Assert.False (gp.SilverCardTutor.activeSelf);
		Assert.Equal (1, Time.timeScale);
		s.Trace ();
		s.Trace ();
		// The hint appears only once, so later silver cards trace without it.
		Assert.False (gp.SilverCardTutor.activeSelf);
	}

	[Fact]
	public void AdsAreInitialisedAndARewardedVideoIsShown ()
	{
		Assert.Contains ("Rewarded Video loaded", log.ToString ());
		Assert.True (Appodeal.canShow (Appodeal.REWARDED_VIDEO));
		Reklama.DonatReklam ();
		string shown = log.ToString ();
		// The rewarded video must log opened, then the reward, then a finished close, in that
		// order.
		Assert.True (shown.IndexOf ("Rewarded Video opened") < shown.IndexOf ("Rewarded Video Reward") && shown.IndexOf ("Rewarded Video Reward") < shown.IndexOf ("closed, finished:True"));
	}

	[Fact]
	public void PurchasesFailUnpaidAndGiveTheItemWhenPaid ()
	{
		// Clearing the static store controller forces the next Scene.Build to set up purchasing
		// again.
		typeof (InAppManager).GetField ("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Scene e = Scene.Build ();
		e.Frame ();
		Assert.Equal ("0 XXX", e.Shop.pBC_SSDCoin);
		e.Shop.BuyProductID ("Axe");
		Assert.Empty (e.Manager.dbGame.Items);
		Assert.Contains ("OnPurchaseFailed: FAIL. Product: 'Axe', PurchaseFailureReason: PaymentDeclined", log.ToString ());
		e.Shop.RestorePurchases ();
		Assert.Contains ("Not supported on this platform", log.ToString ());
		try {
			// The static flag is reset in finally so that later facts never see paid purchases.
			UnityPurchasing.testPaying = true;
			e.Shop.BuyProductID ("Axe");
		} finally {
			UnityPurchasing.testPaying = false;
		}
		Assert.Equal (("Axe", true), (e.Manager.dbGame.Items [0].Name, e.Manager.dbGame.Items [0].isDonate));
		Assert.Equal ("Топор", e.Shop.buy.text);
		Assert.True (e.Shop.buyFinalWindow.activeSelf);
	}

	[Fact]
	public void ExperienceRaisesLevelsAndItemsReachThePlayer ()
	{
		managerGame m = s.Manager;
		m.addExp (150);
		// 150 experience gives level 2 with 50 left over; only the character in slot 0 gains it.
		Assert.Equal ((2, 50), (m.dbGame.charInGame [0].level, m.dbGame.charInGame [0].exp));
		m.addExp (600);
		Assert.Equal ((4, 50), (m.dbGame.charInGame [0].level, m.dbGame.charInGame [0].exp));
		Assert.Equal (1, m.dbGame.charInGame [1].level);
		m.AddItemPlayer (m.BaseItems [1], false);
		m.AddItemPlayerDonate ("Vape");
		// A name that matches no shop item adds nothing.
		m.AddItemPlayerDonate ("Nothing");
		Assert.Equal (new [] { "Golden_Knuckle:False", "Vape:True" }, m.dbGame.Items.Select (i => i.Name + ":" + i.isDonate));
	}

	/// <summary>Rebuilds a line and returns its mesh's vertex positions.</summary>
	List<Vector2> Line (UILineRendererOld line, params Vector2[] points)
	{
		line.Points = points;
		// The mesh is rebuilt only in a frame, so one Frame must pass before the vertices are
		// read.
		s.Frame ();
		return line.vertexHelper.vertices.Select (v => (Vector2)v.position).ToList ();
	}

	static void Near (Vector2 expected, Vector2 actual)
	{
		// Vectors are compared within 0.001 to absorb float rounding.
		Assert.True ((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
	}

	[Fact]
	public void LineRendererBuildsStripsJoinsCapsAndLists ()
	{
		UILineRendererOld line = new GameObject ("Line").AddComponent<UILineRendererOld> ();
		List<Vector2> v = Line (line, new Vector2 (0, 0), new Vector2 (10, 0));
		Assert.Equal (4, v.Count);
		// One 10-unit segment gives one quad; its half-width of 1 puts the corners at y = -1 and y
		// = 1.
		foreach (var (e, a) in new [] { new Vector2 (0, -1), new Vector2 (0, 1), new Vector2 (10, 1), new Vector2 (10, -1) }.Zip (v)) Near (e, a);

		line.LineJoins = UILineRendererOld.JoinType.Miter;
		v = Line (line, new Vector2 (0, 0), new Vector2 (10, 0), new Vector2 (10, 10));
		Assert.Equal (8, v.Count);
		Near (new Vector2 (9, 1), v [2]);
		Near (new Vector2 (11, -1), v [3]);
		// The miter corner meets at (11,-1) outside and (9,1) inside, and the two quads share the
		// outer vertex.
		Near (v [3], v [4]);

		v = Line (line, new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (1, 1));
		// Segments only 1 unit long give 12 vertices, four more than the same corner with 10-unit
		// segments.
		Assert.Equal (12, v.Count);

		line.LineJoins = UILineRendererOld.JoinType.Round;
		// A round join adds 36 vertices to the two quads.
		Assert.Equal (8 + 36, Line (line, new Vector2 (0, 0), new Vector2 (10, 0), new Vector2 (10, 10)).Count);

		line.LineCaps = true;
		v = Line (line, new Vector2 (0, 0), new Vector2 (10, 0), new Vector2 (10, 10));
		Assert.Equal (4 * 4 + 3 * 36, v.Count);
		// Caps add a round fan at each end; vertices 40 to 75 form the join's fan, all within 1.5
		// of the corner at (10,0).
		Assert.All (v.Skip (40).Take (36), p => Assert.True ((p - new Vector2 (10, 0)).magnitude < 1.5f, p.ToString ()));

		line.LineJoins = UILineRendererOld.JoinType.Miter;
		v = Line (line, new Vector2 (0, 0), new Vector2 (10, 0));
		Assert.Equal (12, v.Count);
		Near (new Vector2 (-1, -1), v [0]);
		// Miter caps extend each end by the half-width, so the line starts at (-1,-1) and ends at
		// (11,1).
		Near (new Vector2 (11, 1), v [10]);

		line.LineCaps = false;
		line.LineList = true;
		// In list mode the points are paired (0,1) and (2,3), giving two quads; the fifth point
		// has no partner and draws nothing.
		Assert.Equal (8, Line (line, new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (5, 5), new Vector2 (6, 5), new Vector2 (9, 9)).Count);

		line.LineList = false;
		line.relativeSize = line.UseMargins = true;
		line.Margin = new Vector2 (20, 20);
		((RectTransform)line.transform).sizeDelta = new Vector2 (120, 60);
		v = Line (line, new Vector2 (0, 0), new Vector2 (1, 0));
		Near (new Vector2 (-50, -21), v [0]);
		// With 20 margins on a 120×60 rect the usable width is 100, so x runs from -50 to 50 and
		// the line sits at y = -20 ± 1.
		Near (new Vector2 (50, -19), v [2]);

		line.relativeSize = line.UseMargins = false;
		((RectTransform)line.transform).sizeDelta = Vector2.zero;
		line.BezierMode = UILineRendererOld.BezierType.Basic;
		line.BezierSegmentsPerCurve = 4;
		v = Line (line, new Vector2 (0, 0), new Vector2 (0, 10), new Vector2 (10, 10), new Vector2 (10, 0));
		Assert.Equal (4 * 4, v.Count);
		// Vertices 8 and 9 start the third of four segments, at t = 0.5; the cubic Bézier there is
		// ((0 + 0 + 30 + 10) / 8, (0 + 30 + 30 + 0) / 8) = (5, 7.5).
		Near (new Vector2 (5, 7.5f), (v [8] + v [9]) / 2);
	}

	[Fact]
	public void VRCursorFollowsTheMouseAndClicksItsTarget ()
	{
		int clicks = 0;
		s.VRTarget.onClick.AddListener (() => clicks++);
		Collider target = s.VRTarget.GetComponent<Collider> ();
		// The trigger messages mark the target as under the cursor, and a click fires only while
		// it stays there.
		s.Cursor.gameObject.SendMessage ("OnTriggerEnter", target);
		Assert.True (s.VRTarget.isPointerInside);
		s.Click (200, 300);
		Assert.Equal (new Vector3 (2, 2, 0), s.Cursor.transform.position);
		Assert.Equal (s.Cursor.transform.position, VRInputModule.cursorPosition);
		Assert.Equal (1, clicks);
		s.Cursor.gameObject.SendMessage ("OnTriggerExit", target);
		s.Click (200, 300);
		Assert.False (s.VRTarget.isPointerInside);
		// After OnTriggerExit the same click no longer reaches the target, so the count stays at
		// 1.
		Assert.Equal (1, clicks);
	}

	[Fact]
	public void SlotReelStopPlaysItsClipAndStopsTheAnimator ()
	{
		s.SlotReel.DisableAnim ();
		// DisableAnim plays the reel's clip as a one-shot and turns off its Animator.
		Assert.Equal (s.SlotReel.clp, s.SlotReel.auSr.lastOneShot);
		Assert.False (s.SlotReel.GetComponent<Animator> ().enabled);
	}
}
