// The host's part: the scenes Scene0 (loading) and Scene0_0 (the game) and their prefabs, built in code as the Unity
// editor would hold them, with the objects that the scripts find by name or reach through fields, and nothing else.
// Textures are blank placeholders named for their role.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine's scene load, so every object it creates and does not pass to
/// Engine.fPrefab stays in that scene.
/// </summary>
public static class Scenes
{
	// MaxHealth, deff, Money, MaxSpeed, Damage; one row for each voidStore.EnemyLabel
	static float[,] Enemy = {
		{ 30, 0, 10, 0.07f, 10 }, { 60, 0.1f, 15, 0.05f, 15 }, { 80, 0.2f, 20, 0.04f, 20 }, { 20, 0, 15, 0.1f, 40 },
		{ 40, 0, 20, 0.06f, 10 }, { 200, 0.3f, 40, 0.03f, 40 }, { 120, 0.4f, 30, 0.04f, 25 }, { 50, 0.1f, 20, 0.09f, 15 },
		{ 70, 0.2f, 25, 0.04f, 10 }, { 150, 0.5f, 50, 0.03f, 50 }, { 60, 0.3f, 30, 0.05f, 20 }, { 300, 1, 80, 0.02f, 60 } };

	/// <summary>
	/// Must run before Engine.fPlay, which looks the scene name up in Engine.Scenes; loading a name
	/// not registered here throws.
	/// </summary>
	public static void fRegister()
	{
		Engine.Scenes["Scene0"] = fScene0;
		Engine.Scenes["Scene0_0"] = fScene0_0;
	}

	static void fScene0()
	{
		// The loading scene holds just this one object: a Loader with a skin and a single 300×100
		// rect at (100,150).
		Loader L = fGO("Loader").AddComponent<Loader>();
		L.Hui = new GUISkin();
		L.loadRect = new[] { new Rect(100, 150, 300, 100) };
	}

