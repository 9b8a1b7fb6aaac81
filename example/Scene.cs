// The host's part: builds the stand-in scene that Unity would load, with the game's content as
// inspector values and blank art, and runs the frame loop with the scene's animation events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IAP;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using static managerGame;

/// <summary>
/// Creates the whole object tree in code, then drives frames, taps and traces on it. Program keeps
/// one instance at a time.
/// </summary>
public class Scene
{
	public const string Player = "Corey Sailor";
	/// <summary>
	/// 15 names in tier order: indices 0 to 4 are BronzeSym_1 to BronzeSym_5, 5 to 9 are Silver,
	/// and 10 to 14 are Gold.
	/// </summary>
	public static readonly string[] Figures = new [] { "Bronze", "Silver", "Gold" }.SelectMany (t => Enumerable.Range (1, 5).Select (i => t + "Sym_" + i)).ToArray ();

	public GameObject Canvas;
	public managerGame Manager;
	public InAppManager Shop;
	public MusicBase Music;
	public scrOptions Options;
	public scrQuestPanel Quests;
	public scrBarItems Bar;
	public scrBotSay BotSay;
	public mmgWall Wall;
	public mngWallInterface WallInterface;
	public ScrTime TimeControl;
	public scrToTutorial_2 Tutorial;
	public scrTutor2OpenDarkFon DarkFon;
	public scrTextTutor_a4 TutorText;
	public scrDisableAnimatorSlotMashine SlotReel;
	public VRCursor Cursor;
	public Button VRTarget;
	public readonly List<MonoBehaviour> Labelled = new List<MonoBehaviour> ();
	/// <summary>Called after each frame, for a reporter.</summary>
	public Action AfterFrame;
	/// <summary>
	/// The real time at which the intro deals the first card, or -1 when no deal is pending.
	/// </summary>
	double introAt = -1;

	/// <summary>The open battle, as scrDisableAnimatorSlotMashine finds it.</summary>
	public static scrGamePlay Battle {
		// Looked up by name on each read, so it follows whichever clone openGame made last and
		// returns null when none is found.
		get { GameObject go = GameObject.Find ("GamePanel(Clone)"); return go ? go.GetComponent<scrGamePlay> () : null; }
	}

