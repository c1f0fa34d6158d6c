/*
 * Holds one path; IrisController reads Point and StartPoint.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Wave/WaveStorage")]
public class WaveStorage : MonoBehaviour {

	public int Way;
	public Vector3[] Point;
	public Vector3 StartPoint;

}
