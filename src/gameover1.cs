/*
 * Waits until Enemies holds no active CapsuleCollider while mplayers is active, then sets a flag
 * that is never cleared. From then on, OnGUI saves level2cleared and draws a panel with replay,
 * scene 0 and scene 4 buttons.
 */
using UnityEngine;

[System.Serializable]
public class gameover1 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public GUISkin guiskins;
	public Texture NextLevelTexture;
	
	private float SW;
	private float SH;

    public gameover1()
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

            // OnGUI runs for every GUI event, so while enemiesDied is true this key is written and
            // saved again on each call, not just once.
            PlayerPrefs.SetString("level2cleared", "true");
            PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.44f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
					Application.LoadLevel(0);
			}
			// The top button sits at 20% of the screen height and loads build index 4, the scene
			// after this level.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[3])){
				Application.LoadLevel(4);
			}
			}
		}
}