	public static Scene Build (string lang = "Rus")
	{
		Host.Reset ();
		LangManager.changeLang = lang;
		var s = new Scene ();
		GameObject canvas = s.Canvas = new GameObject ("Canvas");
		// The canvas stays inactive while components are added and filled. It is activated at the
		// end, once references such as DrLB and GraphicRaycaster are in place.
		canvas.SetActive (false);
		// managerGame.Awake takes this raycaster and uses it to hit-test taps on mission buttons.
		canvas.AddComponent<GraphicRaycaster> ();
		LangManager lm = canvas.AddComponent<LangManager> ();
		lm.RUS_Lang = new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", "RUS_Lang.xml")));
		lm.Eng_Lang = new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", "Eng_Lang.xml")));
		managerGame m = s.Manager = canvas.AddComponent<managerGame> ();
		s.Shop = canvas.AddComponent<InAppManager> ();
		Fill (s.Shop);
		// Fill creates the window as an active child, so it is hidden here until a purchase
		// completes.
		s.Shop.buyFinalWindow.SetActive (false);
		m.DrLB = canvas.AddComponent<dreamloLeaderBoard> ();
		new GameObject ("Reklama").AddComponent<Reklama> ();

		GameObject music = new GameObject ("MusicBase");
		s.Music = m.musBas = music.AddComponent<MusicBase> ();
		s.Music.auSorce = music.AddComponent<AudioSource> ();
		// Each clip is set through the MusicBase field of the same name, at length 60.
		foreach (string clip in new [] { "Battle_1", "Battle_2", "Bar_1", "Bar_2", "Lesson" })
			typeof (MusicBase).GetField (clip).SetValue (s.Music, new AudioClip (clip, 60));

		// Content, as the inspector holds it.
		foreach (string f in Figures)
			m.BaseCard.Add (new dataCard { Name = f, Figura = new Sprite { name = f }, Mast = (CardMast)Array.IndexOf (new [] { "B", "S", "G" }, f.Substring (0, 1)) });
		// Each card's Mast comes from the first letter of its name: SilverSym_2 gives "S", index
		// 1, which is Silver. The player's stack is Bronze 1–5, Silver 1–2 and Gold 1–3, ten cards
		// in all.
		m.dbGame.charInGame.Add (new dataChars { Name = Player, Authority = 3, Impudence = 4, StackCards = Figures.Take (7).Concat (Figures.Skip (10).Take (3)).ToList () });
		// Dexter's stack is the first ten figures: all the bronze and silver cards and no gold.
		m.dbGame.charInGame.Add (new dataChars { Name = "Dexter Young", Authority = 2, Impudence = 6, StackCards = Figures.Take (10).ToList () });
		// openGame and addExp both choose the character whose Name equals this.
		m.dbGame.ChangeName = Player;
		m.BaseEnemyChars.Add (new dataChars { Name = "Test Dummy", Authority = 1 });
		m.BaseEnemyChars.Add (new dataChars { Name = "Garry Buffalo", Authority = 2, Impudence = 2 });
		m.BaseEnemyChars.Add (new dataChars { Name = "Terry Buffalo", Authority = 3, Impudence = 4 });
		m.BaseEnemyChars.Add (new dataChars { Name = "Unt Misha", Authority = 4, Impudence = 6 });
		// A quest's list index is also its mission card index and the N in MissionClose_N.
		m.Quests.Add (new dataQuest { Name = "FirstLesson", level = 1, nameLocation = "Gym", nameEnemy = "Test Dummy", money = 500, exp = 100 });
		m.Quests.Add (new dataQuest { Name = "BarFight", level = 1, nameLocation = "Bar", nameEnemy = "Garry Buffalo", money = 200, exp = 25 });
		m.Quests.Add (new dataQuest { Name = "StreetBattle", level = 2, nameLocation = "Street", nameEnemy = "Terry Buffalo", money = 300, exp = 50 });
		m.Quests.Add (new dataQuest { Name = "RoofParty", level = 3, nameLocation = "Roof", nameEnemy = "Unt Misha", money = 400, exp = 75 });
		foreach (string item in new [] { "Trinket", "Golden_Knuckle", "Axe", "Vape" })
			m.BaseItems.Add (new dataItem { Name = item });
		// addExp reads entry level − 1. For example, 500 exp at level 1 spends 100 to reach level
		// 2 with 400 left, then 200 to reach level 3 with 200 left, and stops there because level
		// 3 needs 400. It never levels past 6.
		m.tableExpforLevel = new [] { 100, 200, 400, 800, 1600 };
		m.UserName = "Player";
		m.Tutorial_3 = true;

		// Screens whose scripts fill labels.
		foreach (Type t in new [] { typeof (scrPanelStats), typeof (scrPanelStack), typeof (scrPanelShop), typeof (scrPanelLibrary), typeof (scrPanelChars), typeof (scrRatePanel), typeof (scrSlotMashinePanel), typeof (scrItemInShop), typeof (scrItemObject), typeof (scrCharsInShop), typeof (LangvigeAmelySay) }) {
			// Each screen gets its own child named after its type, then its empty references are
			// filled.
			var c = (MonoBehaviour)Child (canvas, t.Name).AddComponent (t);
			Fill (c);
			s.Labelled.Add (c);
		}
		s.Tutorial = Child (canvas, "ToTutorial").AddComponent<scrToTutorial_2> ();
		s.DarkFon = Child (canvas, "Tutor2").AddComponent<scrTutor2OpenDarkFon> ();
		Fill (s.DarkFon);
		// Fill creates the overlay as an active child, so it is hidden here and OpenDF's effect
		// can be seen.
		s.DarkFon.darckFon.SetActive (false);
		foreach (Type t in new [] { typeof (scrPanelPlayerInfo), typeof (scrPanelResurs) })
			Fill (Child (canvas, t.Name).AddComponent (t));
		s.TutorText = Child (canvas, "TutorA4").AddComponent<scrTextTutor_a4> ();
		Fill (s.TutorText);
		GameObject pause = Child (canvas, "PanelPause");
		s.TimeControl = pause.AddComponent<ScrTime> ();
		pause.SetActive (false);

		// The quest list: one mission card a quest, its Play button a raycast target.
		GameObject quests = Child (canvas, "QuestPanel");
		s.Quests = quests.AddComponent<scrQuestPanel> ();
		s.Quests.Missions = m.Quests.Select ((q, i) => {
			GameObject card = Child (quests, "Mission_" + i);
			scrQuestPlashka p = card.AddComponent<scrQuestPlashka> ();
			p.lm = lm;
			p.colOpen = Color.white;
			p.colBlock = Color.grey;
			// Play button at x = 200 + 200 × i, y = 950, sized 150 by 80. For example, i = 2 gives
			// x = 600.
			p.icoBtPlay = Img (card, "Game", 200 + 200 * i, 950, 150, 80);
			p.objBtPlay = p.icoBtPlay.gameObject;
			// managerGame.Update reads numQuest from this component when the button is tapped.
			p.objBtPlay.AddComponent<scrQuestButton> ();
			// Fill runs after icoBtPlay and objBtPlay are set, because it only fills fields that
			// are still null.
			Fill (p);
			return card;
		}).ToArray ();
		Fill (s.Quests);
		s.Labelled.Add (s.Quests);
		// Hidden at the start; UpdQuests refreshes the cards only while this panel is active.
		quests.SetActive (false);

		GameObject options = Child (canvas, "PanelOPtions");
		s.Options = options.AddComponent<scrOptions> ();
		Fill (s.Options);
		options.SetActive (false);

		// This panel stays inactive as a template, and openGame clones it for each battle.
		m.GamePanel = BuildGamePanel (canvas);
		m.QuestPanel = s.Quests;
		m.sprIcoCharBIG = Sprites ("IcoChar", 6);

		// The bar and the wall stand outside the canvas.
		GameObject bar = new GameObject ("Bar");
		s.Bar = m.BarItems = bar.AddComponent<scrBarItems> ();
		Fill (s.Bar);
		s.BotSay = bar.AddComponent<scrBotSay> ();
		Fill (s.BotSay);
		GameObject wall = new GameObject ("Wall");
		s.Wall = m.Wall = wall.AddComponent<mmgWall> ();
		// Each wall figure is a child named after its character.
		s.Wall.Corey = Child (wall, Player);
		s.Wall.Dexter = Child (wall, "Dexter Young");
		s.Wall.Michele = Child (wall, "Michele");
		s.Wall.Mia = Child (wall, "Mia Khali");
		foreach (GameObject who in new [] { s.Wall.Corey, s.Wall.Dexter, s.Wall.Michele, s.Wall.Mia })
			who.AddComponent<SpriteRenderer> ();
		Fill (s.Wall);
		s.WallInterface = Child (wall, "WallInterface").AddComponent<mngWallInterface> ();
		Fill (s.WallInterface);
		m.WallInterface = s.WallInterface.gameObject;
		s.Labelled.AddRange (new MonoBehaviour [] { s.BotSay, s.WallInterface });

		// The slot machine's reel and a VR cursor with a button to point at.
		GameObject reel = new GameObject ("SlotMashine_1_Animator");
		reel.AddComponent<Animator> ();
		s.SlotReel = reel.AddComponent<scrDisableAnimatorSlotMashine> ();
		Fill (s.SlotReel);
		s.Cursor = new GameObject ("VRCursor").AddComponent<VRCursor> ();
		s.Cursor.xSens = s.Cursor.ySens = 0.01f;
		s.VRTarget = new GameObject ("VRButton").AddComponent<Button> ();
		// A collider, so the button can be passed to the cursor's trigger handlers.
		s.VRTarget.gameObject.AddComponent<Collider> ();

		canvas.SetActive (true);
		return s;
	}

