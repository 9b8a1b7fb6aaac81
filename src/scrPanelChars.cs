/*
 * Holds the characters panel references and, on Start, fills its Chars, Stats and Stack headings
 * with text looked up by key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scrPanelChars : MonoBehaviour {
	
	public GameObject boxChars;
	public Text colChars;
	public GameObject CharsInUser;
	public Text Chars, Stats, Stack;

	void Start () {
		Chars.text = managerGame.langM.GetText ("Chars");
		Stats.text = managerGame.langM.GetText ("Stats");
		Stack.text = managerGame.langM.GetText ("Stack");
	}
}
