/*
 * Builds tutorial text step by step. Each _addText call appends one line to textTutorA4, so
 * calling one twice adds its line twice, and _addText_Final replaces the whole text with newText.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrTextTutor_a4 : MonoBehaviour {

	public Text textTutorA4;

	private string addText_1 = "\n Bronze";
	private string addText_2 = "\n Silver";
	private string addText_3 = "\n Gold";

	public string newText = "All of it have a special abilities. But about it i telling you latter.";

	public void _addText_1(){
		
		textTutorA4.text += addText_1;

	}
	public void _addText_2(){

		textTutorA4.text += addText_2;
	}
	public void _addText_3(){
		
		textTutorA4.text += addText_3;
	}
	public void _addText_Final(){
		textTutorA4.text = newText;
	}
}