	/// <summary>
	/// The GamePanel prefab, kept inactive under the canvas. Each card figure holds the RoundBox
	/// and, above it, its 15 trace points on a circle; the end window lies on top of the rest.
	/// </summary>
	static GameObject BuildGamePanel (GameObject canvas)
	{
		GameObject panel = Child (canvas, "GamePanel");
		panel.SetActive (false);
		scrGamePlay gp = panel.AddComponent<scrGamePlay> ();
		gp.bgFon = Img (panel, "bgFon", 500, 500, 1000, 1000);
		gp.LastPoint = "Point_";
		gp.CardsFigure = Figures.Select (f => {
			Image fig = Img (panel, f, 500, 500, 0, 0);
			fig.sprite = new Sprite { name = f };
			Img (fig.gameObject, "RoundBox", 500, 500, 800, 800);
			for (int i = 0; i < 15; i++) {
				// Point i lies at 90 − 24·i degrees on a circle of radius 300 about (500, 500).
				// Point 0 is the top, at (500, 800), and the 15 steps of 24° go once round
				// clockwise.
				double a = (90 - 24 * i) * Math.PI / 180;
				Img (fig.gameObject, "Point_" + i, 500 + 300 * (float)Math.Cos (a), 500 + 300 * (float)Math.Sin (a), 40, 40);
			}
			fig.gameObject.SetActive (false);
			return fig.gameObject;
		}).ToArray ();
		gp.PointDraw = Img (panel, "PointDraw", 0, 0, 0, 0).gameObject;
		// The trace marker does not catch raycasts, so taps reach whatever lies under it.
		gp.PointDraw.GetComponent<Image> ().raycastTarget = false;
		gp.BixCard = Child (panel, "BixCard").transform;
		gp.BixCard.gameObject.AddComponent<HorizontalLayoutGroup> ();
		foreach (string label in new [] { "upHipPlayer", "upHipBot", "RoundText" })
			typeof (scrGamePlay).GetField (label).SetValue (gp, Child (panel, label).AddComponent<Text> ().gameObject);
		gp.fleegames = Child (panel, "Flee").AddComponent<Button> ().gameObject;
		// One opening animation per tier, taken from the names ending in "_1", in bronze, silver,
		// gold order.
		gp.openAnimCards = Figures.Where (f => f.EndsWith ("_1")).Select (f => {
			GameObject anim = Child (panel, "Open" + f);
			anim.AddComponent<Animator> ();
			Fill (anim.AddComponent<scrDisableAnimatorSlotMashine> ());
			anim.SetActive (false);
			return anim;
		}).ToArray ();
		foreach (string hint in new [] { "BronzeCardTutor", "SilverCardTutor", "GoldCardTutor" }) {
			GameObject h = Img (panel, hint, 500, 900, 300, 100).gameObject;
			h.SetActive (false);
			typeof (scrGamePlay).GetField (hint).SetValue (gp, h);
		}
		gp.isLeson = gp.LessonBronzeCardTutor = gp.LessonSilverCardTutor = gp.LessonGoldCardTutor = true;
		gp.colorPlayer = Color.green;
		gp.colorEnemy = Color.red;
		// Background names match the quests' nameLocation values.
		gp.sprFons = new [] { "Gym", "Bar", "Street", "Roof" }.Select (n => new Sprite { name = n }).ToArray ();

		GameObject end = gp.endGameWindow = Child (panel, "EndGameWindow");
		for (int i = 1; i <= 3; i++) {
			// Each box is stored both as lootBox_N and as imgLootBox_N.
			Image box = Img (end, "SlotBonusGame_" + i, 250 * i, 500, 150, 150);
			typeof (scrGamePlay).GetField ("lootBox_" + i).SetValue (gp, box.gameObject);
			typeof (scrGamePlay).GetField ("imgLootBox_" + i).SetValue (gp, box);
		}
		gp.buttonGreat = Img (end, "Great", 500, 100, 200, 80).gameObject;
		gp.buttonExit = Img (end, "ExitGamePlay", 250, 100, 200, 80).gameObject;
		// The end buttons sit at y = 100: Exit at x = 250, Great at 500, Replay at 750.
		gp.buttonPlay = Img (end, "Replay", 750, 100, 200, 80).gameObject;
		gp.Prize = Img (end, "Prize", 500, 500, 1000, 1000).gameObject;
		gp.Prize.SetActive (false);
		// Filled last, so that none of the fields set above is replaced.
		Fill (gp);
		// Fill creates goTutor as an active child, so it is hidden until a lesson shows it.
		gp.goTutor.SetActive (false);
		return panel;
	}

