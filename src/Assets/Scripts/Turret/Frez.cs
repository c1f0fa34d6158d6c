/*
 * Freezing shot: fBroadStart flashes a beam from LaserPoint to the point for 0.15 s, sends fSlowed
 * with Slow to each layer-9 collider within Distance not tagged Shield, and emits particles there.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Weapons/Frez")]
public class Frez : MonoBehaviour {
	public float Slow; 
	public float Distance;
	
	int layerMask;
	Collider[] hit;
	
	public Vector3 LaserPoint;
	public LineRenderer Line;
	public ParticleSystem p;
	
	public AudioSource clip;

	void Start () {
		layerMask = 1 << 9;
		// Particle speed scales with the slow radius.
		p.startSpeed = Distance * 2;
	}

	void fBroadStart(Vector3 pos) {
		
		Line.enabled = true;
		Line.SetPosition (0, LaserPoint);
		Line.SetPosition (1, pos);
			if (!IsInvoking ("fDisLine"))
				Invoke ("fDisLine", 0.15f);
		
		hit = Physics.OverlapSphere(pos, Distance, layerMask);
		foreach (Collider enemy in hit)
				if (enemy.tag != "Shield")
					enemy.SendMessage ("fSlowed" , Slow);
		
		p.transform.position = pos;
		p.Emit(200);
		clip.Play();
	}
	
	void fDisLine() {
		Line.enabled = false;
	}
}
