/*
 * Drives a one-shot robot: it waits disabled at the RobotPoint object, and when fBroadStart
 * arrives it re-enables itself with GO and RS and walks to the given point. It idles there for 600
 * fixed steps and then explodes, damaging layer 9. Two seconds later it returns to its base pose,
 * ready for the next fBroadStart.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Weapons/Robot")]
public class Robot : MonoBehaviour {
	
	public float Damage;
	public float Penetra;
	
	public float Explosion;
	
	public Vector3 BasePos;
	
	public GameObject GO;
	
	private Vector3 Pos;
	private Quaternion Rot;
	
	public ParticleSystem[] p;
	
	public RobotSystem RS;
	
	public AudioSource clip;
	public AudioSource boom;
	
	/// <summary>
	/// Fixed steps left to stand at the destination; fBroadStart resets it to 600 and fDeath fires
	/// when it reaches 0.
	/// </summary>
	int Life = 600;
	float[] dmg = new float[2];
	
	int layerMask;
	Collider[] hit;
	
	void Start () {
		
		layerMask = 1 << 9;
		dmg [0] = Damage;
		dmg [1] = Penetra;
		// Snaps to RobotPoint after 0.1 s, then stays disabled until fBroadStart re-enables it.
		Invoke ("fBasePos", 0.1f);
		enabled = false;
	}

	void fBasePos() {
		BasePos = transform.position = GameObject.Find ("RobotPoint").transform.position;
		Rot = transform.rotation = GameObject.Find ("RobotPoint").transform.rotation;
	}
	
	void fBroadActive() {
		GO.SetActive(true);
	}
	
	void fBroadStart(Vector3 pos) {
		Life = 600;
		fPreDestroy (true);
		transform.LookAt(pos);
		Pos = pos;
		p[1].Play();
		clip.Play ();
	}
	
	void FixedUpdate () {
		if (transform.position != Pos){
			transform.position = Vector3.MoveTowards (transform.position, Pos, 0.3f);
		} else {
			// Life is still 600 only on the first step at Pos, so the launch effects stop exactly
			// once.
			if (Life == 600)
			{
				p[1].Stop();
				clip.Stop();
			}
			Life --;
		}
		
		if (Life == 0){
			fDeath();
		}
	}
	
	void fDeath() {
		// Every layer-9 collider within Explosion receives fDamage with {Damage, Penetra}.
		hit = Physics.OverlapSphere(transform.position, Explosion,layerMask);
			foreach (Collider enemy in hit)
				enemy.transform.SendMessage("fDamage", dmg);
		fPreDestroy (false);
		p[0].Emit(200);
		boom.Play();
		// The base pose is restored 2 s later, after the blast effects have played.
		Invoke ("fDestroy", 2);
	}
	
	void fDestroy() {
		transform.position = BasePos;
		transform.rotation = Rot;
		GO.transform.localEulerAngles = Vector3.zero;
	}
	
	void fPreDestroy (bool stat) {
		RS.enabled = stat;
		GO.SetActive(stat);
		enabled = stat;
	}
}
