/*
 * Latches enemiesDied when no active CapsuleCollider is left under Enemies and mplayers is active.
 * Each OnGUI pass then saves level7cleared and draws a panel with replay, scene 0 and scene 9
 * buttons.
 */
using UnityEngine;

[System.Serializable]
public class gameover6 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public Texture NextLevelTexture;
	public GUISkin guiskins;
	
	private float SW;

	private float SH;

    public gameover6()
    {
        SW = Screen.width;
        SH = Screen.height;
    }
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && mplayers.activeInHierarchy){
			enemiesDied =true;
		}
	}
	
	public virtual void OnGUI () {
		if(enemiesDied == true){

			// The key is saved inside OnGUI, so it is written on every GUI event for as long as
			// the panel is shown.
			PlayerPrefs.SetString("level7cleared","true");
			PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[0])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
					Application.LoadLevel(0);
			}
			// Across these classes, clearing level N loads build index N plus 2, so after level 7
			// this loads scene 9.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
				Application.LoadLevel(9);
			}
		}
	}
}
