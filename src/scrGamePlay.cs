/*
 * Runs one card-tracing match between the player and a bot. Awake deals both ten-card hands from
 * their decks, the turn timer in Update swaps sides, and on each turn newCard shows the next
 * card's figure, whose numbered points must be traced. The player traces by holding the mouse over
 * the points in order, while Update moves the bot's dot toward the same points on its own. A
 * finished trace is scored into hipPlayer or hipBot by mast, repeat count and combo string, and
 * both sides share NexCard, CardSave, mstCrd, goCard, CardLine and sumCardYaboy. When either score
 * reaches 300 times PlayerChar.level, endGameWindowOpen pays rewards, and the three loot boxes are
 * then opened through the same raycast click handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.EventSystems;
using static managerGame;

public class scrGamePlay : MonoBehaviour
{
	/// <summary>
	/// Trail drawn through the points of the current trace; it restarts as two copies of the start
	/// point on each new card.
	/// </summary>
	public UILineRendererOld LinePoint = null;
	/// <summary>
	/// Parent of the face-down card objects in the box; Update shows its child count against the
	/// hand size.
	/// </summary>
	public Transform BixCard = null;
	public GameObject rubashkaCardBox = null;
	public bool isPlayerRound = true;
	public Color colorPlayer, colorEnemy;
	/// <summary>
	/// The turn timer stays frozen while this is true; only newCard clears it, and
	/// BuildSceneGameMission sets it back.
	/// </summary>
	private bool isBeforeFirstCard = true;
	/// <summary>
	/// Seconds left in the current turn. On the bot's turn it drains twice as fast, so a value of
	/// 40 lasts 20 seconds there.
	/// </summary>
	private float timerRound = 30;
	public dataChars PlayerChar = null;
	public dataChars EnemyChar = null;
	private GraphicRaycaster gr = null;
	private managerGame mGame;
	/// <summary>
	/// Face-down card objects inside BixCard. newCard destroys the first one for every card drawn,
	/// so the list must hold at least one entry whenever newCard runs.
	/// </summary>
	public List<GameObject> boxCards = new List<GameObject>();
	/// <summary>
	/// Card names that the player's hands are rebuilt from; gold cards that get played are removed
	/// from it. GameKolodaEnemy holds the same number of names, picked at random from BaseCard.
	/// </summary>
	public List<string> GameKoloda = new List<string>();
	public List<string> GameKolodaEnemy = new List<string>();
	/// <summary>
	/// Current hands of at most ten dataCard entries each, indexed by NexCard for whichever side is
	/// playing.
	/// </summary>
	public List<dataCard> GameCards = new List<dataCard>();
	public List<dataCard> GameCardsEnemy = new List<dataCard>();
	public GameObject[] CardsFigure = null;
	/// <summary>
	/// Name prefix of the trace points. A figure's points are children named LastPoint plus an
	/// index from 0 to 14.
	/// </summary>
	public string LastPoint;
	/// <summary>
	/// Index of the next point the player must touch; touching point 14 completes the card.
	/// </summary>
	public int numPoint = 0;
	/// <summary>
	/// isCardDone blocks tracing after a card finishes until newCard clears it. isReady requires a
	/// fresh mouse press on the current card before any point counts.
	/// </summary>
	private bool isCardDone = false, isReady = false;
	public GameObject PointDraw = null;
	public Text textTimerRound;
	public GameObject[] openAnimCards;
	public Image[] FigureAnimCards;
	public GameObject openCardGame;
	public Image MastImage;
	public Image figuraImage;
	public Sprite[] sprMast;
	/// <summary>
	/// Holds the letters B, S and G, one added per scored card. The combos BSBGB, GGSGG and BBBB
	/// are searched for in it. It is emptied on a combo, a repeated bronze card, a turn change, a
	/// missed trace, or after ten seconds with sumCardYaboy at 0.
	/// </summary>
	public string CardLine = "";
	/// <summary>
	/// Index into the playing side's hand of the card that newCard will show next.
	/// </summary>
	private int NexCard;
	private CardMast mstCrd;
	private GameObject goCard;
	/// <summary>
	/// How many times in a row the bronze card kept in YaboyCardSave has been scored; it becomes 1
	/// after a different bronze card.
	/// </summary>
	private int sumCardYaboy = 0;
	/// <summary>
	/// Multiplier on quest money. It is 1.15 after GoldSym_1, so 200 becomes 230.
	/// </summary>
	private float upMoneyGold = 1;
	public dataCard YaboyCardSave;
	public dataCard CardSave;
	/// <summary>
	/// Seconds accumulated while sumCardYaboy is 0; once it reaches 10, CardLine is emptied.
	/// </summary>
	private float timeYaboy;
	/// <summary>
	/// Scores of both sides. Update clamps them to the range 0 to 300 times PlayerChar.level, and
	/// reaching the top ends the match.
	/// </summary>
	public float hipPlayer = 0;
	public float hipBot = 0;
	public Image LineHipePlayer;
	public Image LineHipeBot;
	public GameObject upHipPlayer;
	public GameObject upHipBot;
	public GameObject Combo_goldenPunch;
	public GameObject Combo_SuperFlow;
	public GameObject Combo_yeahBoy;
	public Image bgFon;
	public int bgFonNum;
	public Sprite[] sprFons = null;
	public Image imgPlayer;
	public Image imgBot;
	public Text namePlayer;
	public Text nameBot;
	public string StrnamePlayer;
	public string StrnameBot;
	public Text textCardsInBlock;
	/// <summary>
	/// Index of the point the bot's dot is heading to; 15 marks the bot's trace as finished.
	/// NextPointBot is the matching target position.
	/// </summary>
	public int numNextPointBot = 0;
	public Vector3 NextPointBot;
	public GameObject RoundText;
	public int NumRound;
	public Sprite[] sprIcoEnemyBIG;
	public bool isEndGame;
	public GameObject endGameWindow;
	public GameObject Win;
	public GameObject Fail;
	public Image Border;
	public Sprite greenBorder;
	public Sprite redBorder;
	public GameObject lootBox_1;
	public GameObject lootBox_2;
	public GameObject lootBox_3;
	public Image imgLootBox_1;
	public Image imgLootBox_2;
	public Image imgLootBox_3;
	public Image imgCard_1;
	public Image imgCard_2;
	public Image imgCard_3;
	public Sprite OpenBook;
	public Sprite CloseBook;
	public GameObject TextFail;
	public Text TextMony;
	public Text Level;
	public Image LineExp;
	public Text Exp;
	public GameObject buttonGreat;
	public GameObject buttonExit;
	public GameObject buttonPlay;
	public GameObject Mission_1;
	public Image Mission_1_icoMissionLocation;
	public GameObject Mission_1_Clear;
	public GameObject Mission_1_Fail;
	public GameObject Mission_2;
	public Image Mission_2_icoMissionLocation;
	public GameObject Mission_2_Clear;
	public GameObject Mission_2_Fail;
	public GameObject Mission_3;
	public Image Mission_3_icoMissionLocation;
	public GameObject Mission_3_Clear;
	public GameObject Mission_3_Fail;
	public GameObject Prize;
	public Image icoPrize;
	public Image icoFiguraPrize;
	public Text textPrize;
	public int NumQuest;
	private int numQuestThisGame;
	public GameObject goTutor;
	/// <summary>
	/// Set by SilverSym_2. The next card, for player or bot, then completes as soon as its first
	/// point is reached.
	/// </summary>
	private bool nexCardFlesh;
	public bool isLeson;
	public GameObject BronzeCardTutor;
	public GameObject SilverCardTutor;
	public GameObject GoldCardTutor;
	public bool LessonBronzeCardTutor;
	public bool LessonSilverCardTutor;
	public bool LessonGoldCardTutor;
	/// <summary>
	/// While true, the repeat ladder is skipped and any repeat count pays like a first play. The
	/// player's flag is cleared at each turn change; the bot's flag is cleared only by
	/// BuildSceneGameMission.
	/// </summary>
	private bool noMinusDubl;
	private bool noMinusDublBot;
	public Sprite icoTiket;
	public Sprite icoReal;
	public Sprite icoMoney;
	public Sprite icoBronzeCard;
	public Sprite icoSilverCard;
	public Sprite icoGoldCard;
	/// <summary>
	/// Loot boxes opened so far in the end window; reaching 3 shows buttonGreat.
	/// </summary>
	public int sumPrize = 0;
	/// <summary>
	/// Loot odds switches, set by GoldSym_4 and GoldSym_5. Setting one clears the other.
	/// </summary>
	private bool TiketUpGold = false;
	private bool LigeGold;
	public Text CardsPlay;
	/// <summary>
	/// Multiplier on positive gains. It is 1.05 after GoldSym_3, so a gain of 20 becomes 21.
	/// </summary>
	private float UpHipeGold;
	private float UpHipeGoldBot;
	public GameObject OptionButton;
	public AudioSource auSr = null;
	public AudioClip CardsRoll;
	public AudioClip CardPut, CardVisible, CardBurn, DeckKnock;
	public GameObject bernGold;
	/// <summary>
	/// After FleeGame, the next player card sets hipBot to the maximum, which Update treats as a
	/// loss.
	/// </summary>
	private bool isFleeGame = false;
	public GameObject fleegames;
	public GameObject darckEnemyGo;
	/// <summary>
	/// Marks that the bot's current trace is heading off course; its next arrival ends the trace as
	/// a miss.
	/// </summary>
	private bool isFailBot;
	/// <summary>
	/// Set while the bot picks points, so the finishing branch runs once per trace.
	/// </summary>
	private bool isEndBotPlayCard;

	
	public Text[] Next;
	public Text Text_1_lesson,Text_2_lesson,Text_3_lesson,Text_4_lesson,Text_5_lesson,Text_6_lesson,goldCard_lesson,SilverCard_lesson,Bronze_lesson;
	public Text Flee,HYPEPROGRESS,HYPEPROGRESS2,BATTLE,enemymove,YOUGET,MISSIONOBJECTIVES,BONUSREVAD,WILLBEAVALIBLE,GREAT,RePlay,FAIL,CLEAR,EXIT;
	/// <summary>
	/// Runs after Awake and fills every label through langM.GetText. HYPEPROGRESS2 reuses the
	/// HYPEPROGRESS key, and every Next entry gets the same text.
	/// </summary>
	void Start () {
	for (int i = 0; i < Next.Length; i++) {
	Next[i].text = langM.GetText("Next");	
	}
	enemymove.text = langM.GetText("enemymove");
	Text_1_lesson.text = langM.GetText("Text_1_lesson");
	Text_2_lesson.text = langM.GetText("Text_2_lesson");
	Text_3_lesson.text = langM.GetText("Text_3_lesson");
	Text_4_lesson.text = langM.GetText("Text_4_lesson");
	Text_5_lesson.text = langM.GetText("Text_5_lesson");
	Text_6_lesson.text = langM.GetText("Text_6_lesson");
	goldCard_lesson.text = langM.GetText("goldCard_lesson");
	SilverCard_lesson.text = langM.GetText("SilverCard_lesson");
	Bronze_lesson.text = langM.GetText("Bronze_lesson");
	Flee.text = langM.GetText("Flee");
	HYPEPROGRESS.text = langM.GetText("HYPEPROGRESS");
	HYPEPROGRESS2.text = langM.GetText("HYPEPROGRESS");
	BATTLE.text = langM.GetText("BATTLE");
	YOUGET.text = langM.GetText("YOUGET");
	MISSIONOBJECTIVES.text = langM.GetText("MISSIONOBJECTIVES");
	BONUSREVAD.text = langM.GetText("BONUSREVAD");
	WILLBEAVALIBLE.text = langM.GetText("WILLBEAVALIBLE");
	GREAT.text = langM.GetText("GREAT");
	RePlay.text = langM.GetText("Replay");
	FAIL.text = langM.GetText("FAIL");
	CLEAR.text = langM.GetText("CLEAR");
	EXIT.text = langM.GetText("EXIT");
	}
	/// <summary>
	/// Finds the Canvas's raycaster and managerGame, then builds the match. PlayerChar and all
	/// inspector references must therefore be set before the object first wakes.
	/// </summary>
	void Awake () {
		gr = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
		mGame = GameObject.Find("Canvas").GetComponent<managerGame> ();
		BuildSceneGameMission ();
	}
	/// <summary>
	/// Resets every match field to its start value and copies the player's deck. It then creates a
	/// random enemy deck of equal length, deals both first hands, loads the quest's enemy and
	/// background, and sets the first turn time. Replay calls it again while the object is
	/// inactive.
	/// </summary>
	public void BuildSceneGameMission () {
	
	    buttonGreat.SetActive(false);
		mGame.musBas.MusonBattle ();
		textTimerRound.text = "--";
		fleegames.GetComponent<Button>().interactable = true;
		isFleeGame = false;
		LinePoint.gameObject.SetActive(false);
		PointDraw.SetActive(false);
		List<Vector2> points = new List<Vector2>();
		points.Add(Vector2.zero);
		points.Add(Vector2.zero);
		// Two identical points give the line a zero-length start before any card is drawn.
		LinePoint.Points = points.ToArray();
		noMinusDublBot = false;
		UpHipeGoldBot = 1;
		UpHipeGold = 1;
		LigeGold = false;
		TiketUpGold = false;
		noMinusDubl = false;
		upMoneyGold = 1;
		endGameWindow.SetActive (false);
		openCardGame.SetActive (false);
		isPlayerRound = true;
		NexCard = 0;
		hipPlayer = 0;
		hipBot = 0;
		isEndGame = false;
		isBeforeFirstCard = true;
		sumPrize = 0;
		sumCardYaboy = 0;
		// The deck comes from the charInGame entry whose Name equals ChangeName; with no match,
		// GameKoloda keeps its previous contents.
		foreach (dataChars cP in mGame.dbGame.charInGame) {
			if (mGame.dbGame.ChangeName == cP.Name) {
				GameKoloda = new List<string>(cP.StackCards);
			}
		}
		GameKolodaEnemy.Clear ();
		// Adds one random BaseCard name per player deck entry, so the enemy deck matches the
		// player's deck size and may repeat names.
		for (int i = 0; i < GameKoloda.Count; i++) {
			GameKolodaEnemy.Add (mGame.BaseCard [UnityEngine.Random.Range (0, mGame.BaseCard.Count)].Name);
		}

		// Face-down cards from an earlier match are destroyed before the new one starts.
		if (boxCards.Count > 0) {
			foreach (Transform goDlS in BixCard) {
				Destroy (goDlS.gameObject);
			}
			boxCards.Clear ();
		}
		// Quest 0 keeps the flee button hidden, while other quests reset the tutorial flags and
		// show it. Both branches deal the hand the same way.
		if (NumQuest == 0) {
			fleegames.SetActive(false);
			int numCards = 0;
			Shuffle.ShuffleList (GameKoloda);
			GameCards.Clear ();
			// Each deck name adds every BaseCard with that name until ten cards are taken. The
			// hand therefore follows the shuffled deck order and holds at most ten cards.
			foreach (string nameC in GameKoloda) {
				foreach (dataCard baseC in mGame.BaseCard) {
					if (baseC.Name == nameC && numCards<10) {
						GameCards.Add (baseC);
						numCards++;
					}
				}
			}
		}else{
			LessonBronzeCardTutor = false;
			LessonSilverCardTutor = false;
			LessonGoldCardTutor = false;
			isLeson = false;
			fleegames.SetActive(false);
			fleegames.SetActive(true);
			int numCards = 0;
			Shuffle.ShuffleList (GameKoloda);
			GameCards.Clear ();
			foreach (string nameC in GameKoloda) {
				foreach (dataCard baseC in mGame.BaseCard) {
					if (baseC.Name == nameC && numCards<10) {
						GameCards.Add (baseC);
						numCards++;
					}
				}
			}
		}
		NumRound = 1;
		int numCardsEnemy = 0;
		Shuffle.ShuffleList (GameKolodaEnemy);
		GameCardsEnemy.Clear ();
		foreach (string nameC in GameKolodaEnemy) {
			foreach (dataCard baseC in mGame.BaseCard) {
				if (baseC.Name == nameC && numCardsEnemy<10) {
					GameCardsEnemy.Add (baseC);
					numCardsEnemy++;
				}
			}
		}

		// Enemy and background are loaded only for a quest not yet cleared; replaying a cleared
		// quest keeps whatever EnemyChar and bgFon held before.
		if (mGame.Quests [NumQuest].isClear == false) {
			foreach (Sprite sprF in sprFons) {
				if (sprF.name == mGame.Quests [NumQuest].nameLocation) {
					bgFon.sprite = sprF;
				}
			}

			// If no enemy matches nameEnemy, EnemyChar stays as it was and only its Name is
			// overwritten.
			foreach (dataChars chs in mGame.BaseEnemyChars) {
				if (chs.Name == mGame.Quests [NumQuest].nameEnemy) {
					EnemyChar = chs;
				}
			}

			EnemyChar.Name = mGame.Quests [NumQuest].nameEnemy;
		}

		Shuffle.ShuffleList<dataCard> (GameCardsEnemy);
		Shuffle.ShuffleList<dataCard> (GameCards);
		LoadPlayerIco ();
		// Player turn time is 30 plus half of the boosted Impudence sum, scaled by the time-round
		// boost. With Impudence 10 and every boost and bonus at 0, that is 30 + 0.5 × 10 = 35
		// seconds. Quest 0 always uses 30.
		if (NumQuest > 0) {
			timerRound = 30 + 0.5f * (PlayerChar.Impudence * (mGame.XboostImpudence_Sum + 1) + mGame.upTime_SumUp + mGame.Impudence_SumUp) * (mGame.XboostTimeRound_Sum + 1);
		}
		if (NumQuest == 0) {
			timerRound = 30;
		}
		Debug.Log ("timerRound "+timerRound);
	}
	/// <summary>
	/// Picks the portraits by exact name match: seven player names map to sprites, and nine enemy
	/// names map to sprIcoEnemyBIG entries 1 to 9. An unmatched name leaves the previous sprite in
	/// place.
	/// </summary>
	private void LoadPlayerIco() {
		if (PlayerChar.Name == "Corey Sailor") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[0];
		}
		if (PlayerChar.Name == "Dexter Young") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[1];
		}
		if (PlayerChar.Name == "Michele") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[2];
		}
		if (PlayerChar.Name == "Mia Khali") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[3];
		}
		if (PlayerChar.Name == "mr. Genrih") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[4];
		}
		if (PlayerChar.Name == "Zoey Callus") {
			imgPlayer.sprite = mGame.sprIcoCharBIG[5];
		}if (PlayerChar.Name == "Amelie") {
			imgPlayer.sprite = sprIcoEnemyBIG[0];
		}
		if (EnemyChar.Name == "Garry Buffalo") {
			imgBot.sprite = sprIcoEnemyBIG[1];
		}
		if (EnemyChar.Name == "Terry Buffalo") {
			imgBot.sprite = sprIcoEnemyBIG[2];
		}
		if (EnemyChar.Name == "Unt Misha") {
			imgBot.sprite = sprIcoEnemyBIG[3];
		}
		if (EnemyChar.Name == "Zak") {
			imgBot.sprite = sprIcoEnemyBIG[4];
		}
		if (EnemyChar.Name == "Wild Boar") {
			imgBot.sprite = sprIcoEnemyBIG[5];
		}
		if (EnemyChar.Name == "Test Dummy") {
			imgBot.sprite = sprIcoEnemyBIG[6];
		}
		if (EnemyChar.Name == "Stefany Glam") {
			imgBot.sprite = sprIcoEnemyBIG[7];
		}
		if (EnemyChar.Name == "Jane Hooper") {
			imgBot.sprite = sprIcoEnemyBIG[8];
		}
		if (EnemyChar.Name == "Fire Lady") {
			imgBot.sprite = sprIcoEnemyBIG[9];
		}

	}

	/// <summary>
	/// Shows the next card of the side whose turn it is: activates the matching figure and mast
	/// animation, puts the dot on point 0, restarts the trail, advances NexCard and removes one
	/// face-down card. When the hand runs out, both hands are redealt and the box is refilled. It
	/// also resets the trace state for player and bot, and may show the one-time mast tutorial.
	/// </summary>
	void newCard () {
		LinePoint.gameObject.SetActive(true);
		foreach (GameObject goS in CardsFigure) {
			goS.SetActive (false);
		}
		// Falls back to the first figure when none is named like the card's Figura.
		goCard = CardsFigure[0];
		foreach (GameObject goS in CardsFigure) {
			if (goS.name == (isPlayerRound ? GameCards [NexCard].Figura.name : GameCardsEnemy [NexCard].Figura.name)) {
				goCard = goS;
			}
		}
		CardSave = isPlayerRound ? GameCards [NexCard] : GameCardsEnemy [NexCard];
		mstCrd = isPlayerRound ? GameCards [NexCard].Mast : GameCardsEnemy [NexCard].Mast;
		if (mstCrd == CardMast.Bronze) {
			openAnimCards [0].SetActive (true);
		}
		if (mstCrd == CardMast.Silver) {
			openAnimCards [1].SetActive (true);
		}
		if (mstCrd == CardMast.Gold) {
			openAnimCards [2].SetActive (true);
		}
		goCard.SetActive (true);
		foreach (Image imgS in FigureAnimCards) {
			imgS.sprite = goCard.GetComponent<Image> ().sprite;
		}
		// The dot starts on the active figure's child named LastPoint plus 0, so every figure must
		// have that child.
		foreach (GameObject goS in CardsFigure) {
			if (goS.activeSelf) {
				PointDraw.transform.position = goS.transform.Find (LastPoint + "0").transform.position;
			}
		}
		List<Vector2> points = new List<Vector2>();
		points.Add(PointDraw.transform.position);
		points.Add(PointDraw.transform.position);
		LinePoint.Points = points.ToArray();

		NexCard++;
		// Past the last card of the playing side's hand, both hands are redealt and NexCard
		// returns to 0. With a ten-card hand, the draw that moves NexCard from 9 to 10 triggers
		// this.
		if (NexCard > ((isPlayerRound) ? GameCards.Count : GameCardsEnemy.Count) - 1) {
			int numCards = 0;
			Shuffle.ShuffleList (GameKoloda);
			GameCards.Clear ();
			foreach (string nameC in GameKoloda) {
				foreach (dataCard baseC in mGame.BaseCard) {
					if (baseC.Name == nameC && numCards<10) {
						GameCards.Add (baseC);
						numCards++;
					}
				}
			}
			int numCardsEnemy = 0;
			Shuffle.ShuffleList (GameKolodaEnemy);
			GameCardsEnemy.Clear ();
			foreach (string nameC in GameKolodaEnemy) {
				foreach (dataCard baseC in mGame.BaseCard) {
					if (baseC.Name == nameC && numCardsEnemy<10) {
						GameCardsEnemy.Add (baseC);
						numCardsEnemy++;
					}
				}
			}
			_ClearCardToBox ();
			NexCard = 0;
		}
		// The card is destroyed at once even when _ClearCardToBox has just started, because that
		// coroutine waits a second before clearing.
		Destroy (boxCards [0]);
		boxCards.RemoveAt (0);
		SpasingUpdate ();
			numPoint = 0;
			isCardDone = false;
			isBeforeFirstCard = false;
			NextPointBot = PointDraw.transform.position;
			numNextPointBot = 0;
		// Fleeing takes effect here: on the player's next card the bot's score is set to the
		// maximum, and Update then ends the match.
		if (isPlayerRound) {
			if (isFleeGame) {
				hipBot = 300*PlayerChar.level;
			}
			PointDraw.GetComponent<Image> ().color = colorPlayer;
			LinePoint.color = colorPlayer;
		} else {
			
			PointDraw.GetComponent<Image> ().color = colorEnemy;
			LinePoint.color = colorEnemy;
		}
		// Each mast tutorial flag is used up the first time that mast appears outside lesson mode,
		// so each panel shows once per match.
		if (isLeson == false && isEndGame == false) {
		if (mstCrd == CardMast.Bronze) {
				if (LessonBronzeCardTutor == true) {
					LessonBronzeCardTutor = false;
					BronzeCardTutor.SetActive (true);
				StartCoroutine (StopTimaLesson (BronzeCardTutor)); 
				}
			}

		if (mstCrd == CardMast.Silver) {
				if (LessonSilverCardTutor == true) {
					LessonSilverCardTutor = false;
					SilverCardTutor.SetActive (true);
				StartCoroutine (StopTimaLesson (SilverCardTutor)); 
				}
			}

		if (mstCrd == CardMast.Gold) {
				if (LessonGoldCardTutor == true) {
					LessonGoldCardTutor = false;
					GoldCardTutor.SetActive (true);
				StartCoroutine (StopTimaLesson (GoldCardTutor)); 
				}
			}
		}
		auSr.PlayOneShot (CardPut);
	}

	/// <summary>
	/// Shows the panel for 0.8 real seconds, freezes the game for 2.5 real seconds, then hides it.
	/// Time resumes only if no active object named PanelOPtions exists, because GameObject.Find
	/// then returns null and a null object converts to false.
	/// </summary>
	IEnumerator StopTimaLesson(GameObject obj) {
	obj.SetActive(true);
	yield return new WaitForSecondsRealtime(0.8f);
	Time.timeScale = 0;
	yield return new WaitForSecondsRealtime(2.5f);
	obj.SetActive(false);
		if ( GameObject.Find ("PanelOPtions") != true) {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Starts the coroutine that deals one face-down card per card in the player's hand.
	/// </summary>
	public void _AddCardToBox () {

		StartCoroutine (AddCardsPlashka ());

	}

	/// <summary>
	/// Freezes time while dealing. WaitForSecondsRealtime still advances at time scale 0, so a card
	/// appears every 0.05 real seconds and ten cards take half a second.
	/// </summary>
	IEnumerator AddCardsPlashka () {
		auSr.PlayOneShot (CardsRoll);
		Time.timeScale = 0;
		for (int i = 0; i < GameCards.Count; i++) {
			GameObject crdInst = Instantiate (rubashkaCardBox);
			crdInst.transform.SetParent (BixCard, false);
			boxCards.Add (crdInst);
			SpasingUpdate ();
			yield return new WaitForSecondsRealtime(0.05f);

		}
		if ( GameObject.Find ("PanelOPtions") != true) {
			Time.timeScale = 1;
		}
	}

	public void _ClearCardToBox () {

		StartCoroutine (ClaearCardsPlashka ());

	}

	/// <summary>
	/// Waits one real second, destroys the box's children one by one, and finally deals a new set
	/// through _AddCardToBox, so every clear is followed by a refill.
	/// </summary>
	IEnumerator ClaearCardsPlashka () {
		Time.timeScale = 0;
		yield return new WaitForSecondsRealtime(1f);
		// Children are first collected into a list, so destroying them does not change the set
		// being walked.
		List<GameObject> goDes = new List<GameObject> ();
		foreach (Transform goDlS in BixCard) {
			goDes.Add(goDlS.gameObject);
		}
		for (int i = 0; i < goDes.Count; i++) {
		Destroy (goDes [i]);
		SpasingUpdate ();
		yield return new WaitForSecondsRealtime(0.05f);
		}

		Debug.Log ("childCount " + BixCard.childCount); 
		if ( GameObject.Find ("PanelOPtions") != true) {
			Time.timeScale = 1;
		}
		boxCards.Clear ();
		     _AddCardToBox ();
	}

	/// <summary>
	/// Tightens the box's layout spacing as the card count changes, keeping it at -50 or lower.
	/// With 10 cards, 280/9 ≈ 31.1 gives -(90 - 31.1) ≈ -58.9. With 5 cards, 280/4 = 70 gives -20,
	/// which is lowered to -50. With 1 card, the float division by zero gives infinity, which also
	/// ends at -50.
	/// </summary>
	void SpasingUpdate () {
				float spac = -(90 - (280f / (boxCards.Count - 1)));
		if (spac > -50) {
			spac = -50;
		}
		BixCard.GetComponent<HorizontalLayoutGroup>().spacing = spac;
	}

	/// <summary>
	/// Copies the current figure and mast sprite into the open-card panel and shows the dot; it
	/// relies on newCard having set goCard and mstCrd.
	/// </summary>
	public void ReWriteLastCard () {
		figuraImage.sprite = goCard.GetComponent<Image> ().sprite;
		if (mstCrd == CardMast.Bronze) {
			MastImage.sprite = sprMast [0];
		}
		if (mstCrd == CardMast.Silver) {
			MastImage.sprite = sprMast [1];
		}	
		if (mstCrd == CardMast.Gold) {
			MastImage.sprite = sprMast [2];
		}

		openCardGame.SetActive (true);
		PointDraw.SetActive (true);
	}

	/// <summary>
	/// Decides win or loss by whether hipPlayer equals the maximum, which Update's clamp makes
	/// exact, then fills the end window and saves progress.
	/// </summary>
	private void endGameWindowOpen() {
	buttonGreat.SetActive(false);
		buttonExit.SetActive(false);
		buttonPlay.SetActive(false);
		if (hipPlayer == 300*PlayerChar.level) {
			Win.SetActive (true);
			Fail.SetActive (false);
			Border.sprite = greenBorder;
			lootBox_1.SetActive (true);
			lootBox_2.SetActive (true);
			lootBox_3.SetActive (true);
			// Quest 0 shows a fixed +500 without adding money here, marks the mission closed, and
			// sets AllPoints to 100 rather than adding to it.
			if (NumQuest == 0) 
			{
				TextMony.text = "+" + 500;
				imgLootBox_1.sprite = OpenBook;
				imgLootBox_2.sprite = OpenBook;
				imgLootBox_3.sprite = OpenBook;
				TextFail.SetActive (false);
				imgCard_1.gameObject.SetActive (false);
				imgCard_2.gameObject.SetActive (false);
				imgCard_3.gameObject.SetActive (false);
				Mission_1_icoMissionLocation.sprite = bgFon.sprite;
				Mission_1.SetActive (true);
				Mission_1_Clear.SetActive (true);
				Mission_1_Fail.SetActive (false);
				Mission_2.SetActive (false); 
				Mission_3.SetActive (false); 
				Exp.text = "1";
				LineExp.fillAmount = 1f/3f;
				Level.text = "100/"+mGame.tableExpforLevel[0].ToString();
				PlayerPrefs.SetInt("MissionClose_" + NumQuest.ToString(), 1);
				PlayerPrefs.SetInt("AllPoints", 100);
			}else{
				// The first clear pays the full quest money and later clears pay half, both times
				// upMoneyGold. With money 200 and GoldSym_1 played, the first clear pays 230 and a
				// repeat 115.
				if (PlayerPrefs.GetInt("MissionClose_" + NumQuest.ToString(), 0) == 0) {
					TextMony.text = "+" + ((int)(mGame.Quests[NumQuest].money * upMoneyGold)).ToString ();
					mGame.dbGame.money += (int)(mGame.Quests[NumQuest].money * upMoneyGold);
				}else{
					TextMony.text = "+" + ((int)((mGame.Quests[NumQuest].money/2f) * upMoneyGold)).ToString ();
					mGame.dbGame.money += (int)((mGame.Quests[NumQuest].money/2f) * upMoneyGold);
				}

				PlayerPrefs.SetInt("MissionClose_" + NumQuest.ToString(), 1);
				mGame.addExp(mGame.Quests [NumQuest].exp);
				// AllPoints accumulates experience across matches and is sent to the leaderboard
				// at the end of this method.
				PlayerPrefs.SetInt("AllPoints", PlayerPrefs.GetInt("AllPoints",0)+mGame.Quests [NumQuest].exp);
				imgLootBox_1.sprite = OpenBook;
				imgLootBox_2.sprite = OpenBook;
				imgLootBox_3.sprite = OpenBook;
				TextFail.SetActive (false);
				imgCard_1.gameObject.SetActive (false);
				imgCard_2.gameObject.SetActive (false);
				imgCard_3.gameObject.SetActive (false);

				Mission_2.SetActive (false);
				Mission_3.SetActive (false);
				Mission_1_Clear.SetActive (false);
				Mission_2_Clear.SetActive (false);
				Mission_3_Clear.SetActive (false);
				Mission_1_Fail.SetActive (false);
				Mission_1_Fail.SetActive (false);
				Mission_1_Fail.SetActive (false);
				foreach (Sprite sprM in sprFons) {
					if (sprM.name == mGame.Quests[NumQuest].nameLocation) {
						Mission_1_icoMissionLocation.sprite = sprM;
					}
				}
				Mission_2.SetActive(false);
				Mission_3.SetActive(false);
				mGame.Quests [NumQuest].isClear = true;
				mGame.Quests [NumQuest].Fail = false;
				if (mGame.Quests [NumQuest].isClear == true) {
					Mission_1_Clear.SetActive (true);}
				if (mGame.Quests [NumQuest].Fail == true) {
					Mission_1_Fail.SetActive (true);
				}
				// nextLoc advances on every win of this quest, repeat clears included.
				mGame.Quests [NumQuest].nextLoc += 1;

			}
		} else {
			// A loss grants a tenth of the quest experience, truncated, so 55 gives 5. The loot
			// boxes are hidden, so no prize can be opened.
			buttonExit.SetActive(true);
			buttonPlay.SetActive(true);
			TiketUpGold = false;
			mGame.addExp ((int)(mGame.Quests[NumQuest].exp / 10f));
			PlayerPrefs.SetInt("AllPoints", PlayerPrefs.GetInt("AllPoints",0)+ (int)(mGame.Quests [NumQuest].exp / 10f));
			Win.SetActive (false);
			Fail.SetActive (true);
			Border.sprite = redBorder;
			mGame.Quests [NumQuest].Fail = true;
			mGame.Quests [NumQuest].isClear = false;
			lootBox_1.SetActive (false);
			lootBox_2.SetActive (false);
			lootBox_3.SetActive (false);
			TextFail.SetActive (true);
			imgCard_1.gameObject.SetActive (false);
			imgCard_2.gameObject.SetActive (false);
			imgCard_3.gameObject.SetActive (false);

				Mission_2.SetActive (false);
				Mission_3.SetActive (false);
				Mission_1_Clear.SetActive (false);
				Mission_2_Clear.SetActive (false);
				Mission_3_Clear.SetActive (false);
				Mission_1_Fail.SetActive (false);
				Mission_1_Fail.SetActive (false);
				Mission_1_Fail.SetActive (false);
				foreach (Sprite sprM in sprFons) {
					if (sprM.name == mGame.Quests[NumQuest].nameLocation) {
						Mission_1_icoMissionLocation.sprite = sprM;
					}
				}
				Mission_2.SetActive(false);
				Mission_3.SetActive(false);
				if (mGame.Quests [NumQuest].isClear == true) {
					Mission_1_Clear.SetActive (true);}
				if (mGame.Quests [NumQuest].Fail == true) {
					Mission_1_Fail.SetActive (true);
				}

		}

		// Submits the stored total under UserName for both results.
		mGame.DrLB.AddScore(mGame.UserName, PlayerPrefs.GetInt("AllPoints",0));
		endGameWindow.SetActive (true);
	}

	/// <summary>
	/// Closes the lesson panel, ends lesson mode and resumes time.
	/// </summary>
	public void LessonDown () {
		isLeson = false;
		goTutor.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Only records the flee and disables its button; the loss happens on the player's next card in
	/// newCard.
	/// </summary>
	public void FleeGame () {
	   	isFleeGame = true;
		fleegames.GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Each frame this refreshes labels, keeps scores in range, ends the match once, runs the turn
	/// timer, handles mouse tracing or end-window clicks, and moves the bot's dot on its turn.
	/// </summary>
	void Update () {
		OptionButton.SetActive (isLeson != true);
		darckEnemyGo.SetActive (isPlayerRound !=true);
		// Shows the face-down cards left against the size of the playing side's hand.
		CardsPlay.text = BixCard.childCount.ToString() + "/" +((isPlayerRound) ? GameCards.Count : GameCardsEnemy.Count).ToString();
	namePlayer.text = langM.GetText(PlayerChar.Name);
	nameBot.text = langM.GetText(EnemyChar.Name);
		if (sumCardYaboy == 0) {
			timeYaboy += Time.deltaTime;
			if (timeYaboy >= 10) {
				CardLine = "";
			}
		} else {
			timeYaboy = 0;
		}

		// The clamps keep both scores between 0 and 300 × PlayerChar.level, which is 600 at level
		// 2. The bot is capped by the player's level too.
		if (hipPlayer < 0) {
			hipPlayer = 0;
		}
		if (hipBot < 0 ) {
			hipBot = 0;
		}
		if (hipPlayer > 300*PlayerChar.level) {
			hipPlayer = 300*PlayerChar.level;
		}
		if (hipBot > 300*PlayerChar.level) {
			hipBot = 300*PlayerChar.level;
		}
		// isEndGame makes this run once: it restores time, gives quest-0 winners BaseItems[0],
		// calls Reklama.FullScreenReklam and opens the end window.
		if (hipPlayer == 300*PlayerChar.level || hipBot == 300*PlayerChar.level) {
			if (isEndGame == false) {
				Time.timeScale = 1;
				if (NumQuest == 0 && hipPlayer == 300*PlayerChar.level) {
					mGame.AddItemPlayer (mGame.BaseItems[0], false);
				}
				Reklama.FullScreenReklam();
				isEndGame = true;
				endGameWindowOpen ();
			}
		}
		if (isEndGame == false) {
			// Each bar shows score over maximum, so 150 of 600 fills a quarter.
			LineHipePlayer.fillAmount = hipPlayer / (300f*PlayerChar.level);
			LineHipeBot.fillAmount = hipBot / (300f*PlayerChar.level);
		}
		if (isBeforeFirstCard == false && isEndGame == false) {

			// On the bot's turn the timer drains two seconds per second.
			timerRound -= Time.deltaTime * (isPlayerRound ? 1 : 2);
			// In quest 0 lesson mode, the tutorial panel pauses the game once the timer drops
			// below 30; LessonDown resumes it.
			if (NumQuest == 0 && isLeson == true && timerRound < 30)
			{goTutor.SetActive (true);
				Time.timeScale = 0;
			}
			if (timerRound < 0) {
				Shuffle.ShuffleList<dataCard> (GameCardsEnemy);
				Shuffle.ShuffleList<dataCard> (GameCards);
				// Every turn change ends the player's GoldSym_2 lift of the repeat-card penalty.
				noMinusDubl = false;
				RoundText.SetActive (false);
				// NumRound grows only when the player's turn starts, so one round spans a player
				// turn and a bot turn. The round text is turned off and on around the change.
				isPlayerRound = !isPlayerRound;
				if (isPlayerRound) {
					NumRound++;
				}
				RoundText.SetActive (true);
				RoundText.GetComponent<Text> ().text = langM.GetText("ROUND") + " - " + NumRound.ToString () + "\n" + (isPlayerRound ?langM.GetText(PlayerChar.Name) : langM.GetText(EnemyChar.Name));
				if (NumQuest != 0) {
					if (isPlayerRound == false)
					{
						// Bot time ignores boosts: Impudence 20 gives 40, which the doubled drain
						// uses up in 20 seconds.
						timerRound = 30 + 0.5f*EnemyChar.Impudence;
					}
					if (isPlayerRound == true)
						{timerRound = 30 + 0.5f*(PlayerChar.Impudence*(mGame.XboostImpudence_Sum+1)+mGame.upTime_SumUp+mGame.Impudence_SumUp)*(mGame.XboostTimeRound_Sum+1);}
				}
				else{
					if (isPlayerRound == false)
					{
						timerRound = 30;
					}
					if (isPlayerRound == true)
					{timerRound = 30;}
				}
				// A turn change redeals both hands from their decks, forgets the combo string,
				// restarts at the first card, and refills the box before drawing.
				isFailBot = false;
				int numCards = 0;
				Shuffle.ShuffleList (GameKoloda);
				GameCards.Clear ();
				foreach (string nameC in GameKoloda) {
					foreach (dataCard baseC in mGame.BaseCard) {
						if (baseC.Name == nameC && numCards<10) {
							GameCards.Add (baseC);
							numCards++;
						}
					}
				}
				int numCardsEnemy = 0;
				Shuffle.ShuffleList (GameKolodaEnemy);
				GameCardsEnemy.Clear ();
				foreach (string nameC in GameKolodaEnemy) {
					foreach (dataCard baseC in mGame.BaseCard) {
						if (baseC.Name == nameC && numCardsEnemy<10) {
							GameCardsEnemy.Add (baseC);
							numCardsEnemy++;
						}
					}
				}
				CardLine = "";
				NexCard = 0;
				// Setting isCardDone true and isReady false stops any trace in progress until
				// newCard opens the next card.
				isCardDone = true;
				isReady = false;
				_ClearCardToBox ();
				newCard ();
			}
			// The time is rounded up and shown with two digits, so 4.2 displays as 05.
			textTimerRound.text = Mathf.Ceil (timerRound).ToString ("00");
		}
		// A press arms tracing only while a card is open and the game runs unpaused.
		if (Input.GetMouseButtonDown (0) && isCardDone == false && Time.timeScale == 1) {
			isReady = true;
		}
		// While the button is held, the topmost UI hit under the cursor drives either the player's
		// trace or the end-window clicks.
		if (Input.GetMouseButton (0)) {
			PointerEventData ped = new PointerEventData (null);
			ped.position = Input.mousePosition;
			List<RaycastResult> results = new List<RaycastResult> ();
			gr.Raycast (ped, results);
			if (results.Count > 0 ) {
				if (isPlayerRound && isEndGame == false && Time.timeScale == 1) {
					if (isReady && isCardDone == false) {
						List<Vector2> points = new List<Vector2>(LinePoint.Points);
						points.Add (PointDraw.transform.position);
						LinePoint.Points = points.ToArray();
						// Dividing local scale by lossy scale brings the line's world scale back
						// to one, so the world positions stored as points are not rescaled by the
						// parents.
						LinePoint.gameObject.transform.localScale = new Vector3 (LinePoint.gameObject.transform.localScale.x / LinePoint.gameObject.transform.lossyScale.x,LinePoint.gameObject.transform.localScale.y / LinePoint.gameObject.transform.lossyScale.y, LinePoint.gameObject.transform.localScale.z / LinePoint.gameObject.transform.lossyScale.z);
						// Only the next point in order advances the trace. Other targets are
						// ignored, except the previous point, which moves the dot, and RoundBox,
						// which loses the card.
						if (results [0].gameObject.name == LastPoint + numPoint.ToString ()) {
							PointDraw.transform.position = Input.mousePosition;
							// After SilverSym_2, the first point reached finishes the card.
							if (nexCardFlesh) {
								numPoint = 14;
							}
							if (numPoint == 14) {
								PointDraw.SetActive (false);
								nexCardFlesh = false;
								Debug.Log ("Name Card "+goCard.name);
								// Repeating the bronze card kept in YaboyCardSave raises the
								// repeat count and empties CardLine. A different bronze card
								// appends B, sets the count to 1, and becomes the saved card.
								if (mstCrd == CardMast.Bronze) {
									if (YaboyCardSave.Name == CardSave.Name) {
										CardLine = "";
										sumCardYaboy++;
									} else {
										CardLine += "B";
										sumCardYaboy = 1;
										YaboyCardSave = CardSave;
									}
								}
								// This silver check starts the else chain that ends in the repeat
								// ladder, so the ladder scores only cards that are neither silver
								// nor gold.
								if (mstCrd == CardMast.Silver) {
									CardLine += "S";
									// Silver effects: _1 adds 5 seconds, _2 makes the next card
									// finish on its first point, _3 adds 100, _4 moves 5% of the
									// bot's score to the player (truncated, so 250 gives 12), and
									// _5 reshuffles the player's hand.
									if (goCard.name == "SilverSym_1") {
										timerRound += 5;
									}
									if (goCard.name == "SilverSym_2") {
										nexCardFlesh = true;
									}
									if (goCard.name == "SilverSym_3") {
										PlayerUpAnim (100);
									}
									if (goCard.name == "SilverSym_4") {
										int up = (int)(hipBot * 0.05f);
										PlayerUpAnim (up);
										EnemyUpAnim (-up);
									}
									if (goCard.name == "SilverSym_5") {
										Shuffle.ShuffleList<dataCard> (GameCards);
									}
								}
								else if (mstCrd == CardMast.Gold) {
									// A gold card appends G, plays the burn effect, and removes
									// the card's name from GameKoloda, which later hands are
									// rebuilt from. Each gold effect lasts until the match is
									// rebuilt, apart from GoldSym_2's.
									CardLine += "G";
									bernGold.SetActive (true);
									for (int i = 0; i < GameKoloda.Count; i++) {
										if (GameKoloda [i] == goCard.name.Replace ("sym", "")) {
											GameKoloda.Remove (GameKoloda [i]);
										}
									}
									if (goCard.name == "GoldSym_1") {
										upMoneyGold = 1.15f;
									}
									if (goCard.name == "GoldSym_2") {
										noMinusDubl = true;
									}
									if (goCard.name == "GoldSym_3") {
										UpHipeGold = 1.05f;
									}
									if (goCard.name == "GoldSym_4") {
										TiketUpGold = true;
										LigeGold = false;
									}
									if (goCard.name == "GoldSym_5") {
										LigeGold = true;
										TiketUpGold = false;
									}

								} else
								if (sumCardYaboy >= 8 && noMinusDubl == false) {
									// Counts 5, 6, 7 and 8 or more move 2, 5, 10 and 20 points
									// from the player to the bot; a count of 4 gives nothing.
									Debug.Log ("-20");
									PlayerUpAnim (-20);
									EnemyUpAnim (20);
								} else
								if (sumCardYaboy == 7 && noMinusDubl == false) {
									Debug.Log ("-10");
									PlayerUpAnim (-10);
									EnemyUpAnim (10);
								} else
								if (sumCardYaboy == 6 && noMinusDubl == false) {
									Debug.Log ("-5");
									PlayerUpAnim (-5);
									EnemyUpAnim (5);
								} else
								if (sumCardYaboy == 5  && noMinusDubl == false) {
									Debug.Log ("-2");
									PlayerUpAnim (-2);
									EnemyUpAnim (2);
								} else
								if (sumCardYaboy == 4 && noMinusDubl == false) {
									Debug.Log ("0");
									PlayerUpAnim (0);
								} else
								if (sumCardYaboy == 3 && noMinusDubl == false) {
									Debug.Log ("2");
							// Counts 3, 2 and 1 pay 2, 5 and 10, each times (XboostUpHayp_Sum +
							// 1), plus Authority and its bonus, all times (XboostAuthority_Sum +
							// 1). Authority 3 with no boosts gives 5, 8 and 13.
							PlayerUpAnim((2*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp))*(mGame.XboostAuthority_Sum+1));
								} else
								if (sumCardYaboy == 2 && noMinusDubl == false) {
									Debug.Log ("5");
							PlayerUpAnim((5*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp))*(mGame.XboostAuthority_Sum+1));
								} else
								if (sumCardYaboy == 1 && noMinusDubl == false) {
									Debug.Log ("10");
							PlayerUpAnim((10*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp))*(mGame.XboostAuthority_Sum+1));

								} else if (sumCardYaboy > 0 && noMinusDubl == true) {
							// With noMinusDubl set, any positive count pays as a first play.
							PlayerUpAnim((10*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp))*(mGame.XboostAuthority_Sum+1));
								}
								// Combos are checked after the letter is added. Each pays 50 ×
								// (XboostUpHayp_Sum + 1) plus five times the boosted Authority,
								// and empties CardLine; Authority 3 with no boosts gives 65. The
								// effect object is turned off and on to show it again.
								if (CardLine.Contains ("BSBGB")) {
									Combo_SuperFlow.SetActive (false);
									Debug.Log ("50");
									CardLine = "";
							PlayerUpAnim(50*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp)*(mGame.XboostAuthority_Sum+1)*5);
									Combo_SuperFlow.SetActive (true);

								}
								if (CardLine.Contains ("GGSGG")) {
									Combo_goldenPunch.SetActive (false);
									Debug.Log ("50");
									CardLine = "";
							PlayerUpAnim(50*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp)*(mGame.XboostAuthority_Sum+1)*5);
									Combo_goldenPunch.SetActive (true);

								}
								if (CardLine.Contains ("BBBB")) {
									Combo_yeahBoy.SetActive (false);
									Debug.Log ("Yaboy");
									CardLine = "";
							PlayerUpAnim(50*(mGame.XboostUpHayp_Sum+1) + (PlayerChar.Authority + mGame.Authority_SumUp)*(mGame.XboostAuthority_Sum+1)*5);
									Combo_yeahBoy.SetActive (true);

								}


								// After scoring, the card is closed and the next one is drawn
								// within the same frame.
								isCardDone = true;
								isReady = false;

								newCard ();
							}
							// numPoint advances after the check, so points 0 through 14 are each
							// touched once before completion.
							numPoint++;
						} else if (results [0].gameObject.name == LastPoint + (numPoint - 1).ToString ()) {
							// Hovering the point just passed only moves the dot.
							PointDraw.transform.position = Input.mousePosition;
						} else if (results [0].gameObject.name == "RoundBox") {
							// Touching RoundBox loses the card: 5 points off, the combo string
							// emptied, and the next card drawn.
							upHipPlayer.SetActive (false);
							Debug.Log ("ERROR: " + results [0].gameObject.name);
							CardLine = "";
							PlayerUpAnim (-5);
							upHipPlayer.SetActive (true);
							isCardDone = true;
							isReady = false;
							newCard ();
						}
					}
				} else {
					// Outside the player's live turn, the held button works the end window: hiding
					// the prize popup, leaving, replaying, opening loot boxes and dismissing
					// tutorials.
					if (results [0].gameObject == Prize) {
						Prize.SetActive (false);
					} else if (results [0].gameObject.name == "Great" || results [0].gameObject.name == "ExitGamePlay" || results [0].gameObject.name == "CloseEndGame") {

						// Leaving switches back to bar music and deactivates this object; quests 0
						// and 1 also clear Tutorial_3.
						mGame.musBas.MusonBar ();
						if (NumQuest == 0) {
							mGame.Tutorial_3 = false;
							this.gameObject.SetActive(false);
						} else
						if (NumQuest == 1) {
							mGame.Tutorial_3 = false;
							this.gameObject.SetActive(false);
						} else {
							this.gameObject.SetActive(false);
						}
					}
					else if (results [0].gameObject.name == "Replay") {
						// Replay rebuilds while the object is inactive and then reactivates it.
						// Awake and Start do not run again, so only BuildSceneGameMission resets
						// state. Quest 0 sets Tutorial_3 to true.
						if (NumQuest == 0) {
							mGame.Tutorial_3 = true;
							this.gameObject.SetActive(false);
							BuildSceneGameMission ();
							this.gameObject.SetActive(true);
						} else {							
							this.gameObject.SetActive(false);
							BuildSceneGameMission ();
							this.gameObject.SetActive(true);
						}
					}
					else if (results [0].gameObject.name == "SlotBonusGame_1") {
						// A box opens only once, because after opening its sprite is no longer
						// OpenBook.
						if (imgLootBox_1.sprite != OpenBook) {
							return;
						}
						// These are cumulative thresholds on a roll in [0, 100). By default the
						// odds are 50% bronze card, 15% silver, 10% gold, 15% +100 tiket and 10%
						// +5 tiket. TiketUpGold makes the first four 1% each and tickets 96%;
						// LigeGold gives 1%, 24%, 25%, 30% and 20%.
						int maxBronzeCard = 50;
						int maxSilverCard = 65;
						int maxGoldCard = 75;
						int maxMoney = 90;
						int maxTiket = 100;
						if (TiketUpGold) {
							maxBronzeCard= 1;
							maxSilverCard = 2;
							maxGoldCard = 3;
							maxMoney = 4;
							maxTiket = 100;
						}
						if (LigeGold) {
							maxBronzeCard= 1;
							maxSilverCard = 25;
							maxGoldCard = 50;
							maxMoney = 80;
							maxTiket = 100;
						}
						// A win allows two paying boxes and a loss one. Once sumPrize reaches that
						// limit, further boxes open empty. sumPrize counts every box opened, and
						// the finish button appears at 3.
						if (sumPrize >= ((hipPlayer == 300*PlayerChar.level) ? 2 : 1) && NumQuest != 0 && NumQuest != 1) {
							icoPrize.sprite = CloseBook;
							imgLootBox_1.sprite = CloseBook;
							textPrize.text = langM.GetText("empty");
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_1.gameObject.SetActive (false);
							sumPrize++;
							Prize.SetActive (true);
							if (sumPrize == 3) {				
								buttonGreat.SetActive(true);
							}
							return;
						}
						// Clicks after three boxes only show the finish button.
						if (sumPrize == 3) {
							buttonGreat.SetActive (true);
							return;
						}
						// Quests 0 and 1 give fixed prizes per box instead of a roll.
						if (NumQuest == 0) {
							icoPrize.sprite = icoMoney;
							imgLootBox_1.sprite = icoMoney;
							textPrize.text = langM.GetText("Backs x100");
							mGame.dbGame.tiket+=100;
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_1.gameObject.SetActive (false);
							Prize.SetActive (true);
						} else
						if (NumQuest == 1) {
							icoPrize.sprite = icoTiket;
							icoFiguraPrize.gameObject.SetActive (false);
							imgLootBox_1.sprite = icoTiket;
							imgCard_1.gameObject.SetActive (false);
							textPrize.text = langM.GetText("Tikets x5");
							mGame.dbGame.tiket+=5;
							Prize.SetActive (true);
						} else
						if (sumPrize < ((hipPlayer == 300*PlayerChar.level) ? 2 : 1) && NumQuest != 0) {
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_1.gameObject.SetActive (false);
							float chansevar = UnityEngine.Random.Range (0f, 100f);
							if (chansevar < maxBronzeCard) {
								icoPrize.sprite = icoBronzeCard;
								imgLootBox_1.sprite = icoBronzeCard;
								textPrize.text = langM.GetText("contains a random Bronze Card");
								// Draws random BaseCard entries until one has the wanted mast, so
								// BaseCard must hold at least one card of each mast or this loop
								// never ends.
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Bronze) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_1.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxSilverCard) {
								icoPrize.sprite = icoSilverCard;
								imgLootBox_1.sprite = icoSilverCard;
								textPrize.text = langM.GetText("contains a random Silver Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Silver) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_1.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxGoldCard) {
								icoPrize.sprite = icoGoldCard;
								imgLootBox_1.sprite = icoGoldCard;
								textPrize.text = langM.GetText("contains a random Gold Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Gold) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_1.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxMoney) {
								icoPrize.sprite = icoMoney;
								imgLootBox_1.sprite = icoMoney;
								textPrize.text = langM.GetText("Backs x100"); 
								mGame.dbGame.tiket+=100;
							}else
							if (chansevar < maxTiket) {
								icoPrize.sprite = icoTiket;
								imgLootBox_1.sprite = icoTiket;
								textPrize.text = langM.GetText("Tikets x5");
								mGame.dbGame.tiket+=5;
							}
							Prize.SetActive (true);
						
						}
						// Every box that passes the checks above is counted here, including quest
						// 0 and 1 boxes; the empty-box branch counts itself before returning.
						sumPrize++;
					}else
					if (results [0].gameObject.name == "SlotBonusGame_2") {
						// Follows the same flow as the first box; here quest 0 pays five tiket and
						// quest 1 pays 500 money.
						if (imgLootBox_2.sprite != OpenBook) {
							return;
						}
						int maxBronzeCard = 50;
						int maxSilverCard = 65;
						int maxGoldCard = 75;
						int maxMoney = 90;
						int maxTiket = 100;
						if (TiketUpGold) {
							maxBronzeCard= 1;
							maxSilverCard = 2;
							maxGoldCard = 3;
							maxMoney = 4;
							maxTiket = 100;
						}
						if (LigeGold) {
							maxBronzeCard= 1;
							maxSilverCard = 25;
							maxGoldCard = 50;
							maxMoney = 80;
							maxTiket = 100;
						}
						if (sumPrize >= ((hipPlayer == 300*PlayerChar.level) ? 2 : 1)&& NumQuest != 0 && NumQuest != 1) {
							icoPrize.sprite = CloseBook;
							imgLootBox_2.sprite = CloseBook;
							textPrize.text = langM.GetText("empty");
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_2.gameObject.SetActive (false);
							sumPrize++;
							Prize.SetActive (true);
							if (sumPrize == 3) {				
								buttonGreat.SetActive(true);
							}
							return;
						}
						if (sumPrize == 3) {
							if (sumPrize == 3) {
								buttonGreat.SetActive (true);
							}
							return;
						}
						if (NumQuest == 0) {
							icoPrize.sprite = icoTiket;
							imgLootBox_2.sprite = icoTiket;
							textPrize.text = langM.GetText("Tikets x5");
							mGame.dbGame.tiket+=5;
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_2.gameObject.SetActive (false);
							Prize.SetActive (true);
						} else
						if (NumQuest == 1) {
							icoPrize.sprite = icoMoney;
							icoFiguraPrize.gameObject.SetActive (false);
							imgLootBox_2.sprite = icoMoney;
							imgCard_2.gameObject.SetActive (false);
							mGame.dbGame.money +=500;
							textPrize.text = langM.GetText("Money x500");
							Prize.SetActive (true);
						} else
						if (sumPrize < ((hipPlayer == 300*PlayerChar.level) ? 2 : 1)) {
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_2.gameObject.SetActive (false);
							float chansevar = UnityEngine.Random.Range (0f, 100f);
							if (chansevar < maxBronzeCard) {
								icoPrize.sprite = icoBronzeCard;
								imgLootBox_2.sprite = icoBronzeCard;
								textPrize.text = langM.GetText("contains a random Bronze Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Bronze) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_2.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxSilverCard) {
								icoPrize.sprite = icoSilverCard;
								imgLootBox_2.sprite = icoSilverCard;
								textPrize.text = langM.GetText("contains a random Silver Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Silver) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_2.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxGoldCard) {
								icoPrize.sprite = icoGoldCard;
								imgLootBox_2.sprite = icoGoldCard;
								textPrize.text = langM.GetText("contains a random Gold Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Gold) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_2.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxMoney) {
								icoPrize.sprite = icoMoney;
								imgLootBox_2.sprite = icoMoney;
								textPrize.text = langM.GetText("Backs x100");
								mGame.dbGame.tiket+=100;
							}else
							if (chansevar < maxTiket) {
								icoPrize.sprite = icoTiket;
								imgLootBox_2.sprite = icoTiket;
								textPrize.text = langM.GetText("Tikets x5");
								mGame.dbGame.tiket+=5;
							}
							Prize.SetActive (true);

						}
						sumPrize++;
					}else
					if (results [0].gameObject.name == "SlotBonusGame_3") {
						// Follows the same flow as the first box, except that quests 0 and 1
						// always get an empty book here. Quest 1's branch does not show the prize
						// popup.
						if (imgLootBox_3.sprite != OpenBook) {
							return;
						}
						int maxBronzeCard = 50;
						int maxSilverCard = 65;
						int maxGoldCard = 75;
						int maxMoney = 90;
						int maxTiket = 100;
						if (TiketUpGold) {
							maxBronzeCard= 1;
							maxSilverCard = 2;
							maxGoldCard = 3;
							maxMoney = 4;
							maxTiket = 100;
						}
						if (LigeGold) {
							maxBronzeCard= 1;
							maxSilverCard = 25;
							maxGoldCard = 50;
							maxMoney = 80;
							maxTiket = 100;
						}
						if (sumPrize >= ((hipPlayer == 300*PlayerChar.level) ? 2 : 1)&& NumQuest != 0 && NumQuest != 1) {
							icoPrize.sprite = CloseBook;
							imgLootBox_3.sprite = CloseBook;
							textPrize.text = langM.GetText("empty");
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_3.gameObject.SetActive (false);
							sumPrize++;
							Prize.SetActive (true);
							if (sumPrize == 3) {				
								buttonGreat.SetActive(true);
							}
							return;
						}
						if (sumPrize == 3) {
							buttonGreat.SetActive (true);
							return;
						}
						if (NumQuest == 0) {
							icoPrize.sprite = CloseBook;
							imgLootBox_3.sprite = CloseBook;
							textPrize.text = langM.GetText("empty");
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_3.gameObject.SetActive (false);
							Prize.SetActive (true);
							if (sumPrize == 3) {				
								buttonGreat.SetActive(true);
							}
						} else
						if (NumQuest == 1) {
							icoPrize.sprite = CloseBook;
							imgLootBox_3.sprite = CloseBook;
							textPrize.text = langM.GetText("empty");
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_3.gameObject.SetActive (false);
						}  else
						if (sumPrize < ((hipPlayer == 300*PlayerChar.level) ? 2 : 1)) {
							icoFiguraPrize.gameObject.SetActive (false);
							imgCard_3.gameObject.SetActive (false);
							float chansevar = UnityEngine.Random.Range (0f, 100f);
							if (chansevar < maxBronzeCard) {
								icoPrize.sprite = icoBronzeCard;
								imgLootBox_3.sprite = icoBronzeCard;
								textPrize.text = langM.GetText("contains a random Bronze Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Bronze) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_3.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxSilverCard) {
								icoPrize.sprite = icoSilverCard;
								imgLootBox_3.sprite = icoSilverCard;
								textPrize.text = langM.GetText("contains a random Silver Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Silver) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_3.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxGoldCard) {
								icoPrize.sprite = icoGoldCard;
								imgLootBox_3.sprite = icoGoldCard;
								textPrize.text = langM.GetText("contains a random Gold Card");
								for (int i = 0; i < 1; ) {
									int numRandomCard = UnityEngine.Random.Range (0, mGame.BaseCard.Count);
									if (mGame.BaseCard[numRandomCard].Mast == CardMast.Gold) {
										mGame.dbGame.DeckCards.Add (mGame.BaseCard[numRandomCard].Name);
										icoFiguraPrize.gameObject.SetActive (false);
										imgCard_3.gameObject.SetActive (false);
										i++;
									}
								}
							}else
							if (chansevar < maxMoney) {
								icoPrize.sprite = icoMoney;
								imgLootBox_3.sprite = icoMoney;
								textPrize.text = langM.GetText("Backs x100");
								mGame.dbGame.tiket+=100;
							}else
							if (chansevar < maxTiket) {
								icoPrize.sprite = icoTiket;
								imgLootBox_3.sprite = icoTiket;
								textPrize.text = langM.GetText("Tikets x5");
								mGame.dbGame.tiket+=5;
							}
							Prize.SetActive (true);

						}
						sumPrize++;

					}
					// Three opened boxes show the finish button, whichever box was last.
					if (sumPrize == 3) {				
						buttonGreat.SetActive(true);
					}


					// Clicking a mast tutorial panel while time is frozen resumes time and hides
					// all three panels.
					if (results [0].gameObject.name == BronzeCardTutor.name || results [0].gameObject.name == GoldCardTutor.name || results [0].gameObject.name == SilverCardTutor.name) {
						if (Time.timeScale == 0) {
							Time.timeScale = 1;
							BronzeCardTutor.SetActive (false);
							SilverCardTutor.SetActive (false);
							GoldCardTutor.SetActive (false);
						}
					}
				}
			}
		}
		// On the bot's turn, the dot slides toward NextPointBot at 1000 units per second of scaled
		// time, adding a trail point each frame. On arrival, the next target is picked or the
		// trace is finished.
		if (isPlayerRound == false && isEndGame == false) {
			if ((NextPointBot - PointDraw.transform.position).magnitude > 1) {
				List<Vector2> points = new List<Vector2>(LinePoint.Points);
				points.Add (PointDraw.transform.position);
				LinePoint.Points = points.ToArray();
				LinePoint.gameObject.transform.localScale = new Vector3 (LinePoint.gameObject.transform.localScale.x / LinePoint.gameObject.transform.lossyScale.x,LinePoint.gameObject.transform.localScale.y / LinePoint.gameObject.transform.lossyScale.y, LinePoint.gameObject.transform.localScale.z / LinePoint.gameObject.transform.lossyScale.z);
				PointDraw.transform.position = Vector3.MoveTowards (PointDraw.transform.position, NextPointBot, 1000 * Time.deltaTime);
			} else {
				// numNextPointBot starts at 0 with its target on point 0, so the first arrival is
				// immediate. The bot then heads to points 1 through 14, and reaching 15 finishes
				// the trace.
				numNextPointBot++;
                    if (nexCardFlesh) {
                        numNextPointBot = 15;
                    }
// Once a miss is under way, the next arrival ends the trace.
if (isFailBot == true)
					{numNextPointBot = 15;}

				if (numNextPointBot < 15) {


				
					foreach (GameObject goS in CardsFigure) {
						if (goS.activeSelf) {
							// From point 8 on, each step has a 5% miss chance in quest 0 and 2.5%
							// otherwise; in quest 0, a bot ahead of the player always misses from
							// point 9. A miss offsets the target: integer Random.Range(-1, 1)
							// returns -1 or 0, so each axis shifts by -100 or 0.
							if (UnityEngine.Random.Range(0f, 100f) < ((NumQuest == 0) ? 5 : 2.5f) && numNextPointBot > 7) {

								isFailBot = true;
								NextPointBot = goS.transform.Find (LastPoint + (numNextPointBot).ToString ()).transform.position +new Vector3(Mathf.Clamp(UnityEngine.Random.Range(-1,1),-1,1)*100,Mathf.Clamp(UnityEngine.Random.Range(-1,1),-1,1)*100, 0);
							}

							else
							if (NumQuest == 0 && hipPlayer < hipBot && numNextPointBot > 8) {
								isFailBot = true;
								NextPointBot = goS.transform.Find (LastPoint + (numNextPointBot).ToString ()).transform.position +new Vector3(Mathf.Clamp(UnityEngine.Random.Range(-1,1),-1,1)*100,Mathf.Clamp(UnityEngine.Random.Range(-1,1),-1,1)*100, 0);

							}
							else {
								isFailBot = false;
								NextPointBot = goS.transform.Find (LastPoint + (numNextPointBot).ToString ()).transform.position;
							}
						}

					}




					// Lets the finishing branch run once after the last point has been picked.
					isEndBotPlayCard = true;
				} else
					if (isEndBotPlayCard == true) {
						// A missed trace costs the bot 5 points and waits in PauseFailBot before
						// the next card. A clean trace is scored by UpHipePlayers and the next
						// card is drawn at once.
						if (isFailBot == true) {
							EnemyUpAnim (-5);
						}
						if (isFailBot == false) {
							UpHipePlayers ();
						}
						isCardDone = true;
						isReady = false;
						nexCardFlesh = false;
							if (isFailBot == false) {
								newCard ();
							}
							if (isFailBot == true) {
								StartCoroutine (PauseFailBot ()); 
							}
						isFailBot = false;
						isEndBotPlayCard = false;
				}

			}
		}
	}

	/// <summary>
	/// Freezes time for 0.5 real seconds, resumes it unless the options panel is active, then draws
	/// the next card.
	/// </summary>
	IEnumerator PauseFailBot () {
		Time.timeScale = 0;
		yield return new WaitForSecondsRealtime(0.5f);
		if ( GameObject.Find ("PanelOPtions") != true) {
			Time.timeScale = 1;
		}
		newCard ();
	}

	/// <summary>
	/// Adds to hipPlayer and scales only gains by UpHipeGold, so 20 becomes 21 after GoldSym_3. The
	/// label shows the rounded, sign-prefixed value, green for gains and red otherwise: 13.65 shows
	/// +14, and 0 shows 0 in red.
	/// </summary>
	void PlayerUpAnim (float up) {
		if (up > 0) {
			up *= UpHipeGold;
		}
		upHipPlayer.SetActive (false);
		upHipPlayer.GetComponent<Text> ().color = up > 0 ? Color.green : Color.red;
		upHipPlayer.GetComponent<Text> ().text = up.ToString ("+#;-#;0");
		hipPlayer += up;
		upHipPlayer.SetActive (true);
	}
	
	/// <summary>
	/// Does the same for hipBot with UpHipeGoldBot, and also logs isFailBot with the amount.
	/// </summary>
	void EnemyUpAnim (float up) {
		if (up > 0) {
			up *= UpHipeGoldBot;
		}
		upHipBot.SetActive (false);
		upHipBot.GetComponent<Text> ().color = up > 0 ? Color.green : Color.red;
		upHipBot.GetComponent<Text> ().text = up.ToString ("+#;-#;0");
		hipBot += up;
		Debug.Log("Fail Bot: "+isFailBot+" Hip: "+up);
		upHipBot.SetActive (true);
	}

	/// <summary>
	/// Scores a finished bot card like the player path and shares CardLine, sumCardYaboy and
	/// YaboyCardSave with it, so a bronze card repeated across sides counts as a repeat. Only
	/// GoldSym_2 and GoldSym_3 act for the bot, and the bot's ladder gains are flat.
	/// </summary>
	void UpHipePlayers (){
		if (mstCrd == CardMast.Bronze) {
			if (YaboyCardSave.Name == CardSave.Name) {
				CardLine = "";
				sumCardYaboy++;
			} else {
				CardLine += "B";
				sumCardYaboy = 1;
				YaboyCardSave = CardSave;
			}
		}
		// Silver _3 gives the bot 100, _4 moves 5% of hipPlayer to the bot, and _5 reshuffles the
		// enemy hand. As on the player side, this check starts the chain that keeps silver and
		// gold cards out of the ladder.
		if (mstCrd == CardMast.Silver) {
			CardLine += "S";
			if (goCard.name == "SilverSym_1") {
				timerRound += 5;
			}
			if (goCard.name == "SilverSym_2") {
				nexCardFlesh = true;
			}
			if (goCard.name == "SilverSym_3") {
				EnemyUpAnim (100);
			}
			if (goCard.name == "SilverSym_4") {
				int up = (int)(hipPlayer * 0.05f);
				PlayerUpAnim (-up);
				EnemyUpAnim (up);
			}
			if (goCard.name == "SilverSym_5") {
				Shuffle.ShuffleList<dataCard> (GameCardsEnemy);
			}
		}
		else if (mstCrd == CardMast.Gold) {
			CardLine += "G";
			bernGold.SetActive (true);
			// Played gold names are removed from GameKolodaEnemy, which the enemy's later hands
			// are rebuilt from.
			for (int i = 0; i < GameKolodaEnemy.Count; i++) {
				if (GameKolodaEnemy [i] == goCard.name.Replace ("sym", "")) {
					GameKolodaEnemy.Remove (GameKolodaEnemy [i]);
				}
			}

			if (goCard.name == "GoldSym_2") {
				noMinusDublBot = true;
			}
			if (goCard.name == "GoldSym_3") {
				UpHipeGoldBot = 1.05f;
			}
		} else
		if (sumCardYaboy >= 8 && noMinusDublBot == false) {
			// Counts 5, 6, 7 and 8 or more move 2, 5, 10 and 20 points to the player. Counts 4, 3,
			// 2 and 1 pay 0, 2, 5 and 10 plus EnemyChar.Authority, so Authority 4 gives 4, 6, 9
			// and 14.
			Debug.Log ("-20");
			EnemyUpAnim (-20);
			PlayerUpAnim (20);
		} else
		if (sumCardYaboy == 7 && noMinusDublBot == false) {
			Debug.Log ("-10");
			EnemyUpAnim (-10);
			PlayerUpAnim (10);
		} else
		if (sumCardYaboy == 6 && noMinusDublBot == false) {
			Debug.Log ("-5");
			EnemyUpAnim (-5);
			PlayerUpAnim (5);
		} else
		if (sumCardYaboy == 5 && noMinusDublBot == false) {
			Debug.Log ("-2");
			EnemyUpAnim (-2);
			PlayerUpAnim (2);
		} else
		if (sumCardYaboy == 4 && noMinusDublBot == false) {
			Debug.Log ("0");
			EnemyUpAnim (EnemyChar.Authority);
		} else
		if (sumCardYaboy == 3 && noMinusDublBot == false) {
			Debug.Log ("2");
			EnemyUpAnim (2+EnemyChar.Authority);
		} else
		if (sumCardYaboy == 2 && noMinusDublBot == false) {
			EnemyUpAnim (5+EnemyChar.Authority);
		} else
		if (sumCardYaboy == 1 && noMinusDublBot == false) {
			EnemyUpAnim (10+EnemyChar.Authority);
		} else if (sumCardYaboy > 0 && noMinusDublBot == true) {
			EnemyUpAnim (10+EnemyChar.Authority);
		}
		// Bot combos pay 50 + 5 × Authority, so Authority 4 gives 70, and they do not show the
		// combo effects.
		if (CardLine.Contains ("BSBGB")) {
			Debug.Log ("50");
			CardLine = "";
			EnemyUpAnim (50+EnemyChar.Authority*5);

		}
		if (CardLine.Contains ("GGSGG")) {
			Debug.Log ("50");
			CardLine = "";
			EnemyUpAnim (50+EnemyChar.Authority*5);

		}
		if (CardLine.Contains ("BBBB")) {
			Debug.Log ("Yaboy");
			CardLine = "";
			EnemyUpAnim (50+EnemyChar.Authority*5);

		}

	}
}