	/// <summary>
	/// Prefabs come first (enemies, Iris and the platform) because the street prefabs built last
	/// take them as arguments.
	/// </summary>
	static void fScene0_0()
	{
		GUISkin Hui = new GUISkin();
		// Index i is row i of Enemy and of voidStore.EnemyLabel, so all three must keep the same
		// order and the length of 12.
		GameObject[] enemy = Enumerable.Range(0, 12).Select(fEnemy).ToArray();
		GameObject iris = fGO("Iris");
		iris.AddComponent<Renderer>();
		iris.AddComponent<Iris>().Speed = 0.1f;
		Engine.fPrefab(iris);
		GameObject platform = fPlatform();

		// Named Storage because EndGame.Start looks it up with GameObject.Find by that name.
		Storage S = fGO("Storage").AddComponent<Storage>();
		S.Hui = Hui;
		// Turret prefabs in the order gun, laser, rocket, tesla, the same order as the first four
		// textures GameGUI gets in fPlatform.
		S.Tur = new[] { fGun(), fLaser(), fRocket(), fTesla() };
		S.clip = S.gameObject.AddComponent<AudioSource>();
		S.Finish = S.gameObject.AddComponent<AudioSource>();
		S.TextColor = new Color(1, 1, 1, 1);

		// The camera is a child of the rail: CameraMove pans the rail in world x and z, while
		// CameraZoom changes only the camera's local z, so the two never overwrite each other.
		GameObject rail = fGO("CameraRail");
		rail.AddComponent<CameraMove>().Speed = 10;
		GameObject cam = fGO("Camera", rail);
		S.cam = cam.AddComponent<Camera>();
		CameraZoom CZ = cam.AddComponent<CameraZoom>();
		CZ.Speed = 20;
		// Starts disabled, so the wheel does nothing until some script enables it; PauseController
		// holds it through CZ.
		CZ.enabled = false;

		GameObject b = fGO("Base", null, 0, 0, -9);
		S.Base = b.AddComponent<Renderer>();
		S.End = b.AddComponent<ParticleSystem>();
		fGO("RobotPoint", null, 3, 0, -9);

		GameObject gui = fGO("GUI");
		S.PC = gui.AddComponent<PauseController>();
		S.PC.bTexture = fTex("pause", "restart", "quit", "library", "sound", "map", "credits");
		S.PC.sureCancel = new Texture("cancel");
		S.PC.sureOk = new Texture("ok");
		S.PC.sureString = new[] { "Начать уровень заново?", "Выйти из игры?" };
		// A 300×150 box at (100,100) and three rects inside it: a 280-wide strip and two 100×60
		// cells at x 120 and 280.
		S.PC.sureRect = new[] { new Rect(100, 100, 300, 150), new Rect(110, 110, 280, 60), new Rect(120, 180, 100, 60), new Rect(280, 180, 100, 60) };
		S.PC.CZ = CZ;
		Libray Lb = gui.AddComponent<Libray>();
		Lb.Hui = Hui;
		Lb.bTexture = fTex("close", "list", "left", "right");
		onLibray OL = gui.AddComponent<onLibray>();
		OL.Hui = Hui;
		// A 160×160 picture on the left, two text blocks on the right, then five 30-high rows from
		// y 160: i 0 at 160, i 4 at 280, ending at 310.
		OL.rGCont = new[] { new Rect(0, 0, 160, 160), new Rect(170, 0, 330, 50), new Rect(170, 50, 330, 110) }
			.Concat(Enumerable.Range(0, 5).Select(i => new Rect(170, 160 + i * 30, 330, 30))).ToArray();
		gui.AddComponent<Options>().Hui = Hui;
		ContentStorage CS = gui.AddComponent<ContentStorage>();
		CS.EnemyObject = enemy;
		// One texture per enemy name, in the same order as EnemyObject.
		CS.EnemyTexture = fTex(voidStore.EnemyLabel);
		S.MGUI = gui.AddComponent<MainGUI>();
		S.MGUI.tStatus = fTex("base", "money", "enemies");
		S.SG = gui.AddComponent<SuperGun>();
		// The skill arrays go bomb, freeze, robot: reload, both texture sets and Weapon share that
		// index.
		S.SG.SkillReload = new float[] { 10, 10, 20 };
		S.SG.MainTexture = fTex("bomb", "freeze", "robot");
		S.SG.SelectTexture = fTex("bomb on", "freeze on", "robot on");
		S.SG.Weapon = new[] { fBomber(), fFreeze(), fRobot() };
		S.EG = gui.AddComponent<EndGame>();

		// Streets[n] is fStreet(n); both streets share the same enemy, Iris and platform prefabs
		// and the same skin.
		fGO("LevelController").AddComponent<LevelController>().Streets = new[] { fStreet(0, enemy, iris, platform, Hui), fStreet(1, enemy, iris, platform, Hui) };
	}

