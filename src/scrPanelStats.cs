/*
 * Holds scene references for the character stats panel: portrait, name, level, experience bar,
 * bonus rows, characteristic rows, item slots, the item-use panel and point-up objects. Awake
 * records the full width of the experience bar and the characteristic bars, and Start fills the
 * labels with text fetched by key from managerGame.langM.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrPanelStats: MonoBehaviour{

	public Image icoCharBig;
	public Text NameChar;
	public Text textLevelChar;
	//----------------EXP
	public Text textEXP;
	public Image LineExp;
	public float maxLineExp;
	//----------------Haracteristic
	public float maxLineHaracter;
	/// <summary>
	/// Serializable so each bonus row can be set up in the Inspector as one element of Bonuses.
	/// </summary>
	[System.Serializable] public class dbBonuse{
		public GameObject objBonus;
		public Text nameItem;
		public Text upBonuse;
		public Image upIcoBonuse;
		public Text timeBonuse;
	}
	public dbBonuse[] Bonuses;
	/// <summary>
	/// Serializable so each characteristic row's label, bars, block and plus text can be set up as
	/// one element of Haracteristic.
	/// </summary>
	[System.Serializable] public class dbHaracteristic{
		public Text ValueHaracteristic;
		public Image baseLine;
		public Image greenLine;
		public Image whiteBlock;
		public Text upPlus;
	}
	public dbHaracteristic[] Haracteristic;
	//---------------Items
	public GameObject BagItems;
	public GameObject[] SlotItems;
	public GameObject item;
	//------PanelItems
	public GameObject panelUseItem;
	public Image icoItemUse;
	public Text infoItem;
	public GameObject btUseItem;
	public GameObject btTakeOffItem;
	//------Ups

	public GameObject[] upPoint;
	public Text textPoint;

	//Languages
	public Text Chars;
	public Text Stats;
	public Text Stack;

	public Text Characteristics;
	public Text Items;
	public Text StatsBonuses;
	public Text Authority;
	public Text Impudence;
	public Text Luck;

	void Start(){
		//Languages
		Chars.text = managerGame.langM.GetText ("Chars");
		Stats.text = managerGame.langM.GetText ("Stats");
		Stack.text = managerGame.langM.GetText ("Stack");
		Characteristics.text = managerGame.langM.GetText ("Characteristics");
		Items.text = managerGame.langM.GetText ("Items");
		StatsBonuses.text = managerGame.langM.GetText ("StatsBonuses");
		Authority.text = managerGame.langM.GetText ("Authority");
		Impudence.text = managerGame.langM.GetText ("Impudence");
		Luck.text = managerGame.langM.GetText ("Luck");
	}

	/// <summary>
	/// Awake runs before Start and stores the bars' initial widths in public fields that other code
	/// can read. Haracteristic must have at least one element, or indexing [0] throws.
	/// </summary>
	void Awake(){
		maxLineExp = LineExp.rectTransform.rect.width;
		maxLineHaracter= Haracteristic [0].baseLine.rectTransform.rect.width;
	}
}
