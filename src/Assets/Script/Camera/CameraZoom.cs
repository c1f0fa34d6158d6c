using UnityEngine;

[AddComponentMenu("Scripts/Camera/CameraZoom")]
public class CameraZoom : MonoBehaviour {

	public float Speed;
	// ближе всего, дальше всего
	public Vector2 Zoom;

	// и на паузе: без Time.deltaTime
	void Update () {
		float d = Input.GetAxis("Mouse ScrollWheel");
		if (d != 0){
			Vector3 p = transform.localPosition;
			p.z = System.Math.Clamp(p.z + d * Speed, -Zoom.y, -Zoom.x);
			transform.localPosition = p;
		}
	}
}
