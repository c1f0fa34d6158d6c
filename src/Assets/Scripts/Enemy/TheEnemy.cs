/*
 * Moves its enemy along Point, up to Speed per FixedUpdate, subtracting the distance covered from
 * Way and naming itself after what is left; at the last point it attacks through EA. fSlowed cuts
 * Speed to MaxSpeed×(1−s) for two seconds, and each new slow restarts that timer.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Enemy/TheEnemy")]
public class TheEnemy : MonoBehaviour {

	public float MaxSpeed;
	public float Disp;
	public float Upward;
	public float Timer;
	public EnemyAttack EA;

	[HideInInspector]
	public Vector3[] Point;
	[HideInInspector]
	public float Way;

	float Speed;
	int i;

	void Awake () {
		Speed = MaxSpeed;
	}

	void FixedUpdate () {
		Vector3 last = transform.position;
		transform.position = Vector3.MoveTowards(transform.position, Point [i], Speed);
		Way -= Vector3.Distance(last, transform.position);
		name = string.Empty + (int)Way;
		if (transform.position == Point [i]){
			if (i < Point.Length - 1)
				i ++;
			else
				EA.fAttack();
		}
	}

	void fSlowed (float s) {
		Speed = MaxSpeed * (1 - s);
		CancelInvoke("fFast");
		Invoke("fFast", 2);
	}

	void fFast () {
		Speed = MaxSpeed;
	}
}
