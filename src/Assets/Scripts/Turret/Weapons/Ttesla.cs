/*
 * Tesla turret weapon that fires whenever its TurretHead has a target and a shot is charged. The
 * ray reaches 8 units; the first collider hit takes damage, and everything non-Shield within 3.5
 * units is slowed. A line from LaserPoint to the hit shows for 0.15 s. fCreated loads the stats
 * from TurretStats.
 */
using UnityEngine;


[AddComponentMenu("Scripts/Turret/Weapon/Ttesla")]
public class Ttesla : MonoBehaviour {
	
	float[] dmg = new float[2];
	float slow;
	int layerMask;
	
	public Transform LaserPoint;
	public LineRenderer Line;
	public ParticleSystem p;
	public TurretStats TS;
	public TurretHead TH;
	
	Collider[] Near;
	RaycastHit hit;
	float Distance;
	float FireSPF;
	float FireTimer;
	
	public AudioSource clip;
	
	void Start () {
	}
	
	void Update () {
		if (FireTimer < 1)
			FireTimer += FireSPF * Time.deltaTime;
		if (TH.Target != null && FireTimer >= 1)
			ShotFunction();
	}
	
	void ShotFunction (){
				
		if(Physics.Raycast (new Ray(transform.position, transform.forward), out hit, 8, layerMask)){
			// A charge is used up only when the ray hits, so a miss retries on the next frame.
			FireTimer --;
			Near = Physics.OverlapSphere(hit.point, 3.5f,layerMask);
			if (Near.Length >0) {
				hit.collider.SendMessage("fDamage", dmg);
				
				// Slow reaches every non-Shield collider in the sphere, but damage reaches only
				// the collider hit.
				foreach (Collider enemy in Near)
					if (enemy.tag != "Shield")
						enemy.SendMessage ("fSlowed" , slow);
			
				Line.enabled = true;
				Line.SetPosition (0, LaserPoint.position);
				Line.SetPosition (1, hit.point);
				// The guard keeps the first hide timer running so that repeated shots do not
				// postpone it.
				if (!IsInvoking ("fDisLine"))
					Invoke ("fDisLine", 0.15f);
			
				p.transform.position = hit.point;
				p.Emit(125);
				clip.Play();
			}
		}
	}

	void fDisLine() {
		Line.enabled = false;
	}
	
	void fLoadStats() {
		dmg[0] = TS.Damage;
		dmg[1] = TS.Penetra;
		// The timer starts pre-charged, e.g. FireSPM 30 gives 0.5 per second, so the first shot
		// comes after 1 s.
		FireTimer = FireSPF = TS.FireSPM/60;
		slow = TS.Slow;
		TH.Distance = TS.Distance;
	}
	
	void fActive() {
		enabled = true;
	}
	
	void fDeActive() {
		enabled = false;
	}

	void fCreated() {
		// Must run before firing, because with a layerMask of 0 the raycast hits nothing.
		layerMask = 1 << 9;
		fLoadStats();
	}
}
