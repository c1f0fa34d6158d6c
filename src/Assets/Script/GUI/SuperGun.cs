/*
 * Draws a bar of three super-weapon buttons in the bottom-left corner, each showing its icon or a
 * cooldown countdown. Selecting a weapon by button or by keys 1 to 3 arms it. The next click
 * outside the bar raycasts into the scene and sends fBroadStart to that weapon's pre-spawned
 * instance, then starts its reload timer. Timers tick down in Update, and fNewWave can shorten
 * them.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/SuperGun")]
public class SuperGun : MonoBehaviour {
	
public float[] SkillReload = new float[3];
public Texture[] MainTexture,SelectTexture;
public GameObject[] Weapon;
float[] timer = new float[3];
GameObject[] GO = new GameObject[3];
Texture[] bTexture = new Texture[3];

/// <summary>
/// k is the armed weapon index, and -1 means none is armed.
/// </summary>
int i,i2,j,h,a,k = -1;
Rect[] but = new Rect[3];
GUIContent[] gCont = new GUIContent[3];

Storage S;
GUISkin Hui;
RaycastHit hit;

bool Skill;

void Start () {
	S = GameObject.Find("Storage").GetComponent<Storage>();
	Hui = S.Hui;
	h = Screen.height;
	a = (int)(h * 0.15f);

	but[0] = new Rect(0,h - a,a,a);
	but[1] = new Rect(0 + a,h - a,a,a);
	but[2] = new Rect(0 + a + a,h - a,a,a);

	i = 0;
	while (i < 3) { 
	// One instance of each weapon is spawned at the origin and reused for every activation.
	GO[i] = Instantiate(Weapon[i],Vector3.zero,Weapon[i].transform.rotation) as GameObject;
	i++;
	}

	fResetCont();
	InvokeRepeating("fContent",0.0f,0.2f);	
	}

	void fContent () {
	i2 = 0;
	while (i2 < 3) { 
		if (timer[i2] > 0)
		{
		// While cooling down, a button shows the remaining time rounded to whole seconds instead
		// of its icon.
		gCont[i2] = new GUIContent(string.Empty +  System.Convert.ToInt32(timer[i2]));
		}
		else
		{
		gCont[i2] = new GUIContent(bTexture[i2]);
		}
	i2++;
		}
	}

	void fResetCont () {
	i2 = 0;
	while (i2 < 3) { 
	bTexture[i2] = MainTexture[i2];
	i2++;
		}
	}

	void Update () {
	if (Input.GetMouseButtonDown(0)) {
		if (Skill) {
			// Clicks inside the button bar (three buttons wide, one high, from the bottom-left)
			// never fire the weapon.
			if (Input.mousePosition.x > a * 3 || Input.mousePosition.y > a) {
		// Only hits within 50 units fire, and a miss keeps the weapon armed.
		if (Physics.Raycast(S.cam.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)), out hit, 50)) {
			GO[k].SendMessage("fBroadStart",hit.point);
			// The third weapon also receives fBroadActive after its reload time.
			if (k == 2) {Invoke("fEnableRobot",SkillReload[2]);}
			timer[k] = SkillReload[k];
			k = -1;
			Skill = false;
			fResetCont();
			fContent();
				}
			}
		}
	}

	if (Input.GetKeyDown("1")) {fSuperButton(0);}
	if (Input.GetKeyDown("2")) {fSuperButton(1);}
	if (Input.GetKeyDown("3")) {fSuperButton(2);}

	j = 0;
	while (j < 3) {
	if (timer[j] > 0) {timer[j] -= Time.deltaTime;}
	j++;
		}
	}

	void fEnableRobot () {
	GO[2].SendMessage("fBroadActive");
	}

	void fSuperButton (int i) {
	if (timer[i] <= 0)
		{
		fResetCont();
		// Choosing the armed weapon again disarms it, and choosing another one swaps the
		// highlight.
		if (k != i)
			{ bTexture[i] = SelectTexture[i]; k = i; Skill = true; } 
		else { k = -1; Skill = false;}
		fContent();
		}
	}

	void OnGUI () {
	GUI.skin = Hui;
	i = 0;
	while (i < 3) { 
	// Buttons are greyed out while their timer is above zero.
	if (timer[i] > 0) {GUI.enabled = false;} else {GUI.enabled = true;}
	if (GUI.Button(but[i],gCont[i])) 
		{
		fResetCont();
		if (k != i)
			{ bTexture[i] = SelectTexture[i]; k = i; Skill = true; } 
		else { k = -1; Skill = false;}
		fContent();
		}
	i++;
		}
	}

	public void fNewWave (int t) {

	for (int j = 0; j < 3; j++) {
	// Subtracts t seconds from every timer. A result at or below zero counts as ready.
	timer[j] -= t;
	}

	}
}
