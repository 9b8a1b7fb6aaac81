/*
 * Holds one owned item's UI references and inventory slot; on Start, fills the Sell label by key.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrItemObject : MonoBehaviour {

	public Text infoItem;
	public Text coinToSell;
	public Image icoItem;
	public GameObject buttonSell;
	public int slotInChar;
	public string NameItem;
	public Text Sell;

	void Start () {
		Sell.text = managerGame.langM.GetText ("Sell");
	}
}
