/*
 * Pauses or resumes the game by setting Unity's Time.timeScale to 0 or 1 from the isStopGame flag,
 * and Update reapplies that flag every frame.
 */
using UnityEngine;

public class ScrTime : MonoBehaviour {

	private bool isStopGame;

	public void StopTime(){ //Frezz
		isStopGame = true;
		if (isStopGame == true){
	
			Time.timeScale = 0f;
		}

	}
	public void PlayTime(){ //Play
		 isStopGame = false;
		if (isStopGame == false){

			Time.timeScale = 1f;
		}
	}

	void Update () {
		if (isStopGame == true){
			Time.timeScale = 0f;
		}
		if (isStopGame == false){
			Time.timeScale = 1f;
		}
	}

	public void OnDis (){
		gameObject.SetActive (false);
	}
}
