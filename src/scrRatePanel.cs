/*
 * Holds the rows of a rating table, each with a marker image, a name and a score. Start fills the
 * column headers with text fetched by key from managerGame.langM.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrRatePanel : MonoBehaviour {

	/// <summary>
	/// Serializable so each row's three fields can be set up in the Inspector as an element of
	/// RateUsers.
	/// </summary>
	[System.Serializable] public class BaseDataRate {
	public  Image imgIsUser;
	public Text NameUser;
	public Text scoreUser;
	}
	public BaseDataRate[] RateUsers;

	public Text Name;
	public Text Rate;

	void Start(){
		Name.text = managerGame.langM.GetText ("Name");
		Rate.text = managerGame.langM.GetText ("Rate");
	}
}
