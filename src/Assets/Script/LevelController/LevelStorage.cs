/*
 * On Awake, copies this level's settings into the shared Storage, the camera and the camera rail,
 * then restores the saved volume.
 */
using UnityEngine;

[AddComponentMenu("Scripts/LevelController/LevelStorage")]
public class LevelStorage : MonoBehaviour {
	
public int Money;
public float DefMode;
public int MaxTurretLevel;
public Vector3 Rot;
public int TheBase = 1000;
public bool[] WarMachine = new bool[4];

[Header("Camera")]
public Vector2 Min,Max,Zoom;
public Vector3 ZoomStart,CamRot,CamPos;

	void Awake () {
		Storage S = GameObject.Find ("Storage").GetComponent<Storage>();

		S.TheBase = TheBase;
		S.Money = Money;
		S.DefMode = DefMode;
		S.MaxTurretLevel = MaxTurretLevel;
		// The array is assigned by reference, so Storage and this component share the same flags.
		S.WarMachine = WarMachine;
		S.Base.transform.rotation = Quaternion.Euler(Rot);

		S.cam.GetComponent<CameraZoom>().Zoom = Zoom;
		S.cam.transform.localPosition = ZoomStart;
		S.cam.transform.parent.transform.eulerAngles = CamRot;
		S.cam.transform.parent.transform.position = CamPos;

		CameraMove CM = GameObject.Find("CameraRail").GetComponent<CameraMove>();
		CM.Min = Min;
		CM.Max = Max;

		if (PlayerPrefs.HasKey("Volume")) {AudioListener.volume = PlayerPrefs.GetFloat("Volume");}

		// Broadcasting last lets fAwake receivers on this object and its children read the values
		// already set.
		gameObject.BroadcastMessage("fAwake");
	}
	

}
