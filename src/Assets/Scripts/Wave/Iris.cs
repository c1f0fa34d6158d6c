/*
 * Moves along the Point path at Speed per physics step, then jumps back to StartPoint and repeats
 * from the first point.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Wave/Iris")]
public class Iris : MonoBehaviour {
	public float Speed;
	public Vector3[] Point;
	public Vector3 StartPoint;
	int i;
	
		void FixedUpdate () {
			if (transform.position != Point [i])
				transform.position = Vector3.MoveTowards(transform.position, Point [i], Speed);
			if (transform.position == Point [i]){
				if (i < Point.Length - 1)
					i ++;
				else {
					i = 0;
					transform.position = StartPoint;
				}
			}
		}
}
