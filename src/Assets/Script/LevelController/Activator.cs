/*
 * On load, levels with LevelNum above zero activate Count random picks from GO, and picks can
 * repeat. Otherwise only GO[num] is activated.
 */
using UnityEngine;

[AddComponentMenu("Scripts/LevelController/Activator")]
public class Activator : MonoBehaviour {

public int Count;
public GameObject[] GO;
public int num;

void Start () {

	if (voidStore.LevelNum > 0)
		{
			for (int i = 0; i < Count; i++)
			{ GO[Random.Range(0,GO.Length)].SetActive(true); }
		}
	else { GO[num].SetActive(true); }
	}
}
