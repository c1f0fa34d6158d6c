/*
 * Shows the end of a level once fEndGame has run: that call decides win or loss from the base's
 * health, unlocks the next level and enables the GUI, and the button reloads the scene, a level
 * further on a win.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/EndGame")]
public class EndGame : MonoBehaviour {

Storage S;
Rect[] butS = new Rect[2];
bool Win,Next;

	void Start () {
	S = GameObject.Find("Storage").GetComponent<Storage>();

	butS[0] = new Rect(150,100,200,100);
	butS[1] = new Rect(150,200,200,50);

	butS = voidStore.fPosition(butS);
	enabled = false;
	}

	void fEndGame () {
	Win = S.TheBase > 0;
	Next = Win && voidStore.LevelNum < voidStore.LevelMaximum;
	// Only a win on the highest unlocked level raises LevelMax: LevelNum 1 with LevelMax 1 and
	// LevelMaximum 2 stores MaxLevel 2.
	if (Next && voidStore.LevelNum == voidStore.LevelMax) { voidStore.LevelMax++; PlayerPrefs.SetInt("MaxLevel", voidStore.LevelMax); }
	enabled = true;
	}

	void OnGUI () {
	GUI.skin = S.Hui;

	GUI.Box(butS[0], Win ? "Победа" : "Поражение");

	if (GUI.Button(butS[1], Next ? "Следующий уровень" : "Заново")) 
		{
		if (Next) { voidStore.LevelNum++; }
		Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
