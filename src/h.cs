/// <summary>
/// Draws a full-screen background, a corner button that loads scene 0, and two stacked styled
/// buttons while comming1 is set. The constructor sets comming2, Update copies it into comming1,
/// and delays, scheduled one second after each drawing pass, clears comming1.
/// </summary>
[System.Serializable]
public class h : UnityEngine.MonoBehaviour {
    public bool comming1;
    public bool comming2;
    public UnityEngine.Texture bg;
    public UnityEngine.GUISkin mySkin;
    public h() => comming2 = true;
    public virtual void Start() {
    }
    public virtual void Update() {
        // comming2 is never cleared here, so comming1 is raised again on the next frame even after
        // delays clears it.
        if (comming2) comming1 = true;
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), bg);
        // The button fills the screen's right fifth, starting 30% down; clicking it loads build
        // index 0.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.2f), string.Empty, mySkin.customStyles[2])) UnityEngine.Application.LoadLevel(0);
        if (comming1) {
            UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.2f, UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.4f), string.Empty, mySkin.customStyles[4]);
            Invoke("delays", 1f);
            UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.2f, UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.4f), string.Empty, mySkin.customStyles[5]);
        }
    }
    public virtual void delays() => comming1 = false;
}
