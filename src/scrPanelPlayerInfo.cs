/*
 * Player info panel references; Awake records the experience bar's full width in maxLineExp.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrPanelPlayerInfo : MonoBehaviour {

	[System.Serializable]
	public class blockBufs{
		public GameObject slotBuff;
		public Image icoBaff;
		public GameObject stackBufs;
		public Text XstackBufs;
		public Text timeBufs;
	}
	public Image icoChar;
	public Text NameChar, textLevelChar, textEXP;
	public Image LineExp;
	public float maxLineExp;
	public blockBufs[] buffs;
	private LangManager lm;
	
	/// <summary>
	/// maxLineExp is the bar's full-width reference; since it is public, any value set in the
	/// Inspector is overwritten here.
	/// </summary>
	void Awake () {
		maxLineExp = LineExp.rectTransform.rect.width;
	}
}
