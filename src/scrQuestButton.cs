/*
 * Carries a quest number on a button object. scrQuestPlashka.UpdQuestPlashka writes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrQuestButton : MonoBehaviour{

	public int numQuest;
}
