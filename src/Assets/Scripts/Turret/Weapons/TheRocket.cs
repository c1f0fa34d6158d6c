/*
 * Pooled rocket. fLoadPos records its home position and life, and fLoadStatsR and fTarget arm it.
 * Each physics step it then flies forward; after 30 steps it turns toward its target, or toward
 * the target's position when fired if the target is gone. It explodes on trigger contact or after
 * 281 steps.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Weapon/TheRocket")]
public class TheRocket : MonoBehaviour {

	public float Speed;
	public float Explosion;
	int Life;
	public BoxCollider dis1;
	public GameObject[] dis;
	private Transform Target;
	private Vector3 TargetPosition;
	private Vector3 BasicPos;
	public ParticleSystem[] p;
	public AudioSource clip;
	public AudioSource boom;

	float[] dmg = new float[2];
	int layerMask;
	Collider[] hit;

	void Start() {
	}

	void FixedUpdate() {
		Life--;
			transform.Translate (0, 0, Speed);
			if (Life == 0) {
				if (Target != null) {
					transform.LookAt (Target);
				} else {
					transform.LookAt (TargetPosition);
				}
		}
		if (Life < -250) {
			fDeath();
		}
	}
	
	void OnTriggerEnter(){
		fDeath ();
	}
	
	void fDeath () {
		for (int i =1; i<5;i++){
			hit = Physics.OverlapSphere(transform.position, 0.25f * i * Explosion ,layerMask);
			foreach (Collider enemy in hit)
				enemy.transform.SendMessage("fDamage", dmg);
		}
		
		clip.Stop();
		boom.Play();
		
		// Disabling the collider and visuals during the two-second effect delay stops further
		// trigger hits.
		fPreDestroy (false);
		p[0].Emit(150);
		Invoke("fDestroy", 2);
	}
	
	void fDestroy() {
		boom.Stop ();
		Life = 30;
		fPreDestroy (true);
		// The rocket waits inactive at BasicPos until its launcher activates it again.
		gameObject.SetActive(false);
		transform.position = BasicPos;
	}
	
	void fPreDestroy (bool stat) {
		dis1.enabled = stat;
		dis [0].SetActive(stat);
		dis [1].SetActive(stat);
		enabled = stat;
	}
	
	void fTarget (Transform trg) {
		Target = trg;
		TargetPosition = Target.position;
		p[1].Play();
		p[2].Play();
		clip.Play();
	}

	void fLoadStatsR (float[] d) {
		dmg = d;
	}

	void fLoadPos (Vector3 pos) {
		BasicPos = pos;
		layerMask = 1 << 9;
		Life = 30;
	}
}