	public static GameObject Child (GameObject parent, string name)
	{
		var go = new GameObject (name);
		// With worldPositionStays false, the child takes its local values as set instead of
		// keeping its world ones.
		go.transform.SetParent (parent.transform, false);
		return go;
	}

	/// <summary>A raycast-target image centred on (x, y).</summary>
	public static Image Img (GameObject parent, string name, float x, float y, float w, float h)
	{
		Image img = Child (parent, name).AddComponent<Image> ();
		img.transform.position = new Vector3 (x, y, 0);
		((RectTransform)img.transform).sizeDelta = new Vector2 (w, h);
		return img;
	}

	static Sprite[] Sprites (string name, int n)
	{
		return Enumerable.Range (0, n).Select (i => new Sprite { name = name + "_" + i }).ToArray ();
	}

	/// <summary>
	/// Fills the references that nothing else sets, as blank objects beneath the component:
	/// labels and images (not raycast targets), objects, sprites, clips and the mixer; an empty
	/// array gets three (ten sprites).
	/// </summary>
	static void Fill (object target, GameObject owner = null)
	{
		// Components fill under their own object. Plain data objects have no object, so FillData
		// passes the owner in.
		owner = owner ?? ((Component)target).gameObject;
		// Only public instance fields that are not readonly are filled.
		foreach (FieldInfo f in target.GetType ().GetFields ().Where (f => !f.IsStatic && !f.IsInitOnly)) {
			Type t = f.FieldType;
			if (t.IsArray && ((Array)f.GetValue (target)).Length == 0) {
				Type e = t.GetElementType ();
				// An empty array is replaced with 10 blanks for Sprite elements, or 3 for any
				// other type.
				Array a = Array.CreateInstance (e, e == typeof (Sprite) ? 10 : 3);
				for (int i = 0; i < a.Length; i++)
					a.SetValue (e.IsClass && e.IsDefined (typeof (SerializableAttribute), false) && !typeof (UnityEngine.Object).IsAssignableFrom (e) ? FillData (e, owner) : Blank (e, f.Name + "_" + (i + 1), owner), i);
				// The new array is stored only when its first element came out non-null; otherwise
				// the empty array is left as it was.
				if (a.GetValue (0) != null) f.SetValue (target, a);
			} else if (f.GetValue (target) == null && Blank (t, f.Name, owner) is object v) f.SetValue (target, v);
		}
	}

