/*
 * Draws the buy menu around a platform: four purchase buttons with prices placed around its screen
 * point, plus a close button in the middle. The first click on an option swaps its icon to OK and
 * shows its stats and range circle. A second click on that option buys it through Turret.fInst.
 * Button rects are rebuilt whenever the camera moves, and closing turns the platform's click
 * collider back on.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/GameGUI")]
public class GameGUI : MonoBehaviour
{
	Storage S;
	
	public GUIStyle LabelStyle;

	public Texture dmg;
	public Texture spm;
	public Texture pnetra;
	public Texture plow;
	
	public Texture[] texture;
	public Texture OK;
	Texture[] Tex = new Texture[4];

	GUISkin Hui;
	Rect[] but = new Rect[5];
	Rect[] rCost = new Rect[4];
	
	Vector2 Pos;
	Vector3 CamPos;

	int Q, i, j, w, h;

	bool window;
	Rect[] rCont = new Rect[5];
	GUIContent[] gCont = new GUIContent[4];

	Turret T;
	string Description;

	void Start()
	{
		S = GameObject.Find("Storage").GetComponent<Storage>();
		Hui = S.Hui;
		T = gameObject.GetComponent<Turret>();

		w = Screen.width;
		h = Screen.height;
		
		int sH = (int)(h * 0.125f);

		Q = (int)(h * 0.13f);
		LabelStyle.fontSize = (int)(h * 0.03f);

		// As i counts 3, 2, 1, the three stat boxes sit at x = w−6sH, w−4sH and w−2sH along the
		// bottom edge.
		for(j = 0, i = 3; j < 3; j++,i--) rCont[j] = new Rect(w - sH * 2 * i, h - sH, sH * 2, sH);
		rCont[3] = new Rect(w - sH * 6, h - sH * 2, sH * 6, sH);
		// rCont[3] is the backdrop row above them, and rCont[4] is inset a quarter sH to hold the
		// description.
		rCont[4] = new Rect(w - sH * 5.75f, h - sH * 2, sH * 5.5f, sH);

		fRect();
		fReset();
		// Stays hidden until Turret.OnMouseUp calls fEnableMe.
		fDisableMe();
	}

	void OnEnabled()
	{
		fCamPos();
	}

	void fCamPos()
	{
		CamPos = S.cam.transform.position;
	}

	void Update()
	{
		if(CamPos != S.cam.transform.position) fRect();
	}

	void OnGUI()
	{
		GUI.skin = Hui;
		GUI.depth = -1;

		for(i = 0; i < 4; i++)
		{
			if(S.WarMachine[i])
			{
				GUI.Box(rCost[i], T.TS[i].Cost + "$", S.boxStyle);

				// Only a selected (OK) button is greyed out when money is short, so options the
				// player can't afford can still be previewed.
				if(Tex[i] == OK)
				{
					if(S.Money < T.TS[i].Cost) GUI.enabled = false;
				}

				if(GUI.Button(but[i], Tex[i])) fButton(Tex[i], i);
				// Restores GUI.enabled so later controls are not greyed out as well.
				if(!GUI.enabled) GUI.enabled = true;
			}
		}
		if(GUI.Button(but[4], texture[4])) fDisableMe();
		if(window)
		{
			GUI.Box(rCont[3], string.Empty);
			GUI.Box(rCont[4], Description, LabelStyle);
			for(i = 0; i < 3; i++) GUI.Box(rCont[i], gCont[i]);
		}
	}

	void fRect()
	{
		Pos = S.cam.WorldToScreenPoint(transform.position);

		// The four buy buttons form a 2×2 grid around the turret's screen point. GUI y runs
		// downward, hence h − Pos.y.
		but[0] = new Rect(Pos.x - Q * 1.5f, h - Pos.y - Q * 1.5f, Q, Q);
		but[1] = new Rect(Pos.x - Q * 1.5f, h - Pos.y + Q * 0.5f, Q, Q);
		but[2] = new Rect(Pos.x + Q * 0.5f, h - Pos.y - Q * 1.5f, Q, Q);
		but[3] = new Rect(Pos.x + Q * 0.5f, h - Pos.y + Q * 0.5f, Q, Q);
		but[4] = new Rect(Pos.x - Q * 0.5f, h - Pos.y - Q * 0.5f, Q, Q);

		for(j = 0; j < 4; j++) rCost[j] = new Rect(but[j].x, but[j].y + Q * 0.85f, Q, Q * 0.7f);
		fCamPos();
	}

	void fReset()
	{
		for(int i = 0; i < 4; i++) Tex[i] = texture[i];
		window = false;
	}

	void fButton(Texture status, int num)
	{
		fReset();
		if(status != OK)
		{
			Tex[num] = OK;
			window = true;

			Description = T.TS[num].Description;
			gCont[0] = new GUIContent((string.Empty + (int)T.TS[num].Damage), dmg);
			gCont[1] = new GUIContent((string.Empty + T.TS[num].FireSPM), spm);
			if(num == 3) gCont[2] = new GUIContent((((int)(T.TS[num].Slow * 100)) + "%"), plow);
			else gCont[2] = new GUIContent((((int)(T.TS[num].Penetra * 100)) + "%"), pnetra);
			T.L.fRadius(true, T.TS[num].Distance);
		}
		else fInst(num);
	}

	void fInst(int num)
	{
		fDisableMe();
		fReset();
		T.fInst(num);
	}

	void fDisableMe()
	{
		enabled = false;
		T.bLider.enabled = true;
		T.L.fDeactive();
	}

	public void fEnableMe()
	{
		enabled = true;
		fReset();
	}
}
