using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The game manager on the scene's "Canvas": the game's content, the player's data and the
/// battle, quest list, wall and bar that hang on them.
/// </summary>
public class managerGame : MonoBehaviour {

	public enum CardMast { Bronze, Silver, Gold }

	[System.Serializable] public class dataCard {
		public string Name;
		public Sprite Figura;
		public CardMast Mast;
	}
	[System.Serializable] public class dataChars {
		public string Name;
		public int level = 1;
		public int exp;
		public int Authority;
		public int Impudence;
		public List<string> StackCards;
	}
	[System.Serializable] public class dataQuest {
		public string Name;
		public int level;
		public string nameLocation;
		public string nameEnemy;
		public int money;
		public int exp;
		public bool isClear;
		public bool Fail;
		public int nextLoc;
	}
	[System.Serializable] public class dataItem {
		public string Name;
		public bool isDonate;
	}
	[System.Serializable] public class dataPlayer {
		public List<dataChars> charInGame;
		public string ChangeName;
		public int money;
		public int tiket;
		public List<string> DeckCards;
		public List<dataItem> Items;
	}

	public static LangManager langM;
	public MusicBase musBas;
	public List<dataCard> BaseCard;
	public List<dataChars> BaseEnemyChars;
	public List<dataItem> BaseItems;
	public List<dataQuest> Quests;
	public Sprite[] sprIcoCharBIG;
	public int[] tableExpforLevel;
	public float XboostImpudence_Sum, upTime_SumUp, Impudence_SumUp, XboostTimeRound_Sum, XboostUpHayp_Sum, Authority_SumUp, XboostAuthority_Sum;
	public dreamloLeaderBoard DrLB;
	public string UserName;
	public bool Tutorial_3;
	public dataPlayer dbGame;

	public GameObject GamePanel;
	public scrQuestPanel QuestPanel;
	public mmgWall Wall;
	public GameObject WallInterface;
	public scrBarItems BarItems;

	private GameObject gamePanelGo;
	private GraphicRaycaster gr;

	void Awake () {
		langM = GetComponent<LangManager> ();
		gr = GetComponent<GraphicRaycaster> ();
	}

	void Update () {
		Wall.setCharsWall (dbGame.ChangeName, WallInterface);
		BarItems.Tutor3Eneble (Tutorial_3);
		if (QuestPanel.gameObject.activeSelf) {
			UpdQuests ();
		}
		if (Input.GetMouseButtonDown (0)) {
			PointerEventData ped = new PointerEventData (null);
			ped.position = Input.mousePosition;
			List<RaycastResult> results = new List<RaycastResult> ();
			gr.Raycast (ped, results);
			// Only an open mission's button is named "Game"; a locked one is "GameOff".
			if (results.Count > 0 && results [0].gameObject.name == "Game") {
				openGame (results [0].gameObject.GetComponent<scrQuestButton> ().numQuest);
			}
		}
	}

	/// <summary>
	/// Refilled each frame while the quest panel shows. A cleared quest is Completed; the first
	/// quest and one after a quest that was ever won (MissionClose_N, which the battle also writes
	/// for the tutorial) are Open.
	/// </summary>
	void UpdQuests () {
		for (int i = 0; i < QuestPanel.Missions.Length && i < Quests.Count; i++) {
			dataQuest q = Quests [i];
			string state = q.isClear ? "Completed" : (i == 0 || PlayerPrefs.GetInt ("MissionClose_" + (i - 1), 0) == 1) ? "Open" : "Close";
			QuestPanel.Missions [i].GetComponent<scrQuestPlashka> ().UpdQuestPlashka (state, q.Name, q.nameLocation, q.nameEnemy, q.money, q.level, i);
		}
	}

	/// <summary>
	/// The GamePanel prefab is kept inactive, so the clone's scrGamePlay gets its quest and
	/// character before its Awake builds the battle.
	/// </summary>
	public void openGame (int numQuest) {
		if (gamePanelGo) {
			Destroy (gamePanelGo);
		}
		gamePanelGo = Instantiate (GamePanel, transform);
		scrGamePlay gp = gamePanelGo.GetComponent<scrGamePlay> ();
		gp.NumQuest = numQuest;
		foreach (dataChars ch in dbGame.charInGame) {
			if (ch.Name == dbGame.ChangeName) {
				gp.PlayerChar = ch;
			}
		}
		Debug.Log ("openGame " + numQuest);
		gamePanelGo.SetActive (true);
	}

	/// <summary>
	/// tableExpforLevel[level - 1] is the experience that level needs; what is left carries over.
	/// </summary>
	public void addExp (int exp) {
		foreach (dataChars ch in dbGame.charInGame) {
			if (ch.Name == dbGame.ChangeName) {
				ch.exp += exp;
				while (ch.level <= tableExpforLevel.Length && ch.exp >= tableExpforLevel [ch.level - 1]) {
					ch.exp -= tableExpforLevel [ch.level - 1];
					ch.level++;
				}
			}
		}
	}

	public void AddItemPlayer (dataItem item, bool isDonate) {
		dataItem newItem = new dataItem ();
		newItem.Name = item.Name;
		newItem.isDonate = isDonate;
		dbGame.Items.Add (newItem);
		Debug.Log ("AddItemPlayer " + item.Name);
	}

	public void AddItemPlayerDonate (string productId) {
		foreach (dataItem item in BaseItems) {
			if (item.Name == productId) {
				AddItemPlayer (item, true);
			}
		}
	}
}