	static object FillData (Type t, GameObject owner)
	{
		object d = Activator.CreateInstance (t);
		Fill (d, owner);
		return d;
	}

	static object Blank (Type t, string name, GameObject owner)
	{
		if (t == typeof (GameObject)) return Child (owner, name);
		if (t == typeof (Transform)) return Child (owner, name).transform;
		if (t == typeof (Sprite)) return new Sprite { name = name };
		if (t == typeof (AudioClip)) return new AudioClip (name, 1);
		if (t == typeof (AudioMixer)) return new AudioMixer ();
		// Any other component type gets a new child carrying that component.
		if (!typeof (Component).IsAssignableFrom (t)) return null;
		Component c = Child (owner, name).AddComponent (t);
		// Filled graphics do not catch raycasts, so only images made by Img take taps.
		if (c is Graphic g) g.raycastTarget = false;
		return c;
	}

	/// <summary>
	/// One frame, then the scene's animation events: a battle panel that shows (new or rebuilt)
	/// plays its intro, dealing the face-down row and then the first card; a card-opening
	/// animation ends with DisableGo.
	/// </summary>
	public void Frame (float seconds = 0.05f)
	{
		Host.Frame (seconds);
		// The battle is looked up before the reporter runs, then checked for animation events.
		scrGamePlay gp = Battle;
		AfterFrame?.Invoke ();
		if (gp == null) return;
		// The intro starts when the card line is hidden and no deal is pending.
		if (!gp.LinePoint.gameObject.activeSelf && introAt < 0) {
			gp.gameObject.SendMessage ("_AddCardToBox");
			// The first card is due 0.05 s per card in hand, plus 0.05 s. For example, 5 cards
			// give 0.3 s.
			introAt = Time.realtimeSinceStartup + 0.05 * (gp.GameCards.Count + 1);
		} else if (introAt >= 0 && Time.realtimeSinceStartup >= introAt) {
			// Cleared before sending, so the next hidden card line starts a new intro.
			introAt = -1;
			gp.gameObject.SendMessage ("newCard");
		}
		// Each active opening animation is ended in the same frame it is found.
		foreach (GameObject anim in gp.openAnimCards)
			if (anim.activeSelf) anim.SendMessage ("DisableGo");
	}

