/*
 * Rocket launcher: fCreated loads stats and spawns six inactive rockets above the Pos points.
 * While a target is held, Update launches them in turn, handing each the damage values and target.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Weapon/Trocket")]
public class Trocket : MonoBehaviour {

	public GameObject Rocket;
	public Transform[] Pos;
	private Vector3 upper = new Vector3(0,3.15f,0);
	GameObject[]roc = new GameObject[6];
	
	float[] dmg = new float[2];
	public TurretHead TH;
	public TurretStats TS;

	int i;
	float FireSPF;
	float FireTimer;
	GameObject r;
	
	void Start () {
	}
	
	void Update () {
		if (FireTimer < 1)
			FireTimer += FireSPF * Time.deltaTime;
		if (TH.Target != null) {
			// A loop, not a single check: charge above two fires several rockets in one frame.
			while (FireTimer >= 1){
				ShotFunction();
				FireTimer --;
			}
		}
	}
	
	void ShotFunction (){
		roc[i].SetActive(true);
		roc[i].transform.rotation = transform.rotation;
		roc[i].BroadcastMessage("fLoadStatsR", dmg);
		roc[i].BroadcastMessage ("fTarget" , TH.Target);
		// Cycles the index through 0 to 5 over the pool.
		if (i<5) 
			i++;
		else 
			i = 0;
	}
	
	void fLoadStats() {
		// A quarter, since TheRocket's explosion checks four spheres.
		dmg[0] = TS.Damage /4;
		dmg[1] = TS.Penetra;
		FireTimer = FireSPF = TS.FireSPM/60;
		TH.Distance = TS.Distance;
	}
	
	void fActive() {
		enabled = true;
	}
	
	void fDeActive() {
		enabled = false;
	}

	void fCreated() {
		fLoadStats();
		for (int i = 0; i < 6; i++){
			roc[i] = Instantiate (Rocket, Pos[i].position + upper, transform.rotation) as GameObject;
			roc[i].BroadcastMessage("fLoadPos", Pos[i].position + upper);
			roc[i].SetActive(false);
		}
	}
}
