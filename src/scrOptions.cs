/*
 * Options panel that pauses the game while active, toggles music and sound mute flags saved in
 * PlayerPrefs, and mirrors them onto icons, labels and mixer volumes. Each toggle saves the flag,
 * then calls UpdateAudio; CloseOptions resumes time and hides the panel.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class scrOptions : MonoBehaviour {
	
	public AudioMixer auMix;
	
	public Sprite onMusic, offMusic, onSound, offSound;
	public Text textMusic, textSound, Ach, GameNews;
	public bool MusicMute, SoundMute;
	public Image Music, Sound;
	void Start () {
		Ach.text = managerGame.langM.GetText ("Ach");
		GameNews.text = managerGame.langM.GetText ("GameNews");
		loadOption ();
	}
	/// <summary>
	/// Reasserts the pause every frame while enabled; once CloseOptions deactivates the object,
	/// Update stops running, so timeScale 1 holds.
	/// </summary>
	void Update(){
		Time.timeScale = 0;
	}
	
	public void loadOption(){
		Time.timeScale = 0;
		// Stored as an int: absent or 0 means unmuted, any other value means muted.
		MusicMute = PlayerPrefs.GetInt ("MusicMute",0)==0?false:true;
		SoundMute = PlayerPrefs.GetInt ("SoundMute",0)==0?false:true;
		UpdateAudio ();
	}
	public void setMusic (){
		MusicMute = !MusicMute;
		PlayerPrefs.SetInt ("MusicMute",MusicMute?1:0);
		UpdateAudio ();
	}
	public void setSFX (){
		SoundMute = !SoundMute;
		PlayerPrefs.SetInt ("SoundMute",SoundMute?1:0);
		UpdateAudio ();
	}
	private void UpdateAudio(){
		Music.sprite = MusicMute?offMusic:onMusic;
		Sound.sprite = SoundMute?offSound:onSound;
		textMusic.text = MusicMute?managerGame.langM.GetText("Music Off"):managerGame.langM.GetText ("Music On");
		textSound.text = SoundMute?managerGame.langM.GetText("Sfx Off"):managerGame.langM.GetText("Sfx On");

		// -80 dB silences the exposed mixer parameter; 0 leaves it at unity gain.
		auMix.SetFloat ("Music",MusicMute?-80:0);
		auMix.SetFloat ("SFX",SoundMute?-80:0);
	}
	public void CloseOptions (){
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
	
	public void Link_FB(){
		Application.OpenURL ("https://www.facebook.com/obtenix.club/");
	} 
	
	public void Link_Insta(){
		Application.OpenURL ("https://www.instagram.com/obtenix.club/");
	}
	
	public void Link_Twit(){
		Application.OpenURL ("https://twitter.com/3dudeclub");
	}
	
	public void Link_VK(){
		Application.OpenURL ("https://twitter.com/3dudeclub");
	}
}
