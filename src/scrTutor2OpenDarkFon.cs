/*
 * Activates the assigned darckFon object when OpenDF is called.
 */
using UnityEngine;

public class scrTutor2OpenDarkFon : MonoBehaviour {

	public GameObject darckFon;

	public void OpenDF(){
		darckFon.SetActive (true);
	}
}
