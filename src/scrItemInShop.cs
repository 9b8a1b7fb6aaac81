/*
 * Holds one shop entry's UI references; on Start, fills the Buy and Sold labels with text looked
 * up by key.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrItemInShop : MonoBehaviour {

	public Text NameItem;
	public Text CoinItem;
	public Text InfoItem;
	public Image IcoItem;
	public GameObject buttonBuy;
	public GameObject Solid;
	public Text Buy;
	public Text Sold;
	void Start()
	{
		Buy.text = managerGame.langM.GetText ("Buy");
		Sold.text = managerGame.langM.GetText ("Sold");
	}
}
