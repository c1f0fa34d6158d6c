/*
 * Runs one platform. At start it spawns hidden copies of all four turret types at pos. A click
 * opens the buy menu (GameGUI) when the platform is empty, or the upgrade and sell menu
 * (TurretGUI) when a turret is installed. fInst either reveals the chosen copy behind opening
 * doors or closes the doors and sells the current one, and both paths lock the click collider for
 * 1.5 seconds. A.Model[2] holds the installed turret's transform, which Animatronic and TurretGUI
 * share.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Turret")]
public class Turret : MonoBehaviour
{
	public Transform pos;
	// точка появления затвора
	public Locator L;
	// круги
	public BoxCollider bLider;
	// коллайдер для кликов
	public Animatronic A;
	// двери для турели
	public GameGUI GGUI;
	// интерфейс для выбора турели
	public TurretGUI TGUI;
	// интерфейс для выбора функций и ее модификаций
	public TextMesh tmText;
	// для отображения уровня

	[HideInInspector]
	public TurretStats[] TS = new TurretStats[4];
	// характеристики

	bool theTurret;
	Storage S;
	GameObject[] GO = new GameObject[4];

	void Start()
	{
		S = GameObject.Find("Storage").GetComponent<Storage>();
		theTurret = true;
		for(int i = 0; i < 4; ++i)
		{
			GO[i] = (GameObject)Instantiate(S.Tur[i], pos.position, transform.rotation);
			TS[i] = GO[i].GetComponent<TurretStats>();
			TS[i].S = S;
			TS[i].tmText = tmText;
			TS[i].MaxLevel = S.MaxTurretLevel;
			// fCreated makes each copy load its stats before fInvoke hides it.
			GO[i].BroadcastMessage("fCreated");
		}
		Invoke("fInvoke", 0.1f);
	}

	void fInvoke()
	{
		for(int i = 0; i < 4; ++i) GO[i].SetActive(false);
	}

	void OnMouseUp()
	{
		// Closes every platform's open menu before opening this one.
		S.fShowDown();
		bLider.enabled = false;
		if(theTurret)
		{
			GGUI.fEnableMe();
		}
		else TGUI.fEnableMe(A.Model[2].GetComponent<TurretStats>());
	}

	public void fInst(int num)
	{
		if(theTurret)
		{
			GO[num].SetActive(true);
			GO[num].BroadcastMessage("fBuy");
			A.Model[2] = GO[num].transform;
			A.fStart(0);
			Invoke("fHeadActive", 1.5f);
			theTurret = false;
			bLider.enabled = false;
			Invoke("fbLider", 1.5f);
		}
		else
		{
			A.fStart(1);
			Invoke("fDis", 1f);
			A.Model[2].BroadcastMessage("fDeActive");
			A.Model[2].BroadcastMessage("fSell");
			theTurret = true;
			bLider.enabled = false;
			Invoke("fbLider", 1.5f);
		}
	}
	
	void fDis()
	{
		A.Model[2].gameObject.SetActive(false);
	}

	void fbLider()
	{
		bLider.enabled = true;
	}

	void fHeadActive()
	{
		A.Model[2].BroadcastMessage("fActive");
	}

	public void fUP()
	{
		A.Model[2].BroadcastMessage("fLevelUp");
		A.Model[2].BroadcastMessage("fLoadStats");
	}

	void fEndDisableMe()
	{
		bLider.enabled = false;
	}
}
