/*
 * At Awake, places a copy of Spawn at each Pos entry; with Doors set, the copies become Storage's
 * Platforms array, and an empty Rot gives zero rotation.
 */
using UnityEngine;

[AddComponentMenu("Scripts/LevelController/SpawnController")]
public class SpawnController : MonoBehaviour
{
	public bool Doors;
	public GameObject Spawn;// обьект для спавна
	public Vector3[] Pos;	// позиция спавна
	public Vector3[] Rot;	// поворот спавна

	void Awake()
	{
		if(Doors)
		{
			Storage S = GameObject.Find("Storage").GetComponent<Storage>();
			S.Platforms = new GameObject[Pos.Length];
			// Rot must be at least as long as Pos here.
			for(int i = 0; i < Pos.Length; i++)
			{
				S.Platforms[i] = (GameObject)Instantiate(Spawn, Pos[i], Quaternion.Euler(Rot[i]));
			}
		}
		else if(Rot.Length > 0)
		{
			for(int i = 0; i < Pos.Length; i++)
			{
				Instantiate(Spawn, Pos[i], Quaternion.Euler(Rot[i]));
			}
		}
		else
		{
			for(int i = 0; i < Pos.Length; i++)
			{
				Instantiate(Spawn, Pos[i], Quaternion.Euler(0, 0, 0));
			}
		}
	}
}
