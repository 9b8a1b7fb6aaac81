/*
 * Holds scene references for the shop panel: section containers and their tabs, a timer, auction
 * item fields, shop objects and text labels. Start fills the labels with text fetched by key from
 * managerGame.langM.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrPanelShop : MonoBehaviour {

	public GameObject StaffConteyner;
	public GameObject CharsConteyner;
	public GameObject RealmsConteyner;

	public GameObject vkladkaStaffConteyner;
	public GameObject vkladkaCharsConteyner;
	public GameObject vkladkaRealmsConteyner;

	public Text TimerText;

	public Text aukNameItem;
	public Text aukCoinItem;
	public Text aukInfoItem;
	public Image aukIcoItem;
	public GameObject aukbuttonBuy;

	public GameObject itemInShop;
	public GameObject charInShop;
	public GameObject ComingSoon;
	public GameObject Moped;
	public GameObject ShopAnim;


	public Text Buy;
	public Text[] Reals;
	public Text[] Chars;
	public Text[] Staff;

	/// <summary>
	/// Every Text in an array gets the same string, so any number of copies of a label can be
	/// placed.
	/// </summary>
	void Start(){
		//Languages
		foreach (Text txt in Reals)
		{
			txt.text = managerGame.langM.GetText ("Reals");
		}
		foreach (Text txt in Chars)
		{
			txt.text = managerGame.langM.GetText ("Chars");
		}
		Buy.text = managerGame.langM.GetText ("Buy");
		foreach (Text txt in Staff)
		{
			txt.text = managerGame.langM.GetText ("Staff");
		}
	}
}
