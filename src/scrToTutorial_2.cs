/*
 * Finds the object named "Canvas" and calls openGame(0) on its managerGame component.
 * GameObject.Find returns null when no active object has that name, and the call then throws.
 */
using UnityEngine;

public class scrToTutorial_2 : MonoBehaviour {

	public void StartTutorial_2(){
		GameObject.Find ("Canvas").GetComponent<managerGame>().openGame(0);
	}
}
