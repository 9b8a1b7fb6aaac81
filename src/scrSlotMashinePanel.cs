/*
 * Holds references for the slot machine panel: three animator objects, three slot objects, icon
 * positions, a prize value, reward sprites, a run button and audio clips. Its only behavior is
 * filling the Watchavideo label from managerGame.langM on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrSlotMashinePanel : MonoBehaviour{

	//_______________________SaveDbStringBonus
	public Image bonusImage;
	public Text bonusText;
	
	public GameObject SlotMashine_1_Animator;
	public GameObject SlotMashine_2_Animator;
	public GameObject SlotMashine_3_Animator;

	public GameObject SlotMashine_1;
	public GameObject SlotMashine_2;
	public GameObject SlotMashine_3;

	public float[] positionIco;
	public int prize;

	//_______________________ViewReward
	public GameObject ButtonRun;
	public Sprite x2ico;
	public Sprite x3ico;
	public Sprite x4ico;
	public Sprite coin500ico;
	public Sprite coin100ico;
	//_______________________Soundfx
	public AudioSource auSourSlotMashine;
	public AudioClip SlotRoll;
	public AudioClip SlotEnding;
	public AudioClip SlotPut;

	//languages
	public Text Watchavideo;

	void Start(){
		Watchavideo.text = managerGame.langM.GetText ("Watchavideo");
	}
	
}
