/*
 * Pans its object over the ground with the arrow keys at Speed units a second, moving only x and
 * z, clamped to Min.x..Max.x and Min.y..Max.y.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Camera/CameraMove")]
public class CameraMove : MonoBehaviour {

	public float Speed;
	public Vector2 Min,Max;

	void Update () {
		float x = 0, z = 0, d = Speed * Time.deltaTime;
		if (Input.GetKey("left")) {x -= d;}
		if (Input.GetKey("right")) {x += d;}
		if (Input.GetKey("down")) {z -= d;}
		if (Input.GetKey("up")) {z += d;}

		if (x != 0 || z != 0){
			Vector3 p = transform.position + new Vector3(x, 0, z);
			p.x = System.Math.Clamp(p.x, Min.x, Max.x);
			p.z = System.Math.Clamp(p.z, Min.y, Max.y);
			transform.position = p;
		}
	}
}
