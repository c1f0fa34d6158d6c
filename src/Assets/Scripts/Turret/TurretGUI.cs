/*
 * Draws the upgrade and sell menu for an installed turret, following the buy menu's pattern: a
 * first click marks a button OK and previews the upgraded stats or the sell price. A second click
 * applies it through Turret.fUP or Turret.fInst. While the menu is open, a left click on a
 * collider in layerMask, within range and not tagged Shield, becomes the turret's target.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/TurretGUI")]
public class TurretGUI : MonoBehaviour
{
	Storage S;
	
	public Texture dmg;
	public Texture spm;
	public Texture pnetra;
	public Texture plow;
	
	public Texture[] texture;
	public Texture OK;
	Texture[] Tex = new Texture[2];

	GUISkin Hui;
	Rect[] but = new Rect[3];
	Rect box, rCost;
	
	Vector2 Pos;
	Vector3 CamPos;

	int Q, i, layerMask;
	int w, h;

	bool GetMoney;
	Rect[] rCont = new Rect[3];
	GUIContent[] gCont = new GUIContent[4];

	Turret T;
	TurretStats TS;
	bool canUpdate;

	RaycastHit hit;

	void Start()
	{
		layerMask = 512;

		S = GameObject.Find("Storage").GetComponent<Storage>();
		Hui = S.Hui;
		T = gameObject.GetComponent<Turret>();

		w = Screen.width;
		h = Screen.height;
		
		int sH = (int)(h * 0.125f);

		Q = (int)(h * 0.13f);

		for(int i = 0, j = 3; i < 3; i++,j--) rCont[i] = new Rect(w - sH * 2 * j, h - sH, sH * 2, sH);

		fRect();
		fReset();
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
		if(Input.GetMouseButtonUp(0))
		{
			// A hit counts only within 50 units along the ray and within the turret's Distance
			// plus 1, the same margin TurretHead.fDistance uses to drop targets.
			if(Physics.Raycast(S.cam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)), out hit, 50, layerMask) && Vector3.Distance(transform.position, hit.transform.position) <= TS.Distance + 1 && hit.transform.tag != "Shield")
			{
				TS.gameObject.BroadcastMessage("fSelectMe", hit.transform);
			}
		}
	}

	void OnGUI()
	{
		GUI.skin = Hui;
		GUI.depth = -1;

		if(canUpdate)
		{
			// Shows what fLevelUp will charge: Cost after upCost is added, so Cost 100 with upCost
			// 50 costs 150.
			GUI.Box(rCost, (TS.Cost + TS.upCost) + "$", S.boxStyle);

			if(Tex[0] == OK)
			{
				if(S.Money < TS.Cost + TS.upCost) GUI.enabled = false;
			}

			if(GUI.Button(but[0], Tex[0])) fButton(Tex[0], 0);
			if(!GUI.enabled) GUI.enabled = true;
		}

		if(GUI.Button(but[1], Tex[1])) fButton(Tex[1], 1);
		if(GUI.Button(but[2], texture[2])) fDisableMe();

		// Until sell is chosen, shows the three stat boxes; after that, only the sell price in the
		// rightmost box.
		if(!GetMoney) for(i = 0; i < 3; i++) GUI.Box(rCont[i], gCont[i]);
		else GUI.Box(rCont[2], gCont[3]);
	}

	void fRect()
	{
		Pos = S.cam.WorldToScreenPoint(transform.position);

		but[0] = new Rect(Pos.x - Q / 2, h - Pos.y - 2 * Q, Q, Q);
		but[1] = new Rect(Pos.x - Q / 2, h - Pos.y + Q * 0.5f, Q, Q);
		but[2] = new Rect(Pos.x - Q * 0.5f, h - Pos.y - Q * 0.5f, Q, Q);

		rCost = new Rect(but[0].x, but[0].y + Q * 0.85f, Q, Q * 0.7f);
		fCamPos();
	}

	void fReset()
	{
		for(int i = 0; i < 2; i++) Tex[i] = texture[i];
	}

	void fButton(Texture status, int num)
	{
		fReset();
		if(status != OK)
		{
			if(num == 0)
			{
				GetMoney = false;
				Tex[num] = OK;
				gCont[0] = new GUIContent((string.Empty + (int)(TS.Damage + TS.upDamage)), dmg);
				gCont[1] = new GUIContent((string.Empty + (TS.FireSPM + TS.upFireSPM)), spm);
				// Slow above 0.1 marks a slowing turret, whose third box shows slow instead of
				// penetration.
				if(TS.Slow > 0.1f) gCont[2] = new GUIContent((((int)((TS.Slow + TS.upSlow) * 100)) + "%"), plow);
				else gCont[2] = new GUIContent((((int)((TS.Penetra + TS.upPenetra) * 100)) + "%"), pnetra);
				T.L.fRadiusUp(true, TS.Distance + TS.upDistance);
			}
			else
			{
				GetMoney = true;
				Tex[num] = OK;
				gCont[3] = new GUIContent((TS.SellCost + "$"), texture[1]);
				T.L.RadiusUp.SetActive(false);
			}
		}
		else fInst(num);
	}

	void fInst(int num)
	{
		fDisableMe();
		fReset();

		switch(num)
		{
			case 0:
			T.fUP();
			break;
			case 1:
			// With a turret installed, Turret.fInst takes the sell branch and ignores the number.
			T.fInst(-5);
			break;
		}
	}

	void fDisableMe()
	{
		enabled = false;
		T.bLider.enabled = true;
		T.L.fDeactive();
	}

	public void fEnableMe(TurretStats me)
	{
		if(me != null)
		{
			enabled = true;
			TS = me;
			fReset();
			// Upgrades are offered only while Level is below MaxLevel, which Turret copies from
			// Storage.MaxTurretLevel.
			if(TS.Level < TS.MaxLevel) canUpdate = true;
			else canUpdate = false;
			GetMoney = false;
			gCont[0] = new GUIContent((string.Empty + (int)TS.Damage), dmg);
			gCont[1] = new GUIContent((string.Empty + TS.FireSPM), spm);
			if(TS.Slow > 0.1f) gCont[2] = new GUIContent((((int)(TS.Slow * 100)) + "%"), plow);
			else gCont[2] = new GUIContent((((int)(TS.Penetra * 100)) + "%"), pnetra);
			T.L.fRadius(true, TS.Distance);
		}
	}
}
