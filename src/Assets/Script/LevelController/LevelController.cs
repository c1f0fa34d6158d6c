/*
 * Spawns the street prefab chosen by voidStore.LevelNum at the origin and records the highest
 * valid index.
 */
using UnityEngine;

[AddComponentMenu("Scripts/LevelController/LevelController")]
public class LevelController : MonoBehaviour {
	
public GameObject[] Streets;

	void Awake () {

	voidStore.LevelMaximum = Streets.Length - 1;

	Instantiate(Streets[voidStore.LevelNum],Vector3.zero,transform.rotation);

	}
}
