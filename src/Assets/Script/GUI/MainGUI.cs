/*
 * Draws a three-box status bar across the top of the screen with the base value, money and enemy
 * count from the shared Storage, each with its tStatus icon. Start sizes fonts and boxes from
 * screen height. fRefresh then rebuilds the contents every quarter second, so OnGUI only draws
 * cached content.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/MainGUI")]
public class MainGUI : MonoBehaviour {
	
Storage S;
public Texture[] tStatus;
GUISkin Hui;
float fps;
Rect[] Head = new Rect[4];
GUIContent[] gCont = new GUIContent[3];
	
	void Start () {
		S = GameObject.Find("Storage").GetComponent<Storage>();
	Hui = S.Hui;
	int h = Screen.height;
	int w = (int)(h * 0.125f);
	Hui.box.fontSize = (int)(h * 0.045f);
	Hui.label.fontSize = (int)(h * 0.045f);
	Hui.button.fontSize = (int)(h * 0.09f);

	// Each box is 2.2 bar heights wide: at 800 px screen height the bar is 100 px tall and each
	// box is 220 px wide.
	int wh = (int)(w * 2.2f);
	Head[1] = new Rect(0,0,wh,w);
	Head[2] = new Rect(wh,0,wh,w);
	Head[3] = new Rect(wh + wh,0,wh,w);
	
	fRefresh();
	InvokeRepeating("fRefresh",0,0.25f);
	}
	
	public void fRefresh () {
		gCont[0] = new GUIContent(string.Empty + S.TheBase,tStatus[0]);
	gCont[1] = new GUIContent(string.Empty + S.Money,tStatus[1]);
	gCont[2] = new GUIContent(string.Empty + S.EnemyCount,tStatus[2]);
	}
	
	void OnGUI () {
		GUI.skin = Hui;
		GUI.Box(Head[1],gCont[0]);
		GUI.Box(Head[2],gCont[1]);
		GUI.Box(Head[3],gCont[2]);
	}
}
