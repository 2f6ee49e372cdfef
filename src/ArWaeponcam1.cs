/*
 * Draws a selection panel with IMGUI buttons that change which preview model is shown. Each of
 * five buttons activates one model and deactivates the other five in its group. A sixth button
 * switches back to the main camera and hides every model. Start hides all nine model objects, so
 * the screen begins empty. A click sound plays only when the SoundOn preference is exactly the
 * string True.
 */
using UnityEngine;
[System.Serializable]
public class ArWaeponcam1 : MonoBehaviour {
	public Texture armywepanmain;
	public GUISkin mySkin;
	
	/// <summary>
	/// SW and SH are read once in the constructor and never refreshed, so the button rectangles
	/// follow the screen size at construction while the drawn texture uses the live Screen values.
	/// </summary>
	private float SW;

	private float SH;
	//-------audio--------//
	public AudioClip buttonClick;
	public GameObject mainCam;
	//------------------------//
	public GameObject ArmyCam;
	public GameObject weaponCam;
	public GameObject ArmyCamera;
	
	//------weapon & soldier-------//
	public GameObject Heli;
	public GameObject Perashoot;
	public GameObject Jeeps;
	public GameObject Rocket;
	public GameObject Gun;
	public GameObject AK;
	public GameObject gunEnemy;
	public GameObject FlameThrougherEnemy;
	public GameObject RifleEnemy;
    public ArWaeponcam1()
    {
        SW = Screen.width;
        SH = Screen.height;
    }
	
	public virtual void  Start(){
		Heli.SetActive(false);
		Perashoot.SetActive(false);
			Jeeps.SetActive(false);
		AK.SetActive(false);
		Gun.SetActive(false);
		Rocket.SetActive(false);
		gunEnemy.SetActive(false);
		FlameThrougherEnemy.SetActive(false);
		RifleEnemy.SetActive(false);
	}
	
	public virtual void  Update(){
	}
	
	public virtual void  OnGUI(){
		GUI.DrawTexture(new Rect(Screen.width*0.68f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),armywepanmain);
		// Button width and height both scale with SH, so buttons keep their shape on any screen;
		// at 1280x720 this rect is x 128, y 72, width 216, height 72.
		if(GUI.Button(new Rect(SW*0.1f,SH*0.1f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[6])){
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
			// Besides swapping cameras, this hides all nine models, including AK, Gun and Rocket,
			// which none of the selection buttons ever activate.
			mainCam.SetActive(true);
			weaponCam.SetActive(false);
			ArmyCam.SetActive(false);
			Heli.SetActive(false);
			Perashoot.SetActive(false);
			Jeeps.SetActive(false);	
			AK.SetActive(false);
			Gun.SetActive(false);
			Rocket.SetActive(false);
			gunEnemy.SetActive(false);
			FlameThrougherEnemy.SetActive(false);
			RifleEnemy.SetActive(false);
		}
		
			
			// No selection button touches AK, Gun or Rocket, and none activates Perashoot; after
			// any of them, exactly one of Heli, Perashoot, Jeeps, gunEnemy, FlameThrougherEnemy
			// and RifleEnemy stays active.
			if(GUI.Button(new Rect(SW*0.71f,SH*0.25f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[0])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				Heli.SetActive(true);
				Perashoot.SetActive(false);
				Jeeps.SetActive(false);	
				gunEnemy.SetActive(false);
				FlameThrougherEnemy.SetActive(false);
				RifleEnemy.SetActive(false);
			}
			if(GUI.Button(new Rect(SW*0.81f,SH*0.35f,SH*0.4f,SH*0.2f),string.Empty,mySkin.customStyles[1])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
			Heli.SetActive(false);
			Perashoot.SetActive(false);
			Jeeps.SetActive(true);					gunEnemy.SetActive(false);
				FlameThrougherEnemy.SetActive(false);
				RifleEnemy.SetActive(false);
			}
			if(GUI.Button(new Rect(SW*0.71f,SH*0.45f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[4])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				Heli.SetActive(false);
				Perashoot.SetActive(false);
					Jeeps.SetActive(false);	
				gunEnemy.SetActive(true);
				FlameThrougherEnemy.SetActive(false);
				RifleEnemy.SetActive(false);
			}
			if(GUI.Button(new Rect(SW*0.81f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[3])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				Heli.SetActive(false);
				Perashoot.SetActive(false);
				Jeeps.SetActive(false);	
				gunEnemy.SetActive(false);
				FlameThrougherEnemy.SetActive(false);
				RifleEnemy.SetActive(true);
			}
			if(GUI.Button(new Rect(SW*0.71f,SH*0.65f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[5])){
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				Heli.SetActive(false);
				Perashoot.SetActive(false);
					Jeeps.SetActive(false);	
				gunEnemy.SetActive(false);
				FlameThrougherEnemy.SetActive(true);
				RifleEnemy.SetActive(false);
			}
		
	}
}
