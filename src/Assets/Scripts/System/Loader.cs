/*
 * Shows a full-screen loading label, restores the saved highest level into voidStore, then loads
 * Scene0_0 after 0.2 seconds.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Loader")]
public class Loader : MonoBehaviour
{
	public GUISkin Hui;

	[Header("Load")]
	public GUIStyle loadStyle;
	public Rect[] loadRect;
	bool Loading;

	void Start()
	{
		// Below 600 pixels the font is 9% of screen height, so 480 gives 43; otherwise it is 60.
		if(Screen.height < 600) loadStyle.fontSize = (int)(Screen.height * 0.09f);
		else loadStyle.fontSize = 60;
		loadRect = voidStore.fPosition(loadRect);
		if(PlayerPrefs.HasKey("MaxLevel"))
		{
			voidStore.LevelNum = voidStore.LevelMax = PlayerPrefs.GetInt("MaxLevel");
		}
		// The delay gives OnGUI frames to draw the label before the load starts.
		Invoke("fLL", 0.2f);
		Loading = true;
	}
	
	void fLL()
	{
		Application.LoadLevel("Scene0_0");
	}

	void OnGUI()
	{
		GUI.skin = Hui;
		if(Loading)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
			GUI.Label(loadRect[0], "Игра загружается", loadStyle);
		}
	}
}
