/*
 * At Start, spawns one Unit per WaveStorage on this object or its children and gives it that path.
 * fNewWave deactivates all spawned units.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Wave/IrisController")]
public class IrisController : MonoBehaviour {

	public GameObject Unit;
	
	GameObject[] e;
	
	void Start () {
		WaveStorage[] w = GetComponentsInChildren<WaveStorage>();
		e = new GameObject[w.Length];
		for (int i = 0; i < w.Length; i++) {
			e[i] = Instantiate(Unit, w[i].StartPoint, Quaternion.Euler (0, 0, 0)) as GameObject;
			e[i].GetComponent<Iris>().Point = w[i].Point;
			e[i].GetComponent<Iris>().StartPoint = w[i].StartPoint;
		}
	}
	
	void fNewWave() {
		for (int i = 0; i < e.Length; i++)
			e[i].SetActive(false);
	}
}
