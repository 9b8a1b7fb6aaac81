/*
 * Sets the AmelySay label at Start to the text stored under the AmelySay key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangvigeAmelySay : MonoBehaviour 
{
	public Text AmelySay;

	void Start () 
	{ AmelySay.text = managerGame.langM.GetText ("AmelySay"); }
}
