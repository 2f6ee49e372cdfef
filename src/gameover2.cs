/*
 * Marks level3cleared in PlayerPrefs and shows a next-level panel once the enemy colliders under
 * Enemies are gone and mplayers is active in the hierarchy. Its buttons reload the running scene,
 * load scene 0, or load scene 5.
 */
using UnityEngine;

[System.Serializable]
public class gameover2 : MonoBehaviour {
	public GameObject Enemies;
	public GameObject mplayers;
	private bool enemiesDied;
	public AudioClip buttonClick;
	public GUISkin guiskins;
	public Texture NextLevelTexture;
	
	private float SW;
	private float SH;

    public gameover2()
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

			PlayerPrefs.SetString("level3cleared","true");
			PlayerPrefs.Save();
			// The panel spans 30% of the width and 90% of the height; the buttons stack inside it
			// at 20%, 44% and 70% of the height, giving next scene, scene 0 and replay from top to
			// bottom.
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),NextLevelTexture);
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[1])){
				Application.LoadLevel(Application.loadedLevel);
			}
		
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.44f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[2])){
					Application.LoadLevel(0);
			}
			if(GUI.Button (new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.2f), string.Empty,guiskins.customStyles[3])){
				Application.LoadLevel(5);
				}
		}
	}
}
