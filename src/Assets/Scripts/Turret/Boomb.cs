/*
 * Bomb that hides and disables itself on Start, then after fStart moves toward Pos each physics
 * step. It explodes on arrival or once its 100-step life runs out, damaging layer-9 colliders. Two
 * seconds later it returns, still hidden and disabled, to Parent for reuse.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Weapons/Boomb")]
public class Boomb : MonoBehaviour {
	
	public float Damage;
	public float Penetra;
	public float Speed;
	public float Explosion;
	
	public Renderer render;
	public ParticleSystem p;
	public Transform Parent;
	
	public AudioSource clip;
	
	[HideInInspector]
	public Vector3 Pos;
	int Life = 100;
	float[] dmg = new float[2];
	
	int layerMask;
	Collider[] hit;
	
	void Start () {
		layerMask = 1 << 9;
		// A quarter per sphere: fDeath checks four growing spheres, so a collider near the centre
		// is hit four times, e.g. Damage 40 gives four hits of 10.
		dmg [0] = Damage/4;
		dmg [1] = Penetra;
		fPreDestroy (false);
	}
	
	public void fStart () {
		transform.SetParent (null);
		fPreDestroy (true);
	}
	
	void FixedUpdate () {
		
		Life --;
		
		if (transform.position != Pos){
			transform.position = Vector3.MoveTowards(transform.position, Pos, Speed);
		} else {
			fDeath();
		}
		
		if (Life <0){
			fDeath();
		}
	}
	void fDeath () {
		for (int i =1; i<5;i++){
			hit = Physics.OverlapSphere(transform.position, 0.25f * i * Explosion ,layerMask);
			foreach (Collider enemy in hit)
				enemy.transform.SendMessage("fDamage", dmg);
		}
		
		fPreDestroy (false);
		p.Emit(200);
		clip.Play ();
		// The delay lets the particles and sound finish before the bomb moves back.
		Invoke ("fDestroy", 2);
	}
	
	void fDestroy() {
		Life = 100;
		transform.SetParent (Parent);
		transform.position = Parent.position;
	}
	
	void fPreDestroy (bool stat) {
		render.enabled = stat;
		enabled = stat;
	}
}
