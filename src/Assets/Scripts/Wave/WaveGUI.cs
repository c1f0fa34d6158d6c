/*
 * Draws a bottom-right Start button; clicking it broadcasts fNewWave, sends fStart with 17 to G
 * and hides itself.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Wave/WaveGUI")]
public class WaveGUI : MonoBehaviour {
	Rect rWave;
	GUISkin Hui;
	[HideInInspector]
	public bool Use;
	public GameObject G;
	
	void Start () {
		Storage S = GameObject.Find("Storage").GetComponent<Storage>();
		Hui = S.Hui;
		S.WGUI = this;
		int h = Screen.height;
		int w = Screen.width;
		
		// For a 1080-pixel-high screen, i = 162, giving a 324×162 button in the corner.
		int i = (int)(h * 0.15f);
		
		rWave = new Rect(w-i*2, h-i, i*2, i);
	}
	
	void OnGUI() {
		GUI.skin = Hui;
		
		if (!Use && GUI.Button (rWave, "Старт")) {
			gameObject.BroadcastMessage("fNewWave");
			if (G != null)
				G.SendMessage("fStart", 17);
			enabled = false;
		}
	}
}
