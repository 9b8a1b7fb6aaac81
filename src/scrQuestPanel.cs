/*
 * Holds the mission objects and a dialogue object. Start fills three dialogue lines with text
 * fetched by key from managerGame.langM.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrQuestPanel: MonoBehaviour {

	public GameObject[]Missions;

	//Languages
	public Text NastavnikSey_1;
	public Text NastavnikSey_2;
	public Text NastavnikSey_3;
	public GameObject ReplicNastavnik;

	void Start(){
		//Languages
		NastavnikSey_1.text = managerGame.langM.GetText ("NastavnikSey_1");
		NastavnikSey_2.text = managerGame.langM.GetText ("NastavnikSey_2");
		NastavnikSey_3.text = managerGame.langM.GetText ("NastavnikSey_3");
	}

}
