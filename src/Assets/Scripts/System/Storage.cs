using UnityEngine;

[AddComponentMenu("Scripts/Storage")]
public class Storage : MonoBehaviour
{
	[HideInInspector]
	public int EnemyCount;
	// скольо врагов живого
	public int TheBase;
	// состояние базы
	public int Money;
	// количество денег
	public int MaxTurretLevel;
	// количество улучшений
	public float DefMode;
	// множество модификаторов атак (+, % и тд...)
	public bool[] WarMachine;
	// доступные турели
	[HideInInspector]
	public string ss;
	// символ денег
	public GameObject[] Tur = new GameObject[4];
	// эталонные турели
	public GameObject[] Platforms;
	// платформы
	public MainGUI MGUI;
	// графическое представление операций игрока
	[HideInInspector]
	public WaveGUI WGUI;
	// графическое представление количества раундов
	public EndGame EG;
	// окно завершения игры
	public SuperGun SG;
	// ядерная бомба
	public PauseController PC;
	public Camera cam;
	public GUISkin Hui;
	public Renderer Base;
	// объект для изменения состояния базы
	public ParticleSystem End;
	// эффект взысва базы
	public AudioSource clip;
	// аудио клипы...
	public AudioSource Finish;
	public Color TextColor;
	public GUIStyle boxStyle;

	void Awake()
	{
		ss = char.ConvertFromUtf32(128);
		// Screens under 600 px scale the font, e.g. 500 px gives 20; taller screens keep 24.
		if(Screen.height < 600) boxStyle.fontSize = (int)(Screen.height * 0.04f);
		else boxStyle.fontSize = 24;
	}

	void Update()
	{
		// No enemies left or base at zero ends the game. If both hold, the base branch wins.
		// Disabling this component at the end means the sequence and fEndGame fire only once.
		if(EnemyCount < 1 || TheBase < 1)
		{
			EG.Invoke("fEndGame", 3);
			if(TheBase < 1)
			{
				Base.material.color = new Color32(45, 45, 45, 255);
				cam.transform.parent.transform.position = Vector3.zero;
				cam.transform.localPosition = new Vector3(0, 0, -25);
				End.Play();
				clip.Play();
			}
			else Finish.Play();
			// Every Platforms entry must be non-null, or the loop throws before the controls below
			// are disabled.
			for(int i = 0; i < Platforms.Length; ++i) Platforms[i].BroadcastMessage("fEndDisableMe");
			PC.enabled = false;
			SG.enabled = false;
			MGUI.enabled = false;
			enabled = false;
		}
	}

	/// <summary>
	/// Turret calls this on a click, before opening its own menu.
	/// </summary>
	public void fShowDown()
	{
		for(int i = 0; i < Platforms.Length; ++i) Platforms[i].BroadcastMessage("fDisableMe");
	}
}
