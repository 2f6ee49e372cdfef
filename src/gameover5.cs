/*
 * Shows a level-complete panel after the last active CapsuleCollider under Enemies disappears
 * while mplayers is active, and stores level6cleared. Its buttons replay the current scene, load
 * scene 0, or load scene 8.
 */
using UnityEngine;

[System.Serializable]
public class gameover5 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public Texture NextLevelTexture;
	public GUISkin guiskins;
	
	private float SW;

	private float SH;

    public gameover5()
    {
        SW = Screen.width;
        SH = Screen.height;
    }
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The flag latches once set, so respawned colliders or a later deactivation of mplayers do
		// not hide the panel.
		if(Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && mplayers.activeInHierarchy){
			enemiesDied =true;
		}
	}
	
	public virtual void OnGUI () {
		if(enemiesDied == true){
			PlayerPrefs.SetString("level6cleared","true");
			PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			// The button styles here are indices 0, 1 and 2 for replay, scene 0 and next, one
			// lower than the 1, 2 and 3 used by the earlier levels' panels.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[0])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
					Application.LoadLevel(0);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
				Application.LoadLevel(8);
			}
		}
	}
}
