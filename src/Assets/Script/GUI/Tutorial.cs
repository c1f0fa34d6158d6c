/*
 * Paged tutorial overlay in which each page shows a header and three pictures. Opening it sets
 * timeScale to 0 and disables the Storage-held components, and hiding it or passing the last page
 * restores both. It opens after Timer when OnStart is set, or through fStart.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Tutorial")]
public class Tutorial : MonoBehaviour {
	
public bool OnStart;
public float Timer;
public GUISkin Hui;
public GUIStyle lab;

public string[] Header;
public Texture[] Content;
public Rect[] Pos;
public Rect[] but;

int i,Page;
Storage S;

	// Use this for initialization
	void Start () {
	Pos = voidStore.fPosition(Pos);
	but = voidStore.fPosition(but);

	lab.fontSize = (int)(Screen.height * 0.08f);

	// This requires a scene object named "Storage".
	S = GameObject.Find("Storage").GetComponent<Storage>();
	if (OnStart) { Invoke("fOnStart", Timer); }

	enabled = false;
	}
	
	/// <summary>
	/// q is a delay in seconds.
	/// </summary>
	void fStart (int q)
	{Invoke("fOnStart", q);
	}

	void fOnStart () {
	fPause(0,false);
	enabled = true;
	}

void OnGUI () {
	GUI.skin = Hui;
	GUI.Box(Pos[4],string.Empty);

	GUI.Label(Pos[3],Header[Page],lab);

	i = 0;
	// Page p uses Content[3p] to Content[3p+2], so Content needs three textures per header. Pos
	// needs five rects: 0 to 2 for pictures, 3 for the header, and 4 for the backdrop.
	while (i < 3) { GUI.DrawTexture (Pos[i],Content[i + Page * 3], ScaleMode.StretchToFill); i++; }

	if (GUI.Button (but[0],"Скрыть")) { fSkip(); }
	if (GUI.Button (but[1],"Ок")) { fNext(); }

	}

	void fNext () {
	// On the last page, "Ок" closes the overlay the same way "Скрыть" does.
	if (Page < Header.Length-1) {Page++;} else {fSkip();}
}

	void fSkip () {
	fPause(1,true);
	enabled = false;
	}

	public void fPause (int t, bool s) {
	Time.timeScale = t;
	S.PC.enabled = s;
	S.SG.enabled = s;
	S.MGUI.enabled = s;
	// WGUI is only toggled when OnStart is set.
	if (OnStart) { S.WGUI.enabled = s; }
}

}
