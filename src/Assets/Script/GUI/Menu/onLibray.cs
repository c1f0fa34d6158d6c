/*
 * Shows an in-game library of enemy entries from ContentStorage, either as a two-page grid of tile
 * buttons or as a detail view of one entry. Tapping a tile calls fSwitch, which copies that
 * entry's column of CS.Content into GCont and switches to the detail view. The arrow methods page
 * the grid or step between entries. The component starts disabled and is switched on or off by the
 * broadcast fBroadEnableMe message.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Menu/onLibray")]
public class onLibray : MonoBehaviour {

public GUISkin Hui;
public GUIStyle LabelStyle;
int MaxLevel,Page,Count,CountCont,i;
[HideInInspector]
public int Level;
Rect[] box = new Rect[1];
Rect[] butS = new Rect[6];
[Header("Content")]
public Rect[] rGCont;
GUIContent[] GCont;
ContentStorage CS;

bool LibrayOn;

	void Start () {

	CS = GetComponent<ContentStorage>();
	MaxLevel = CS.EnemyObject.Length;

	LabelStyle.fontSize = (int)(Screen.height * 0.09f);
	Hui.label.fontSize = (int)(Screen.height * 0.05f);

	fPosition();
	// Stays hidden until fBroadEnableMe(1) arrives.
	enabled = false;
	}

void fPosition () {
	box[0] = new Rect(0,0,500,320);

	i = 0;
	// Lays out a two-row, three-column grid of 160 px tiles with 10 px gaps in a 500x320 design
	// space before fPosition converts it.
	while (i < 2) {
		for (int j = 0; j < 3; j++) 
		{ butS[j + i * 3] = new Rect(j * 170,i * 160,160,160); } 
	i++;
	}

	butS = voidStore.fPosition(butS);
	box = voidStore.fPosition(box);

	rGCont = voidStore.fPosition(rGCont);
	Count = butS.Length;
	CountCont = rGCont.Length;

	GCont = new GUIContent[rGCont.Length];
	}

	void OnGUI () {
	
	GUI.skin = Hui;

	GUI.Box(box[0],string.Empty);

		if (!LibrayOn) {
		
		i = 0;
		while (i < Count) {
		// Tiles index entries as i + Page * Count, so with six tiles the first tile of page 1
		// opens entry 6.
		if (GUI.Button(butS[i],GCont[i])) { fSwitch(i + Page * Count); }
		i++;
		}
		}

		else
		{
		// In the detail view, field 0 is drawn as a stretched picture, field 1 as a large title,
		// and every later field as a plain label.
		GUI.DrawTexture (rGCont[0],GCont[0].image, ScaleMode.StretchToFill);
		GUI.Label (rGCont[1],GCont[1],LabelStyle);

			i = 2;
			while (i < CountCont) {
			GUI.Label (rGCont[i],GCont[i]);
			i++;
			}
		}
	}

	public void fSwitch (int i) {
	LibrayOn = true;
	Level = i;

	for (int j = 0; j < CountCont; j++)
	{
	// Column i of CS.Content holds every field of one entry, and row j is field j.
	GCont[j] = CS.Content[j,i];
	}
	}

	public void fArrowLeft () {

		if (!LibrayOn) {
		if (Page > 0) {Page--;}
		fContent();
		} 
		else 
		{
		if (Level > 0) {fSwitch(Level = Level - 1);} 
		}

}

	public void fArrowRight () {

		if (!LibrayOn) {
		// Only pages 0 and 1 exist, so the grid reaches at most two pages of Count entries.
		if (Page < 1) {Page++;}
		fContent();
		} 
		else 
		{
		if (Level < MaxLevel - 1) {fSwitch(Level = Level + 1);} 
		}
		}

	public void fBroadEnableMe(int i)
	{
	// Value 1 opens the grid on its current page, and any other value hides the library.
	if (i == 1) {enabled = true; LibrayOn = false; fContent();} else {enabled = false;}
	}

	void fContent () {

	for (int j = 0; j < Count; j++)
	{
	GCont[j] = CS.Content[0,j + Page * Count];
	}
	}

}
