/*
 * Hitscan turret weapon. fCreated sets the layer mask and loads stats. While TH holds a target,
 * each charged Update casts a ray 11 units ahead, damaging the first layer-9 collider and showing
 * the beam for 0.2 s.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Weapon/Tlaser")]
public class Tlaser : MonoBehaviour {
	
	float[] dmg = new float[2];
	int layerMask;
	
	public Transform LaserPoint;
	public LineRenderer Line;
	RaycastHit hit;
	public TurretHead TH;
	public TurretStats TS;
	
	int i;
	float FireSPF;
	float FireTimer;
	
	public AudioSource clip;
	
	void Start () {
	}
	
	void Update () {
			// Charge grows by FireSPF per second, e.g. FireSPM 30 gives 0.5, one shot every 2 s. A
			// missed ray keeps the charge, so it retries next frame.
			if (FireTimer < 1)
				FireTimer += FireSPF * Time.deltaTime;
			if (TH.Target != null && FireTimer >= 1){
				ShotFunction();
			}
		}
	
	void ShotFunction (){
				
		if(Physics.Raycast (new Ray(transform.position, transform.forward), out hit, 11, layerMask)){
			FireTimer --;
			hit.transform.SendMessage("fDamage", dmg);
			
			Line.enabled = true;
			Line.SetPosition (0, LaserPoint.position);
			Line.SetPosition (1, hit.point);
			if (!IsInvoking ("fDisLine"))
				Invoke ("fDisLine", 0.2f);
			
			clip.Play();
		}
	}

	void fDisLine() {
		Line.enabled = false;
	}
	
	void fLoadStats() {
		dmg[0] = TS.Damage;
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
		layerMask = 1 << 9;
		fLoadStats();
	}
}
