/*
 * Holds static state shared by the menus: level counters, enemy names and descriptions, and two
 * helpers that map design-space rects to screen pixels. fPosition scales a 500-by-400 area to the
 * screen height and centres it horizontally. fPos uses a fixed scale of 1.5 and also centres
 * vertically.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Menu/voidStore")]
public class voidStore : MonoBehaviour {
public static int Ban = 0,
LevelNum,
LevelMax,
LevelMaximum;

/// <summary>
/// Index i here must match column i in ContentStorage, meaning the order of EnemyObject.
/// </summary>
public static string[] EnemyLabel = new string[12] {
"Walking meat",
"Just goblin",
"Previous player",
"Explosive dude",
"Angry bird", 
"Big dead worm",
"General raptor",
"Sausage racer",
"Headless support",
"Unknown",
"Little fairy",
"HEX-1000"};

public static string[] EnemyDescription = new string[12] {
"No force, no armor, no brain.\nBut move quickly.",
"Just kill it.",
"Players, who can't finish game, transform to this monster.",
"It's very fast bomb.\nDestroy this before its\ncontact with your tower.",
"Flying hot chick.\nUse Gun turret to destroy her.",
"Big problem with Big gun.\nLaser turret very effective\nagainst him.",
"Reptiloid from Nibiru. Lost leg in war from Alpha Centauri.\nHates lasers.",
"This hot dog is alive!\nExterminate for great justice!",
"This guy can heal enemies.\nKill him first.",
"Unknown object with 3X-Desintegrator.",
"Flying evil something.\nOnly Gun turret\ncan damage this.",
"Cyborg with\n100%-protection shields.\nUse explosion weapon,\nto destroy him."};

public static Rect[] fPosition (Rect[] butS)
	{
	int j = butS.Length;
	// Returns a new array and leaves the input unchanged.
	Rect[] TempButS = new Rect[j];
	// For a 1920-by-1080 screen, Xf is (1920 - 1350) / 2 = 285 and Yf is 2.7, so
	// Rect(125,320,125,80) becomes (622.5, 864, 337.5, 216). Xf goes negative when the screen is
	// narrower than 1.25 times its height.
	float Xf = (Screen.width - Screen.height * 1.25f) / 2;
	float Yf = Screen.height / 400f;

	for (int i = 0; i < j; i++)
	{
	TempButS[i] = new Rect(butS[i].x * Yf + Xf, butS[i].y * Yf, butS[i].width * Yf, butS[i].height * Yf);
	}

		return TempButS;
	}

public static Rect[] fPos (Rect[] butS)
	{
	int j = butS.Length;
	Rect[] TempButS = new Rect[j];
	float Xf = (Screen.width - Screen.height * 1.25f) / 2;
	float Yf = 1.5f;
	// Yt centres the 600 px scaled height, so a 1080-high screen gives 240.
	float Yt = (Screen.height - 600f)/2f;
	
	for (int i = 0; i < j; i++)
	{
	TempButS[i] = new Rect(butS[i].x * Yf + Xf, butS[i].y * Yf + Yt, butS[i].width * Yf, butS[i].height * Yf);
	}

		return TempButS;
	}

}
