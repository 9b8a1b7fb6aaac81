/*
 * Library panel: holds per-lot UI groups and, on Start, fills every heading and each label in the
 * repeated arrays with text looked up by key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class scrPanelLibrary : MonoBehaviour {

	/// <summary>
	/// Serializable so each lot's widgets can be assigned in the Inspector as an element of
	/// lotsLibrary.
	/// </summary>
	[System.Serializable]
	public class dataLotLibrary{
		public GameObject lotObj;
		public Text textTime;
		public GameObject btBuyLot;
		public GameObject btSpeedUpLot;
		public Text cointBuy;
		public Text cointSpeedUp;
		public GameObject banerLock;
	}
	public dataLotLibrary[] lotsLibrary;
	public GameObject labPrize;
	public Image Card, Figure;
	public Text Library;
	public Text[] BookofFlow, Contained1randomcard;
	public Text Librarymanagement;
	public Text[] Lock;
	public Text[] Buy;
	public Text[] SpeedUp;
	void Start () {
		Library.text = managerGame.langM.GetText ("Library");
		// Every Text in an array gets the same string; an empty array leaves nothing set.
		foreach (Text item in BookofFlow) {
			item.text = managerGame.langM.GetText ("BookofFlow");
		}
			
		foreach (Text item in Contained1randomcard) {
			item.text = managerGame.langM.GetText ("Contained1randomcard");
		}
		Librarymanagement.text = managerGame.langM.GetText ("Librarymanagement");
		foreach (Text item in Lock) {
			item.text = managerGame.langM.GetText ("Lock");
		}
		foreach (Text item in Buy) {
			item.text = managerGame.langM.GetText ("Buy");
		}
		foreach (Text item in SpeedUp) {
			item.text = managerGame.langM.GetText ("SpeedUp");
		}
	}

}
