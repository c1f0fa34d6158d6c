/*
 * Draws four image buttons for the library menu, laid out through voidStore.fPosition. It stays
 * hidden until an fBroadEnableMe broadcast carries 1. Two buttons switch menus, and two page
 * through onLibray.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Menu/Libray")]
public class Libray : MonoBehaviour {

public GUISkin Hui;
public Texture[] bTexture;
int Count,i;
Rect[] butS = new Rect[4];
onLibray OL;

void Start () {
	
	OL = GetComponent<onLibray>();

	fPosition();
	enabled = false;
	}

void fPosition()
	{
	i = 0;
	// Base layout in design units: 125-wide slots at x 0 to 375, y 320. bTexture needs four
	// textures.
	while (i < 4) { butS[i] = new Rect(i * 125,320,125,80); i++; }
	butS = voidStore.fPosition(butS);
	Count = butS.Length;
	}

void OnGUI () {
	GUI.skin = Hui;

	i = 0;
	while (i < Count) {
	if (GUI.Button(butS[i],bTexture[i])) { fSwitch(i); }
	i++;
	}
	}

void fSwitch(int i)
	{
	switch (i)
		{
	case 0:
		// Value 3 matches neither this menu (1) nor Options (2), so both hide.
		gameObject.BroadcastMessage("fBroadEnableMe", 3);
		break;
	case 1:
		gameObject.BroadcastMessage("fBroadEnableMe", 1);
		break;
	case 2:
		OL.fArrowLeft();
		break;
	case 3:
		OL.fArrowRight();
		break;
		}
	}
	
void fBroadEnableMe(int i)
	{
	if (i == 1) {enabled = true;} else {enabled = false;}
	}

}
