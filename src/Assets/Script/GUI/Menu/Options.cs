/*
 * Shows a credits box with a close button. It starts disabled, is enabled only by
 * fBroadEnableMe(2), and its close button broadcasts 3, which disables it again.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Menu/Options")]
public class Options : MonoBehaviour {
	
public GUISkin Hui;
Rect[] butS = new Rect[2];
string credits = "<color=#ffff00>АВТОРЫ:</color>\n"+
"<color=#00ff00>Программирование:</color>\ndev_author\n"+
"<color=#00ff00>3D модели:</color>\n"+
" dev_author \n models.example \n assetstore.unity3d.com \n"+
"<color=#00ff00>2D Иконки:</color>\n game-icons.net \n"+
"<color=#00ff00>Звук:</color>\n dev_author \n freesound.org \n\n"+
"<color=#ff0000>Издатель и спонсор:</color>\n"+
"Название вашей компании может быть здесь!\n\n" +
"<color=#00ffff>Контакты для связи:</color>\ndev_author@mail.example";

	// Use this for initialization
	void Start () {
	// This changes the shared GUISkin asset, so every user of Hui's box style gets this size. The
	// size is 4% of screen height, for example 720 px gives 28.
	Hui.box.fontSize = (int)(Screen.height * 0.04f);

	// Rects are in voidStore.fPosition design units, where the full area is 500 by 400.
	butS[0] = new Rect(0,0,500,350);
	butS[1] = new Rect(150,350,200,50);

	butS = voidStore.fPosition(butS);
	enabled = false;
	}

	void OnGUI () {
	GUI.skin = Hui;

	GUI.Box(butS[0],credits);

	if (GUI.Button(butS[1],"Закрыть")) { gameObject.BroadcastMessage("fBroadEnableMe", 3); }

	}
	
	void fBroadEnableMe(int i)
	{
	if (i == 2) {enabled = true;} else {enabled = false;}
	}
	
}
