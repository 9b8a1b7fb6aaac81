/*
 * Holds the three resource counter labels shown in the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrPanelResurs : MonoBehaviour {
	
	public Text textBaks, textTicket, textReal;
}
