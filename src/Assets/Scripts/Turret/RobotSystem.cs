/*
 * Turns toward Target and fires raycast shots at a rate given in shots per minute. fRadar picks a
 * target from layer 9, and fDistance, polled every 0.2 s, drops it again. Update stays idle until
 * another component enables this script.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Weapons/RobotSystem")]
public class RobotSystem : MonoBehaviour {

	public float Damage;
	public float Distance;
	public float Penetra;
	public float FireSPM;
	
	int i;
	
	public Transform Rad;
	
	public Transform Target;
	
	public float Speed;
	
	int layerMask;
	float numName;
	float minD;
	
	Collider[] Near;
	RaycastHit hit;
	float FireSPF;
	float FireTimer;
	float[] dmg = new float[2];
	
	public ParticleSystem[] p;
	public AudioSource clip;
	
	void Start () {
		layerMask = 1 << 9;
		
		dmg[0] = Damage;
		dmg[1] = Penetra;
		
		// Converts shots per minute to shots per second, e.g. FireSPM 120 gives 2.
		FireSPF = FireSPM/60;
		
		InvokeRepeating ("fDistance" , 1 , 0.2f);
		enabled = false;
	}
	
	void fRotateAt(){
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Target.position - transform.position), Speed * Time.deltaTime);
	}
	
	void fDistance () {
		if (Target != null){
			// The target is released one unit beyond the search radius, or once its name becomes
			// "-100".
			if(Vector3.Distance(Target.position, Rad.position) > Distance + 1 || Target.name=="-100")
				Target = null;
		}
	}
	
	void Update () {
		
		
		if (Target != null)
			fRotateAt();
			
		// The IsInvoking check keeps Update from starting a second search while a 0.2 s retry is
		// pending.
		if (Target == null && !IsInvoking("fRadar"))
			fRadar();
		
		// FireTimer fills by FireSPF per second and each whole unit is one shot, e.g. at 2/s with
		// 0.1 s frames a shot fires every fifth frame.
		if (FireTimer < 1)
			FireTimer += FireSPF * Time.deltaTime;
		
		if (Target != null){
			while (FireTimer >= 1){
				ShotFunction();
				FireTimer --;
			}
		}
	}
	
	void ShotFunction (){
		// Damages only what the 30-unit ray along Rad.forward hits, regardless of the chosen
		// Target.
		if(Physics.Raycast (new Ray(Rad.position, Rad.forward), out hit, 30, layerMask)){
			hit.transform.SendMessage("fDamage", dmg);
			p[i].Emit(40);
			// Alternates the muzzle particle system between p[0] and p[1] on each hit.
			if (i!=0) 
				i=0;
			else
				i=1;
				clip.Play ();
		}
	}
	
	
	void fRadar(){
		
		Near = Physics.OverlapSphere(Rad.position, Distance,layerMask);
		if (Near.Length >0) {
			minD = 10000;
			foreach (Collider enemy in Near){
				if (enemy.tag != "Shield"){
					// Enemy names must parse as numbers; the smallest name wins unless a Fly is
					// found.
					numName = System.Convert.ToSingle(enemy.name);	
					// A Fly-tagged enemy is taken at once and ends the search.
					if (enemy.tag == "Fly") {
						Target = enemy.transform;
						break;
					}
					if (numName < minD){
						minD = numName;
						Target = enemy.transform;										
					}
				}
			}
		} else {
			// Nothing in range, so it retries in 0.2 s; if only Shield colliders are found, no
			// retry is queued and Update calls it again next frame.
			Invoke ("fRadar" , 0.2f);
		}
	}
}