	// level 1 is level 0 mirrored, with other money, base, defence, turrets and wave
	static GameObject fStreet(int n, GameObject[] enemy, GameObject iris, GameObject platform, GUISkin Hui)
	{
		// m mirrors every x that uses it: level 1 gets StartPoint x 14 instead of -14, and
		// platforms at 9, 3, -3 and 4.
		float m = n == 0 ? 1 : -1;
		GameObject g = fGO("Street" + n);
		LevelStorage LS = g.AddComponent<LevelStorage>();
		LS.Money = n == 0 ? 200 : 300;
		LS.TheBase = n == 0 ? 100 : 50;
		LS.DefMode = n * 0.05f;
		LS.MaxTurretLevel = 2;
		// Four flags; the fourth is true only for n above 0.
		LS.WarMachine = new[] { true, true, true, n > 0 };
		LS.Rot = new Vector3(0, n * 180, 0);
		LS.Min = new Vector2(-6, -6);
		LS.Max = new Vector2(6, 6);
		// ZoomStart's z of -25 lies within -Zoom.y to -Zoom.x, that is -35 to -12, the range
		// CameraZoom clamps its local z to.
		LS.Zoom = new Vector2(12, 35);
		LS.ZoomStart = new Vector3(0, 0, -25);
		LS.CamRot = new Vector3(50, 0, 0);
		WaveGUI WG = g.AddComponent<WaveGUI>();
		g.AddComponent<IrisController>().Unit = iris;

		GameObject w = fGO("Wave", g);
		WaveStorage WS = w.AddComponent<WaveStorage>();
		// The length of the path from StartPoint through every Point is 8 + 8 + 6 + 9 = 31, the
		// kind of distance TheEnemy subtracts from Way as it walks.
		WS.Way = 31;
		WS.StartPoint = new Vector3(-14 * m, 0.5f, 10);
		WS.Point = new[] { new Vector3(-6 * m, 0.5f, 10), new Vector3(-6 * m, 0.5f, 2), new Vector3(0, 0.5f, 2), new Vector3(0, 0.5f, -7) };
		WaveController WC = w.AddComponent<WaveController>();
		WC.WS = WS;
		// Enemy and Count pair by index: level 0 sends three of enemy 0 and two of enemy 1; level
		// 1 sends two, two and one of enemies 1, 4 and 5.
		WC.Enemy = n == 0 ? new[] { enemy[0], enemy[1] } : new[] { enemy[1], enemy[4], enemy[5] };
		WC.Count = n == 0 ? new[] { 3, 2 } : new[] { 2, 2, 1 };

		SpawnController SC = fGO("Platforms", g).AddComponent<SpawnController>();
		SC.Doors = true;
		SC.Spawn = platform;
		SC.Pos = new[] { new Vector3(-9 * m, 0, 6), new Vector3(-3 * m, 0, 6), new Vector3(3 * m, 0, -1), new Vector3(-4 * m, 0, -3) };
		// Four zero rotations, one for each of the four Pos entries.
		SC.Rot = new Vector3[4];

		Activator A = fGO("Decor", g).AddComponent<Activator>();
		// Count is 2 against the three objects in GO, all of which start inactive.
		A.Count = 2;
		A.GO = new[] { fGO("Tree", A.gameObject, 10 * m, 0, 8), fGO("Rock", A.gameObject, 8 * m, 0, -5), fGO("Ruin", A.gameObject, -12 * m, 0, -4) };
		foreach (GameObject d in A.GO) { d.AddComponent<Renderer>(); d.SetActive(false); }

		// The collider is 60×60, 1 high and centred at y -0.5, so its top is the y 0 plane the
		// platforms stand on.
		fGO("Ground", g, 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(60, 1, 60);

		// Only level 0 gets the tutorial; on level 1, WaveGUI.G stays unset.
		if (n == 0)
		{
			Tutorial T = fGO("Tutorial", g).AddComponent<Tutorial>();
			T.OnStart = true;
			T.Timer = 0.5f;
			T.Hui = Hui;
			T.Header = new[] { "Постройте турель", "Запустите волну" };
			// Range(1, 6) yields 1 to 6, giving the textures tutorial 1 to tutorial 6.
			T.Content = fTex(Enumerable.Range(1, 6).Select(i => "tutorial " + i).ToArray());
			T.Pos = new[] { new Rect(0, 80, 160, 160), new Rect(170, 80, 160, 160), new Rect(340, 80, 160, 160), new Rect(0, 0, 500, 70), new Rect(0, 0, 500, 320) };
			T.but = new[] { new Rect(0, 330, 150, 50), new Rect(300, 330, 150, 50) };
			WG.G = T.gameObject;
		}
		// The whole street, children included, leaves the scene as a prefab.
		return Engine.fPrefab(g);
	}

	static GameObject fEnemy(int i)
	{
		GameObject g = fGO(voidStore.EnemyLabel[i]);
		// Every enemy is on layer 9; indexes 4 and 10 are also tagged Fly, which sets their Upward
		// to 3.
		g.layer = 9;
		if (i == 4 || i == 10) g.tag = "Fly";
		g.AddComponent<Renderer>();
		g.AddComponent<BoxCollider>();
		TheEnemy T = g.AddComponent<TheEnemy>();
		// MaxSpeed is distance per FixedUpdate: row 0's 0.07 is 3.5 units a second at 0.02 s a
		// step, about 9 s over the 31-unit path.
		T.MaxSpeed = Enemy[i, 3];
		T.Disp = 0.5f;
		T.Upward = g.tag == "Fly" ? 3 : 0;
		T.Timer = 1;
		T.EA = g.AddComponent<EnemyAttack>();
		T.EA.Damage = (int)Enemy[i, 4];
		EnemyHealth H = g.AddComponent<EnemyHealth>();
		H.MaxHealth = Enemy[i, 0];
		H.deff = Enemy[i, 1];
		H.Money = (int)Enemy[i, 2];
		// The health label sits one unit above the enemy.
		H.Text = fGO("Health", g, 0, 1, 0).AddComponent<TextMesh>();
		return Engine.fPrefab(g);
	}

	static GameObject fPlatform()
	{
		GameObject g = fGO("Platform");
		Turret T = g.AddComponent<Turret>();
		// A centre of 0.4 and a height of 0.8 make the collider span y 0 to 0.8 over a 3×3 square.
		T.bLider = g.AddComponent<BoxCollider>();
		T.bLider.center = new Vector3(0, 0.4f, 0);
		T.bLider.size = new Vector3(3, 0.8f, 3);
		// Pos, 1.5 below, is used three times: as T.pos, as the third Model and as tClose.
		T.pos = fGO("Pos", g, 0, -1.5f, 0).transform;
		T.A = g.AddComponent<Animatronic>();
		T.A.enabled = false;
		T.A.Speed = 2;
		T.A.Model = new[] { fShow("Door", g, 1.1f, 0.8f).transform, fShow("Door", g, -1.1f, 0.8f).transform, T.pos };
		T.A.tOpen = fGO("Open", g, 0, 0.3f, 0).transform;
		T.A.tClose = T.pos;
		T.L = fGO("Locator", g).AddComponent<Locator>();
		T.L.Speed = 90;
		T.L.Upper = fGO("Upper", T.L.gameObject).transform;
		T.L.Radius = fShow("Radius", T.L.gameObject);
		T.L.RadiusUp = fShow("RadiusUp", T.L.Upper.gameObject);
		T.tmText = fGO("Level", g, 0, 1, -2).AddComponent<TextMesh>();
		// The four stat icons and the close and OK textures are shared by GameGUI and TurretGUI.
		Texture[] icon = fTex("damage", "shots", "penetration", "slow"), close = fTex("close"), ok = fTex("ok");
		T.GGUI = g.AddComponent<GameGUI>();
		// Indexes 0 to 3 are the turret choices in Storage.Tur order; index 4 is close.
		T.GGUI.texture = fTex("gun", "laser", "rocket", "tesla").Concat(close).ToArray();
		T.GGUI.OK = ok[0];
		(T.GGUI.dmg, T.GGUI.spm, T.GGUI.pnetra, T.GGUI.plow) = (icon[0], icon[1], icon[2], icon[3]);
		T.TGUI = g.AddComponent<TurretGUI>();
		T.TGUI.texture = fTex("upgrade", "sell").Concat(close).ToArray();
		T.TGUI.OK = ok[0];
		(T.TGUI.dmg, T.TGUI.spm, T.TGUI.pnetra, T.TGUI.plow) = (icon[0], icon[1], icon[2], icon[3]);
		// The range displays are hidden only after they are built, and fShow has already given
		// them a Renderer.
		T.L.Radius.SetActive(false);
		T.L.RadiusUp.SetActive(false);
		return Engine.fPrefab(g);
	}

	// Cost, SellCost, Damage, FireSPM, Penetra, Slow, Distance, then the same for each upgrade; the head turns on its child
	static TurretStats fTurret(string n, float[] s, string d, out TurretHead TH)
	{
		// The turret root is a visible object named n; the head is its child 0.7 up and turns
		// itself, as Rad is the head's own transform.
		GameObject g = fShow(n);
		TurretStats TS = g.AddComponent<TurretStats>();
		(TS.Cost, TS.SellCost, TS.Damage, TS.FireSPM, TS.Penetra, TS.Slow, TS.Distance) = ((int)s[0], (int)s[1], s[2], s[3], s[4], s[5], s[6]);
		(TS.upCost, TS.upSellCost, TS.upDamage, TS.upFireSPM, TS.upPenetra, TS.upSlow, TS.upDistance) = ((int)s[7], (int)s[8], s[9], s[10], s[11], s[12], s[13]);
		TS.Description = d;
		TH = fShow("Head", g, 0, 0.7f).AddComponent<TurretHead>();
		TH.Speed = 720;
		TH.Rad = TH.transform;
		// Only the gun is built with Unfly true.
		TH.Unfly = n == "Gun";
		return TS;
	}

	static GameObject fGun()
	{
		// Gun: cost 50, sell 25, damage 10, 240 FireSPM, penetration 0.2, no slow and range 6; the
		// upgrade values start at 40.
		TurretStats TS = fTurret("Gun", new[] { 50, 25, 10, 240, 0.2f, 0, 6, 40, 20, 5, 60, 0.1f, 0, 1 }, "Пулемёт: бьёт и летающих", out TurretHead TH);
		Tgun W = TH.gameObject.AddComponent<Tgun>();
		(W.TH, W.TS, W.p, W.clip, W.enabled) = (TH, TS, fPS(TH.gameObject, 2), TH.gameObject.AddComponent<AudioSource>(), false);
		return Engine.fPrefab(TS.gameObject);
	}

	static GameObject fLaser()
	{
		TurretStats TS = fTurret("Laser", new[] { 80, 40, 25, 120, 0.5f, 0, 7, 60, 30, 10, 30, 0.1f, 0, 1 }, "Лазер: пробивает броню", out TurretHead TH);
		Tlaser W = TH.gameObject.AddComponent<Tlaser>();
		(W.TH, W.TS, W.LaserPoint, W.Line, W.clip, W.enabled) = (TH, TS, TH.transform, fLine(TH.gameObject), TH.gameObject.AddComponent<AudioSource>(), false);
		return Engine.fPrefab(TS.gameObject);
	}

	static GameObject fRocket()
	{
		// A rocket has a 0.4 trigger box, a body and a flame, three particle systems and two sound
		// sources.
		GameObject r = fGO("Rocket");
		TheRocket R = r.AddComponent<TheRocket>();
		(R.Speed, R.Explosion, R.dis1, R.dis) = (0.3f, 2, r.AddComponent<BoxCollider>(), new[] { fShow("Body", r), fShow("Flame", r) });
		(R.dis1.isTrigger, R.dis1.size) = (true, new Vector3(0.4f, 0.4f, 0.4f));
		(R.p, R.clip, R.boom) = (fPS(r, 3), r.AddComponent<AudioSource>(), r.AddComponent<AudioSource>());
		TurretStats TS = fTurret("Rocket", new float[] { 100, 50, 60, 60, 1, 0, 8, 80, 40, 20, 15, 0, 0, 1 }, "Ракеты: взрыв по площади", out TurretHead TH);
		Trocket W = TH.gameObject.AddComponent<Trocket>();
		(W.TH, W.TS, W.Rocket, W.Pos, W.enabled) = (TH, TS, Engine.fPrefab(r), Enumerable.Repeat(TH.transform, 6).ToArray(), false);
		return Engine.fPrefab(TS.gameObject);
	}

	static GameObject fTesla()
	{
		// Tesla alone has slow 0.5 and an upgrade range of 0.5 instead of 1.
		TurretStats TS = fTurret("Tesla", new[] { 90, 45, 8, 60, 0.3f, 0.5f, 5, 70, 35, 4, 15, 0.1f, 0.1f, 0.5f }, "Тесла: замедляет врагов", out TurretHead TH);
		Ttesla W = TH.gameObject.AddComponent<Ttesla>();
		(W.TH, W.TS, W.LaserPoint, W.Line, W.p, W.clip, W.enabled) = (TH, TS, TH.transform, fLine(TH.gameObject), TH.gameObject.AddComponent<ParticleSystem>(), TH.gameObject.AddComponent<AudioSource>(), false);
		return Engine.fPrefab(TS.gameObject);
	}

	static GameObject fBomber()
	{
		// The bomber starts disabled and invisible; the bomb is its child and keeps the bomber's
		// transform as Parent.
		GameObject g = fGO("Bomber");
		BoombSender BS = g.AddComponent<BoombSender>();
		(BS.Speed, BS.Distance, BS.enabled) = (0.25f, 20, false);
		BS.render = g.AddComponent<Renderer>();
		BS.render.enabled = false;
		BS.Rad = fGO("Rad", g).transform;
		BS.RadDist = fGO("RadDist", BS.Rad.gameObject).transform;
		(BS.p, BS.clip) = (fPS(g, 1), g.AddComponent<AudioSource>());
		GameObject b = fGO("Bomb", g);
		BS.B = b.AddComponent<Boomb>();
		(BS.B.Damage, BS.B.Penetra, BS.B.Speed, BS.B.Explosion) = (100, 1, 0.2f, 3);
		(BS.B.render, BS.B.p, BS.B.Parent, BS.B.clip) = (b.AddComponent<Renderer>(), b.AddComponent<ParticleSystem>(), g.transform, b.AddComponent<AudioSource>());
		return Engine.fPrefab(g);
	}

	static GameObject fFreeze()
	{
		// Unlike laser and tesla, freeze aims its line from a fixed point (0,20,-10), not from a
		// transform.
		GameObject g = fGO("Freeze");
		Frez F = g.AddComponent<Frez>();
		(F.Slow, F.Distance, F.LaserPoint) = (0.5f, 4, new Vector3(0, 20, -10));
		(F.Line, F.p, F.clip) = (fLine(g), g.AddComponent<ParticleSystem>(), g.AddComponent<AudioSource>());
		return Engine.fPrefab(g);
	}

	static GameObject fRobot()
	{
		GameObject g = fGO("Robot");
		Robot R = g.AddComponent<Robot>();
		(R.Damage, R.Penetra, R.Explosion) = (150, 1, 4);
		// The robot's body sits 1 up and carries RobotSystem, which turns the body itself.
		R.GO = fShow("Body", g, 0, 1);
		R.RS = R.GO.AddComponent<RobotSystem>();
		(R.RS.Damage, R.RS.Distance, R.RS.Penetra, R.RS.FireSPM, R.RS.Speed, R.RS.Rad) = (10, 6, 0.3f, 300, 720, R.GO.transform);
		(R.RS.p, R.RS.clip) = (fPS(R.GO, 2), R.GO.AddComponent<AudioSource>());
		(R.p, R.clip, R.boom) = (fPS(g, 2), g.AddComponent<AudioSource>(), g.AddComponent<AudioSource>());
		return Engine.fPrefab(g);
	}

	/// <summary>
	/// Parents before setting localPosition, so x, y and z are relative to p when p is given.
	/// </summary>
	static GameObject fGO(string n, GameObject p = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(n);
		if (p != null) g.transform.SetParent(p.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Like fGO, but with a Renderer so the object counts as visible; z is always 0.
	/// </summary>
	static GameObject fShow(string n, GameObject p = null, float x = 0, float y = 0)
	{
		GameObject g = fGO(n, p, x, y);
		g.AddComponent<Renderer>();
		return g;
	}

	static LineRenderer fLine(GameObject g)
	{
		LineRenderer l = g.AddComponent<LineRenderer>();
		l.enabled = false;
		return l;
	}

	/// <summary>
	/// Adds n particle systems, all on the same object g.
	/// </summary>
	static ParticleSystem[] fPS(GameObject g, int n) => Enumerable.Range(0, n).Select(i => g.AddComponent<ParticleSystem>()).ToArray();
	static Texture[] fTex(params string[] n) => n.Select(s => new Texture(s)).ToArray();
}
