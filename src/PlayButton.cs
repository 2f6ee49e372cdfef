/*
 * Draws an immediate-mode main menu with a title, a panel of buttons, a settings dialog with music
 * and sound toggles, and a quit confirmation. Three flags choose what OnGUI draws each frame.
 * isQuit is flipped by the Escape key in Update and takes priority over the others; otherwise
 * isSetting shows the settings dialog, and the main panel appears only when both isSetting and
 * isHelp are false. Music and sound choices are stored in PlayerPrefs as the strings "True" and
 * "False": Start normalises them, the settings buttons flip them, and Update maps MusicOn to the
 * global listener volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayButton : MonoBehaviour{
	public Texture background;
	public Texture MainTitle;
	public Texture GameMenuBack;
	public GUISkin mySkin;
	
	private Texture missionBtn;
	private Texture musicOnText;
	private Texture musicOffText;
	private Texture texShare;
	private Texture texApp;

	private Texture texSoundOn;
	private Texture texSoundOff;
	private Texture texQuit;
	private Texture texTryMe;

	private Texture texDialogue;
	private Texture texCancel;
	private Texture texHelp;

	/// <summary>
	/// Screen size is captured once, when the component is constructed; the button rectangles scale
	/// from these values, while the title, panel and background read Screen on every frame.
	/// </summary>
	private float SW;
	private float SH;


	private bool isQuit;
	private bool istexTryMe;

	public bool isSetting;
	public bool isHelp;
	public AudioClip buttonClick;
	private Rect rectTryMe;

	public PlayButton() {
		SW = Screen.width;
		SH = Screen.height;
		istexTryMe = true;
		// A square whose side is 25.6% of screen height, anchored at the bottom-left; at 1080 px
		// high it is about 276.5 px wide and starts at y 803.5.
		rectTryMe = new Rect (0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
	}
		public virtual void Start() {
		// Any stored value other than exactly "False", including a missing key (which reads as an
		// empty string), is rewritten as "True", so both settings default to on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}

		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
		LoadMyResources ();
	}
		public virtual void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isQuit = !isQuit;
		}
		// Volume is reapplied every frame, so a music toggle in the settings dialog takes effect
		// on the next Update.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			AudioListener.volume = 1;
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			AudioListener.volume = 0;
		}
	}
		public virtual void OnGUI() {
		GUI.skin = mySkin;
		
	
		
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);
		
		if(isQuit==false){
			if(isSetting==false && isHelp==false){
				GUI.DrawTexture( new Rect( Screen.width * 0.01f ,Screen.height *0.05f , Screen.width * 0.6f,  Screen.height * 0.35f ),MainTitle);
				
				//menu btn
				GUI.DrawTexture(new Rect( Screen.width *0.68f ,Screen.height *0.05f , Screen.width * 0.3f ,  Screen.height * 0.9f ),GameMenuBack);
				// Width and height both scale from SH, so buttons keep their shape on any aspect
				// ratio; on 1920x1080 this one sits at x 1363.2 and is 324 by 108 px.
				if( GUI.Button(new Rect( SW * 0.71f ,SH * 0.25f , SH * 0.3f ,  SH * 0.1f ) , string.Empty ,mySkin.customStyles[0])){
					// The click sound plays only when SoundOn is "True".
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{audio.PlayOneShot(buttonClick,2);}
					StartCoroutine(Load());
					Application.LoadLevel(1);
				}
				if( GUI.Button(new Rect( SW * 0.81f ,SH * 0.46f , SH * 0.3f ,  SH * 0.1f ) ,string.Empty ,mySkin.customStyles[3])){
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{audio.PlayOneShot(buttonClick,2);}
					isSetting = true;
				}
				if( GUI.Button(new Rect( SW * 0.71f ,SH * 0.67f , SH * 0.3f ,  SH * 0.1f ) , string.Empty ,mySkin.customStyles[7])){
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{audio.PlayOneShot(buttonClick,2);}
					Application.OpenURL("https://play.google.com/store/apps/developer?id=NorraRo");
				}
			}
			else if(isSetting){
				GUI.DrawTexture (new Rect( SW * 0.25f ,SH * 0.3f , SW * 0.5f ,  SH * 0.421f ),texDialogue);
				if(GUI.Button (new Rect(SW * 0.72f , SH * 0.255f, SH * 0.09f,SH * 0.09f), texCancel ,mySkin.customStyles[2])){
					isSetting=false;
				}
				// The button texture shows the current state; a click stores the opposite value
				// and saves it immediately.
				if(PlayerPrefs.GetString("MusicOn") == "True")
				{
					if(GUI.Button (new Rect(SW * 0.3f, SH * 0.48f, SH * 0.3f,SH * 0.1f), musicOnText ,mySkin.customStyles[2])){
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
					}
				}
				else if(GUI.Button (new Rect(SW * 0.3f, SH * 0.48f, SH * 0.3f,SH * 0.1f), musicOffText ,mySkin.customStyles[2])){
					audio.PlayOneShot(buttonClick,2);
					PlayerPrefs.SetString("MusicOn","True");
					PlayerPrefs.Save();
				}
				
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					if(GUI.Button (new Rect(SW * 0.53f, SH * 0.48f, SH * 0.3f,SH * 0.1f),texSoundOn ,mySkin.customStyles[2])){
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
					}
				}
				else if(GUI.Button (new Rect(SW * 0.53f, SH * 0.48f, SH * 0.3f,SH * 0.1f),texSoundOff ,mySkin.customStyles[2])){
					audio.PlayOneShot(buttonClick,2);
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
				}
			}
		}
		else
		{
			GUI.DrawTexture (new Rect( SW * 0.25f ,SH * 0.3f , SW * 0.5f ,  SH * 0.421f ),texQuit);
			// Both buttons sit at 61% of screen height (0.33 + 0.28); the left one exits the
			// application, and the right one returns to the menu by clearing isQuit.
			if(GUI.Button (new Rect( SW * 0.269f , SH * 0.33f + SH * 0.28f, SH * 0.15f,SH * 0.08f), string.Empty ,mySkin.customStyles[2])){
				Application.Quit();
			}
			if(GUI.Button (new Rect( SW * 0.65f , SH * 0.33f + SH * 0.28f, SH * 0.15f,SH * 0.08f), string.Empty ,mySkin.customStyles[2])){
				isQuit = false;
			}			
		}
	}
		/// <summary>
		/// Each texture is looked up by name under a Resources folder and cast to Texture.
		/// </summary>
		public virtual void LoadMyResources() {
			missionBtn = (Texture)Resources.Load("Play", typeof(Texture));
			musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
			musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture)); 
			texShare = (Texture)Resources.Load("Share_Btn", typeof(Texture));
			texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
			
			texSoundOn = (Texture)Resources.Load("Sound_On_Btn", typeof(Texture));
			texSoundOff = (Texture)Resources.Load("Sound_Off_Btn", typeof(Texture));
			texQuit = (Texture)Resources.Load("texQuit", typeof(Texture));
			texTryMe = (Texture)Resources.Load("texTryMe" , typeof(Texture));
			
			texDialogue = (Texture)Resources.Load("Dialogue", typeof(Texture));
			texCancel = (Texture)Resources.Load("cancel", typeof(Texture));
			texHelp = (Texture)Resources.Load("texHelp", typeof(Texture));
	}
		/// <summary>
		/// Shows the large handheld activity indicator, then yields once with a zero-second wait.
		/// </summary>
		public virtual IEnumerator Load() {
		 	Handheld.SetActivityIndicatorStyle( AndroidActivityIndicatorStyle.Large );
   			Handheld.StartActivityIndicator();
		    yield return new WaitForSeconds(0);
	}
		public virtual void Main() {
	}
}
