/*
 * Detects that every active CapsuleCollider under Enemies is gone while mplayers is active, then
 * keeps showing a completion panel each GUI pass. It saves level4cleared and offers replay, scene
 * 0 and scene 6.
 */
using UnityEngine;

[System.Serializable]
public class gameover3 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public Texture NextLevelTexture;
	public GUISkin guiskins;
	
	private float SW;
	private float SH;

    public gameover3()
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
			PlayerPrefs.SetString("level4cleared","true");
			PlayerPrefs.Save();
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			// Application.loadedLevel is the build index of the running scene, so this button
			// restarts the level from scratch.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			// This middle button sits at 45% of the height rather than 44%, which shifts it
			// slightly lower.
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.45f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
					Application.LoadLevel(0);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[3])){
				Application.LoadLevel(6);
			}
		}
	}
}
