/*
 * Runs the pause menu: a pause toggle drawn at all times, and while paused the level label,
 * restart and quit buttons with a confirmation dialog, library buttons, a volume slider and a
 * level picker. fPause is the single switch that freezes time and audio, enables camera zoom, and
 * refreshes the status bar. Opening the library broadcasts fBroadEnableMe and disables this
 * component. The same message with value 3 restores it and the other GUIs.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/PauseController")]
public class PauseController : MonoBehaviour {

Storage S;
GUISkin Hui;

public GUIStyle BS;
public Texture[] bTexture;
Rect[] but = new Rect[7];
int SelectLevel;

Rect rectLevel;

Rect rSound;
bool bSound;
[HideInInspector]
public bool OnPause;

Rect[] rectMap = new Rect[3];
bool Sure,Map;
int sureInt;
[Header("Sure")]
public GUIStyle sureStyle;
public Texture sureCancel,sureOk;
public string[] sureString;
public Rect[] sureRect;
public CameraZoom CZ;

void Start () {
	
	S = GameObject.Find("Storage").GetComponent<Storage>();
	Hui = S.Hui;
	int h = Screen.height;
	int w = Screen.width;
	int wh = (int)(h * 0.125f);

	int wSt = (int)(h * 0.06f);
	sureStyle.fontSize = wSt;
	BS.fontSize = wSt;

	sureRect = voidStore.fPosition(sureRect);

	// Buttons are squares one eighth of the screen height: 0, 6, 4 and 3 run leftward along the
	// top row from the top-right corner, and 5, 1 and 2 run down the right edge.
	but[0] = new Rect(w - wh,0,wh,wh);
	but[1] = new Rect(w - wh,wh * 2,wh,wh);
	but[2] = new Rect(w - wh,wh * 3,wh,wh);
	but[3] = new Rect(w - wh * 4,0,wh,wh);
	but[4] = new Rect(w - wh * 3,0,wh,wh);
	but[6] = new Rect(w - wh * 2,0,wh,wh);
	but[5] = new Rect(w - wh,wh,wh,wh);

	rectMap[0] = new Rect(w - wh * 8,wh,wh,wh);
	rectMap[1] = new Rect(w - wh * 6,wh,wh * 5,wh);
	rectMap[2] = new Rect(w - wh * 7,wh,wh,wh);

	rectLevel = new Rect(0,wh,wh * 2.25f,wh);
	rSound = new Rect(w - wh * 2.75f,wh,wh/2,wh * 3);

	SelectLevel = voidStore.LevelNum;

	if (PlayerPrefs.HasKey("Volume")) {AudioListener.volume = PlayerPrefs.GetFloat("Volume");}
	}

	void Update () {
	
	if (Input.GetKeyDown("escape")) 
	{ 
		// Escape toggles pause based on the current time scale, the same test the pause button
		// uses.
		if (Time.timeScale > 0) { fPause(0,true); } else { fPause(1,false); }
	}
		}

	void OnGUI () {
	GUI.skin = Hui;
	GUI.depth = -1;

	if (GUI.Button(but[0],bTexture[0])) 
		{ if (Time.timeScale > 0) { fPause(0,true); } else { fPause(1,false); } }

	if (OnPause)
		{
		GUI.Box(rectLevel,"Уровень: " + voidStore.LevelNum);
		if (GUI.Button(but[1],bTexture[1])) { fSure(0,true);}
		if (GUI.Button(but[2],bTexture[2])) { fSure(1,true); }

		if (GUI.Button(but[3],bTexture[3])) { fLibray(1); }
		if (GUI.Button(but[6],bTexture[6])) { fLibray(2); }

		// The sound slider and the level map are mutually exclusive, so opening one closes the
		// other.
		if (GUI.Button(but[4],bTexture[4])) { if (Map) {Map = false;} bSound = !bSound; }

		if (GUI.Button(but[5],bTexture[5])) { S.fShowDown(); if (bSound) {bSound = false;} Map = !Map; }
		if (bSound) { AudioListener.volume = GUI.VerticalSlider(rSound,AudioListener.volume,0,1);}
		if (Map) {
			if (GUI.Button(rectMap[0],"-") && SelectLevel > 0) { SelectLevel--; }
			// Stores the chosen level before reloading the current scene, so the level loader
			// instantiates that street on the next load.
			if (GUI.Button(rectMap[1],"Начать уровень: " + SelectLevel, BS)) { voidStore.LevelNum = SelectLevel; fUnstop(Application.loadedLevelName); }
			if (GUI.Button(rectMap[2],"+") && SelectLevel < voidStore.LevelMax) { SelectLevel++; }
			}

		if (Sure) 
			{ 
			GUI.Box(sureRect[0],string.Empty);
			GUI.Label(sureRect[1],sureString[sureInt],sureStyle);
			if (GUI.Button(sureRect[2],sureCancel)) { fSure(0,false); }
			// sureInt 0 confirms a restart of the current scene, and 1 quits the application.
			if (GUI.Button(sureRect[3],sureOk)) { if (sureInt == 0) { fUnstop(Application.loadedLevelName); } else { Application.Quit(); } }
			}
		}
	}
	
/// <summary>
/// Records which confirmation to show (0 restart, 1 quit) and whether the dialog is open.
/// </summary>
void fSure (int i,bool s) {
	S.fShowDown();
	Sure = s;
	sureInt = i;
	}

	void fPause (int t, bool s){
	Time.timeScale = t;
	OnPause = s;
	CZ.enabled = s;
	S.WGUI.Use = s;
	S.MGUI.fRefresh();
	// Volume is saved to PlayerPrefs only when unpausing, so slider changes made during the pause
	// persist.
	if (!s) { PlayerPrefs.SetFloat("Volume",AudioListener.volume);}	
	AudioListener.pause = s;
}

	void fUnstop (string l) {
	fPause(1,false);
	// Time is restored to normal speed before loading, so the new scene does not start frozen.
	Application.LoadLevel (l);
}
	
	void fLibray (int j){
	// Message 1 opens the library grid, and 2 goes to other receivers. This component reacts only
	// to 3, which the broadcast also reaches.
	gameObject.BroadcastMessage("fBroadEnableMe", j); 
	CZ.enabled = false;
	S.MGUI.enabled = false;
	S.SG.enabled = false;
	S.fShowDown();
	enabled = false;
	}
	
	/// <summary>
	/// Re-enables this component, camera zoom, the status bar and the super-weapon bar when a
	/// library closes with value 3.
	/// </summary>
	void fBroadEnableMe (int i) {
	if (i == 3) {CZ.enabled = true;
	S.MGUI.enabled = true;
	S.SG.enabled = true;
	enabled = true;}
	}

	void OnApplicationQuit () {
	PlayerPrefs.Save();
	}
	
}