	public void Run (float seconds, Func<bool> until = null)
	{
		// Steps of 0.05 s, so Run(3) is at most 60 frames. The condition is checked before each
		// frame, so a condition that is already true runs no frames at all.
		for (float t = 0; t < seconds && (until == null || !until ()); t += 0.05f) Frame ();
	}

	/// <summary>A tap: the pointer goes down at (x, y) for one frame, then up.</summary>
	public void Click (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.mouseHeld = true;
		Frame ();
		Input.mouseHeld = false;
		// The release frame lets code that waits for the button to go up see it.
		Frame ();
	}

	/// <summary>The labels beneath a component's object.</summary>
	public static List<Text> Texts (Component c)
	{
		var list = new List<Text> ();
		// Each child's own Text comes before the Texts of its descendants.
		foreach (Transform child in c.transform) {
			if (child.GetComponent<Text> () != null) list.Add (child.GetComponent<Text> ());
			list.AddRange (Texts (child));
		}
		return list;
	}

	public static Vector3 PointOf (GameObject figure, string name)
	{
		return figure.transform.Find (name).position;
	}

	/// <summary>
	/// The player traces the shown card: presses on point 0 and drags over the points in turn,
	/// one a frame, waiting while play is frozen; then lets go.
	/// </summary>
	public void Trace (int upTo = 14)
	{
		scrGamePlay gp = Battle;
		// Waits up to 10 s for play to be unfrozen and the trace marker to show.
		Run (10, () => Time.timeScale == 1 && gp.PointDraw.activeSelf);
		// The figure being traced is the first active one in the CardsFigure array.
		GameObject fig = gp.CardsFigure.First (f => f.activeSelf);
		for (int i = 0; i <= upTo; i++) {
			Input.mousePosition = PointOf (fig, "Point_" + i);
			Input.mouseHeld = true;
			// Each point waits up to 10 s for time to unfreeze, then gets one frame.
			Run (10, () => Time.timeScale == 1);
			Frame ();
		}
		// Releasing after the last point, 14 by default, gives 15 points in all.
		Input.mouseHeld = false;
		Frame ();
	}
}
