/*
 * Shows a level-complete panel once no CapsuleCollider remains under Enemies while mplayers is
 * active, and records level1cleared in PlayerPrefs. It offers three buttons: replay the current
 * scene, load scene 0, or load scene 3.
 */
using UnityEngine;

[System.Serializable]
public class gameover : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public GUISkin guiskins;
	public Texture NextLevelTexture;
	
	private float SW;
	private float SH;

    public gameover()
    {
        SW = Screen.width;
        SH = Screen.height;
    }
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// GetComponentsInChildren without includeInactive counts Enemies itself and skips inactive
		// objects, so the count reaches zero once every collider is destroyed or its object is
		// deactivated; enemiesDied is never reset to false.
		if(Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && mplayers.activeInHierarchy){
			enemiesDied =true;
		}
	}
	
	public virtual void OnGUI () {
		if(enemiesDied == true){

			PlayerPrefs.SetString("level1cleared","true");
			PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.44f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
					Application.LoadLevel(0);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[3])){
				Application.LoadLevel(3);
			}	
		}
	}
}
