/*
 * Once Enemies has no active CapsuleCollider and mplayers is active, a latched flag makes OnGUI
 * save level5cleared and draw a panel. The panel's buttons replay this scene, load scene 0, or
 * load scene 7.
 */
using UnityEngine;

[System.Serializable]
public class gameover4 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public Texture NextLevelTexture;
	public GUISkin guiskins;
	
	private float SW;
	private float SH;

    public gameover4()
    {
        SW = Screen.width;
        SH = Screen.height;
    }
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Because of the activeInHierarchy check, the panel cannot appear while mplayers or any of
		// its parents is inactive, even with no enemies left.
		if(Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && mplayers.activeInHierarchy){
			enemiesDied =true;
		}
	}
	
	public virtual void OnGUI () {
		if(enemiesDied == true){
			PlayerPrefs.SetString("level5cleared","true");
			PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
					Application.LoadLevel(0);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[3])){
				// LoadLevel takes a build index, so scene 7 must be the next level in the build
				// settings.
				Application.LoadLevel(7);
			}
		}
	}
}
