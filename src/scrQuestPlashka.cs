/*
 * Fills one mission card. UpdQuestPlashka sets the title, level, enemy and location icons and the
 * button's quest number, then picks sprites, colors and button text for the "Open", "Close" or
 * "Completed" state. Text comes from the assigned lm.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrQuestPlashka : MonoBehaviour {

	public Text nameMission;
	public  GameObject Plashka;
	public Image bgFon;
	public Image icoEnemy;
	public Image lineGame;
	public Text enemyNameTxt;
	public Image icoLocation;
	public Image icoMoney;
	public Text moneyUp;
	public Text levelMission;
	public GameObject objBtPlay;
	public Image icoBtPlay;
	public Text textBtPlay;
	public Image[] imgToColor;
	public Text[] txtToColor;
	public Color colBlock;
	public Color colOpen;
	public Sprite[] sprLocation;
	public Sprite[] sprEnemy;
	public Sprite bgFon_Open;
	public Sprite bgFon_Close;
	public Sprite bgFon_Completed;
	public Sprite line_Open;
	public Sprite line_Close;
	public Sprite line_Completed;
	public Sprite ico_money_on;
	public Sprite ico_money_off;
	public Sprite btPlay_open;
	public Sprite btPlay_close;

	public LangManager lm;

	/// <summary>
	/// true tints every listed Image and Text with colOpen, and false tints them with colBlock.
	/// </summary>
	void newColor(bool color){
		for (int i = 0; i < imgToColor.Length; i++) {
			if (color == true) {
				imgToColor [i].color = colOpen;
			} else {
				imgToColor [i].color = colBlock;
			}
		}
		for (int i = 0; i < txtToColor.Length; i++) {
			if (color == true) {
				txtToColor [i].color = colOpen;
			} else {
				txtToColor [i].color = colBlock;
			}
		}
	}

	/// <summary>
	/// Matches the name exactly. Unknown names fall back to sprEnemy[0], and sprEnemy needs nine
	/// entries for the last name.
	/// </summary>
	Sprite SerchIcoEnemy(string name){
		Sprite _spr = sprEnemy [0];
		if (name == "Garry Buffalo") {
			_spr = sprEnemy [0];
		}
		if (name == "Terry Buffalo") {
			_spr = sprEnemy [1];
		}
		if (name == "Unt Misha") {
			_spr = sprEnemy [2];
		}
		if (name == "Zak") {
			_spr=sprEnemy [3];
		}
		if (name== "Wild Boar") {
			_spr=sprEnemy [4];
		}
		if (name=="Test Dummy") {
			_spr=sprEnemy [5];
		}
		if (name== "Stefany Glam") {
			_spr=sprEnemy [6];
		}
		if (name=="Jane Hooper") {
			_spr=sprEnemy [7];
		}
		if (name=="Fire Lady") {
			_spr=sprEnemy [8];
		}
		return _spr;
	}

	/// <summary>
	/// numMission also indexes sprLocation, so it must be within that array's range.
	/// </summary>
	public void UpdQuestPlashka (string state, string name, string location, string enemyName, int money, int level, int numMission){
		nameMission.text = lm.GetText (name);
		levelMission.text = level.ToString ();
		icoEnemy.sprite = SerchIcoEnemy (enemyName);
		objBtPlay.GetComponent<scrQuestButton> ().numQuest = numMission;
		icoLocation.sprite = sprLocation[numMission];
		enemyNameTxt.text = lm.GetText(enemyName);
		// Any state other than the three handled keeps the previous sprites, colors and button
		// text. Only the fields set above are updated.
		if (state == "Open") {
			bgFon.sprite = bgFon_Open;
			lineGame.sprite = line_Open;
			icoMoney.sprite = ico_money_on;
			moneyUp.text = money.ToString ();
			moneyUp.color = Color.green;
			levelMission.text = level.ToString ();
			levelMission.color = Color.white;
			icoBtPlay.sprite = btPlay_open;
			textBtPlay.text = lm.GetText("Play");
			textBtPlay.color = Color.white;
			objBtPlay.name = "Game";
			icoEnemy.color = Color.white;
			newColor (true);
		} else if (state == "Close") {
			bgFon.sprite = bgFon_Close;
			lineGame.sprite = line_Close;
			icoMoney.sprite = ico_money_off;
			moneyUp.text = money.ToString ();
			moneyUp.color = Color.grey;
			levelMission.text = level.ToString ();
			levelMission.color = Color.grey;
			icoBtPlay.sprite = btPlay_close;
			textBtPlay.text = lm.GetText("Lock");
			textBtPlay.color = Color.grey;
			objBtPlay.name = "GameOff";
			icoEnemy.color = Color.grey;
			newColor (false);
		} else if(state == "Completed"){
			Debug.Log ("Completed");
			bgFon.sprite = bgFon_Completed;
			lineGame.sprite = line_Completed;
			icoMoney.sprite = ico_money_on;
			// Integer division halves the reward shown for a completed mission: 25 shows as 12.
			moneyUp.text = (money/2).ToString ();
			moneyUp.color = Color.yellow;
			levelMission.text = level.ToString ();
			levelMission.color = Color.white;
			icoBtPlay.sprite = btPlay_open;
			textBtPlay.text = lm.GetText("Replay");
			textBtPlay.color = Color.white;
			objBtPlay.name = "Game";
			icoEnemy.color = Color.white;
			newColor (true);
		}
	}
}
