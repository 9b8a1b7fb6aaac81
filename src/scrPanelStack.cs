/*
 * Keeps references to the stack and deck boxes and a card-count label. Start fills the panel's
 * labels with text fetched by key from managerGame.langM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scrPanelStack : MonoBehaviour {

	public GameObject boxStack;
	public GameObject boxDeck;

	public Text maxCard;
	//Languages
	public Text Chars;
	public Text Stats;
	public Text Stack;
	public Text StackSmall;
	public Text Deck;

	public Text Bronze;
	public Text Silver;
	public Text Gold;

	void Start(){
		//Languages
		Chars.text = managerGame.langM.GetText ("Chars");
		Stats.text = managerGame.langM.GetText ("Stats");
		Stack.text = managerGame.langM.GetText ("Stack");
		// StackSmall uses the same "Stack" key as Stack, so both always show the same string.
		StackSmall.text = managerGame.langM.GetText ("Stack");
		Deck.text = managerGame.langM.GetText ("Deck");

		Bronze.text = managerGame.langM.GetText ("Bronze");
		Silver.text = managerGame.langM.GetText ("Silver");
		Gold.text = managerGame.langM.GetText ("Gold");
	}
}
