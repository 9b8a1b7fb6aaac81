// The start: builds the stand-in scene and plays a short session, printing what happens.
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// The current scene, read by every helper through this field; Main replaces it with a new
	/// English build for the last section, and the helpers then act on that new scene.
	/// </summary>
	static Scene scene;
	/// <summary>
	/// The last hype values Watch printed. A new line is printed only when either value changes and
	/// their sum is above zero, so the opening 0 / 0 never prints.
	/// </summary>
	static float hipPlayer, hipBot;
	/// <summary>
	/// The last printed round text, card line, music clip name and tier-hint list. Watch compares
	/// each against its current value and assigns it inside the Say call, so each change prints
	/// once.
	/// </summary>
	static string round, card, clip, hint;
	/// <summary>
	/// The last seen end-of-battle flag. The battle-over line prints only when it turns from false
	/// to true.
	/// </summary>
	static bool ended;

	static void Say (string line) { Console.WriteLine (line); }

	/// <summary>Reports what changed in the frame: music, cards, hype, rounds, the battle's end.</summary>
	static void Watch ()
	{
		// Watch runs after every frame through scene.AfterFrame, so the music check comes before
		// the battle lookup and still reports in the bar, menus and options.
		AudioClip c = scene.Music.auSorce.clip;
		if (c != null && c.name != clip) Say ("music: " + (clip = c.name));
		scrGamePlay gp = Scene.Battle;
		if (gp == null) return;
		if ((gp.hipPlayer != hipPlayer || gp.hipBot != hipBot) && gp.hipPlayer + gp.hipBot > 0)
			Say ("  hype: player " + (hipPlayer = gp.hipPlayer) + ", bot " + (hipBot = gp.hipBot) + "  (" + gp.upHipPlayer.GetComponent<Text> ().text + " / " + gp.upHipBot.GetComponent<Text> ().text + ")");
		// Joins the names of the tier hint objects that are active now, in bronze, silver, gold
		// order.
		string hints = string.Join (", ", new [] { gp.BronzeCardTutor, gp.SilverCardTutor, gp.GoldCardTutor }.Where (h => h.activeSelf).Select (h => h.name));
		// The hint field is updated inside the condition, so a return to no hints is remembered
		// without printing an empty line.
		if (hints != hint && (hint = hints) != "") Say ("  tier hint shown: " + hints + ", time scale " + Time.timeScale);
		// A card counts as in play only while LinePoint is active. Otherwise this is null and the
		// previous card text is kept, so the same card is not printed again.
		string now = !gp.LinePoint.gameObject.activeSelf ? null : gp.CardSave.Name + " (" + gp.CardSave.Mast + ") for " + (gp.isPlayerRound ? "player" : "bot");
		if (now != null && now != card) Say ("  card: " + (card = now));
		string r = gp.RoundText.GetComponent<Text> ().text;
		// A line break in the round text prints as ": ", so a two-line round label fits on one
		// output line.
		if (r != round && r != "") Say ("  " + (round = r).Replace ("\n", ": "));
		// The flag is assigned inside the condition, so the end line prints once per battle. When
		// the next battle starts, the flag drops back to false without printing.
		if (gp.isEndGame != ended && (ended = gp.isEndGame))
			Say ("  battle over: " + (gp.Win.activeSelf ? "WIN" : "FAIL") + ", money " + gp.TextMony.text + ", hype " + gp.hipPlayer + " / " + gp.hipBot);
	}

	static void PlayToEnd ()
	{
		scrGamePlay gp = Scene.Battle;
		// Capped at 400 steps so a battle that never ends cannot stall the run. On the player's
		// turn with time unfrozen it traces a card; otherwise it advances 0.5 s, which is ten 0.05
		// s frames.
		for (int i = 0; i < 400 && !gp.isEndGame; i++) {
			if (gp.isPlayerRound && Time.timeScale == 1) scene.Trace ();
			else scene.Run (0.5f);
		}
	}

	static void OpenBoxes ()
	{
		scrGamePlay gp = Scene.Battle;
		for (int i = 1; i <= 3; i++) {
			// Taps the three loot boxes, which BuildGamePanel centres at x = 250, 500 and 750, y =
			// 500.
			scene.Click (250 * i, 500);
			Say ("  loot box " + i + ": " + (gp.Prize.activeSelf ? gp.textPrize.text : "nothing shown") + "  (money " + scene.Manager.dbGame.money + ", tickets " + scene.Manager.dbGame.tiket + ", cards won " + scene.Manager.dbGame.DeckCards.Count + ")");
			// The shown Prize image spans 1000 by 1000 around (500, 500), so the tap at (500, 900)
			// lands on it before the next box is tapped.
			if (gp.Prize.activeSelf) scene.Click (500, 900);
		}
		Say ("  \"Great\" shown: " + gp.buttonGreat.activeSelf);
	}

	static void Main ()
	{
		// A fixed seed makes Shuffle and the other engine-random choices repeat from run to run.
		UnityEngine.Random.InitState (7);
		scene = Scene.Build ("Rus");
		// Hooked before the first frame so that Watch sees every change from the start.
		scene.AfterFrame = Watch;
		scene.Frame ();
		managerGame m = scene.Manager;
		Say ("== Labels (Russian)");
		foreach (MonoBehaviour panel in scene.Labelled) {
			// Scene.Texts walks the panel's children depth first, so this is the first non-empty
			// label in that order.
			Text label = Scene.Texts (panel).FirstOrDefault (t => t.text != "");
			if (label != null) Say ("  " + panel.GetType ().Name + ": " + label.name + " = " + label.text);
		}

		Say ("== Bar and wall");
		scene.BotSay.GuardS ();
		// Reads the text that sits at the same index as the guard line GuardS left active.
		Say ("  guard says: " + scene.BotSay.Guard_say_t [Array.FindIndex (scene.BotSay.Guard_say, g => g.activeSelf)].text);
		// Build sets Tutorial_3 to true, and managerGame.Update passes it to the bar every frame.
		Say ("  bar in lesson mode (Tutorial_3 " + m.Tutorial_3 + "): Amely shown " + scene.Bar.CharAmely.activeSelf + ", slot machine shown " + scene.Bar.Slothmachine.activeSelf);
		Say ("  wall: " + scene.Wall.Corey.name + " in colour " + (scene.Wall.Corey.GetComponent<SpriteRenderer> ().sprite == scene.Wall.Corey_col) + ", to-menu button " + scene.WallInterface.btToMenu.activeSelf);

		Say ("== Options");
		scene.Options.gameObject.SetActive (true);
		// One frame after showing the panel, so its per-frame code has run before time scale is
		// read.
		scene.Frame ();
		Say ("  open: time scale " + Time.timeScale + ", " + scene.Options.textMusic.text + " / " + scene.Options.textSound.text);
		scene.Options.setMusic ();
		// Reads the mixer's "Music" parameter, in decibels.
		scene.Options.auMix.GetFloat ("Music", out float db);
		Say ("  music muted: " + scene.Options.textMusic.text + ", mixer " + db + " dB, saved " + PlayerPrefs.GetInt ("MusicMute"));
		scene.Options.setMusic ();
		scene.Options.Link_FB ();
		scene.Options.CloseOptions ();
		scene.Frame ();
		Say ("  closed: time scale " + Time.timeScale);

		Say ("== Ads and purchases");
		Reklama.DonatReklam ();
		// canShow is true only when every bit of the mask was passed to Appodeal.initialize.
		// REWARDED_VIDEO is the single bit 128.
		Say ("  rewarded video ready: " + Appodeal.canShow (Appodeal.REWARDED_VIDEO));
		Say ("  price read: Golden_Knuckle " + scene.Shop.pGoldenKnuckleCoin);
		// The store answers every purchase with PaymentDeclined unless UnityPurchasing.testPaying
		// is set, and nothing here sets it.
		scene.Shop.BuyProductID ("Axe");
		Say ("  buying Axe: items " + m.dbGame.Items.Count + ", thank-you window " + scene.Shop.buyFinalWindow.activeSelf);
		scene.Shop.RestorePurchases ();

		Say ("== Tutorial");
		scene.DarkFon.OpenDF ();
		scene.TutorText._addText_1 ();
		scene.TutorText._addText_2 ();
		Say ("  dark overlay " + scene.DarkFon.darckFon.activeSelf + ", tutor text: " + scene.TutorText.textTutorA4.text.Replace ("\n", " |"));
		scene.Tutorial.StartTutorial_2 ();
		// Scene.Battle finds the new panel by its clone name, so it is read after StartTutorial_2
		// rather than before.
		scrGamePlay gp = Scene.Battle;
		Say ("  battle opened: quest " + gp.NumQuest + ", " + gp.PlayerChar.Name + " vs " + gp.EnemyChar.Name + ", hand " + gp.GameCards.Count + ", enemy hand " + gp.GameCardsEnemy.Count);
		// Runs at most 3 s of frames and stops at the first frame that shows the lesson popup.
		scene.Run (3, () => gp.goTutor.activeSelf);
		Say ("  lesson popup " + gp.goTutor.activeSelf + ", time scale " + Time.timeScale + ": " + gp.Text_1_lesson.text);
		gp.LessonDown ();
		for (int i = 0; i < 3; i++) scene.Trace ();
		Say ("  the player touches the frame:");
		// Waits for play to unfreeze and the trace marker to show. It then holds the pointer at
		// (500, 500) for two frames and releases it.
		scene.Run (10, () => Time.timeScale == 1 && gp.PointDraw.activeSelf);
		Input.mousePosition = new Vector3 (500, 500, 0);
		Input.mouseHeld = true;
		scene.Frame ();
		scene.Frame ();
		Input.mouseHeld = false;
		Say ("  letting the turn pass");
		// Waits up to 60 s for the bot's turn, then up to 60 s more for the player's turn to
		// return.
		scene.Run (60, () => !gp.isPlayerRound);
		scene.Run (60, () => gp.isPlayerRound);
		PlayToEnd ();
		OpenBoxes ();
		Say ("  first item: " + m.dbGame.Items.FirstOrDefault ()?.Name + ", leaderboard " + m.UserName + " = " + m.DrLB.Scores [m.UserName]);
		// (500, 100) is the Great button in the end window.
		scene.Click (500, 100);
		scene.Frame ();
		Say ("  after Great: battle open " + (Scene.Battle != null) + ", Tutorial_3 " + m.Tutorial_3 + ", bar in lesson mode " + scene.Bar.CharAmely.activeSelf);

		Say ("== Quest list");
		scene.Quests.gameObject.SetActive (true);
		scene.Frame ();
		foreach (GameObject card in scene.Quests.Missions) {
			scrQuestPlashka p = card.GetComponent<scrQuestPlashka> ();
			Say ("  " + p.nameMission.text + " vs " + p.enemyNameTxt.text + ": " + p.textBtPlay.text + " (" + p.objBtPlay.name + ")");
		}
		Say ("  " + scene.Quests.NastavnikSey_1.text);
		// Mission buttons sit at x = 200 + 200 × i, so x = 600 is Mission_2. managerGame opens a
		// battle only from a button named "Game", and Mission_2 stays Close until MissionClose_1
		// is set.
		scene.Click (600, 950);
		Say ("  clicked the locked card: battle open " + (Scene.Battle != null));
		// x = 400 is Mission_1. It counts as Open because it follows quest 0, which the tutorial
		// battle marks with MissionClose_0.
		scene.Click (400, 950);
		// openGame destroys the old clone and makes a new one, so the battle reference is fetched
		// again.
		gp = Scene.Battle;
		scene.Frame ();
		Say ("  clicked " + m.Quests [gp.NumQuest].Name + ": turn timer " + gp.textTimerRound.text + ", " + gp.namePlayer.text + " vs " + gp.nameBot.text);
		PlayToEnd ();
		OpenBoxes ();
		scene.Click (500, 100);
		scene.Frame ();
		Say ("  next card: " + scene.Quests.Missions [2].GetComponent<scrQuestPlashka> ().objBtPlay.name + ", bar in lesson mode " + scene.Bar.CharAmely.activeSelf);
		// The same tap as the earlier locked one. It finds a battle only if the win against
		// BarFight wrote MissionClose_1.
		scene.Click (600, 950);
		gp = Scene.Battle;
		scene.Run (5, () => gp.PointDraw.activeSelf);
		gp.FleeGame ();
		Say ("  flee from " + m.Quests [gp.NumQuest].Name);
		// At most 20 traces, stopping early once the flee has ended the battle.
		for (int i = 0; i < 20 && !gp.isEndGame; i++) scene.Trace ();
		// (750, 100) is the Replay button.
		scene.Click (750, 100);
		Say ("  replay: battle open " + (Scene.Battle != null) + ", ended " + gp.isEndGame);
		PlayToEnd ();
		OpenBoxes ();
		scene.Click (500, 100);
		Say ("  after Great: battle open " + (Scene.Battle != null));

		Say ("== Progress");
		// Index 0 is Corey Sailor, the character named by ChangeName and so the one that addExp
		// levels.
		managerGame.dataChars me = m.dbGame.charInGame [0];
		Say ("  " + me.Name + ": level " + me.level + ", exp " + me.exp + ", money " + m.dbGame.money + ", tickets " + m.dbGame.tiket + ", AllPoints " + PlayerPrefs.GetInt ("AllPoints"));

		Say ("== Time control, slot reel, VR cursor");
		scene.TimeControl.gameObject.SetActive (true);
		scene.TimeControl.StopTime ();
		scene.Frame ();
		Say ("  StopTime: time scale " + Time.timeScale);
		scene.TimeControl.PlayTime ();
		scene.TimeControl.OnDis ();
		Say ("  PlayTime: time scale " + Time.timeScale + ", then hidden " + !scene.TimeControl.gameObject.activeSelf);
		scene.SlotReel.DisableAnim ();
		Say ("  reel stopped: animator enabled " + scene.SlotReel.GetComponent<Animator> ().enabled + ", played " + scene.SlotReel.auSr.lastOneShot.name);
		scene.VRTarget.onClick.AddListener (() => Say ("  VR button clicked"));
		// SendMessage calls the cursor's OnTriggerEnter by name, passing the button's collider.
		scene.Cursor.gameObject.SendMessage ("OnTriggerEnter", scene.VRTarget.GetComponent<Collider> ());
		scene.Click (200, 300);
		Say ("  cursor at " + scene.Cursor.transform.position + ", button under the cursor " + scene.VRTarget.isPointerInside);
		scene.Cursor.gameObject.SendMessage ("OnTriggerExit", scene.VRTarget.GetComponent<Collider> ());

		Say ("== Labels (English)");
		// A fresh build with LangManager.changeLang set to "Eng" before any component is added.
		scene = Scene.Build ("Eng");
		scene.Frame ();
		foreach (MonoBehaviour panel in scene.Labelled.Take (4))
			Say ("  " + panel.GetType ().Name + ": " + string.Join (", ", Scene.Texts (panel).Select (t => t.text).Where (t => t != "").Take (3)));
		Say ("engine errors: " + Host.Errors);
	}
}
