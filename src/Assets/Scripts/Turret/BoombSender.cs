/*
 * Carrier for a Boomb. fBroadStart sets the bomb's goal, places the carrier Distance away in a
 * random direction, aims it at the point and flies it forward. After 80 physics steps it releases
 * the bomb, and after 101 more it hides itself.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Weapons/BoombSender")]
public class BoombSender : MonoBehaviour {

	public float Speed;
	public float Distance;
	
	public Transform Rad;
	public Transform RadDist;
	
	public Renderer render;
	
	public ParticleSystem[] p;
	
	int Life;
	
	public Boomb B;
	
	public AudioSource clip;
	void FixedUpdate () {
		
		Life --;
		
		transform.Translate(0 , 0 , Speed);
		
		if (Life == 0){
			B.fStart();
		}
		
		if (Life < -100){
			fEnabled (false);
			p [0].Stop ();
			clip.Stop();
		}
	}
	
	void fBroadStart(Vector3 pos) {
		// The bomb aims for the target point at a fixed height of -0.5.
		B.Pos = new Vector3 (pos.x, -0.5f, pos.z);
		transform.position = pos;
		
		Rad.localEulerAngles = new Vector3(0, Random.Range (0,360),0);
		RadDist.localPosition = new Vector3 (0, 0, Distance);
		transform.position = RadDist.position;	
		
		transform.LookAt(pos);
		Life = 80;
		fEnabled (true);
		p [0].Play ();
		clip.Play ();
	}
	
	void fEnabled (bool b) {
		render.enabled = b;
		enabled = b;
	}
}
