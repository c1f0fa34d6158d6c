// One short test for each thing the game does, played through the example's scenes with the stand-in's input as a
// player plays (buttons, platforms, keys), then the rules that they rest on. The engine's state is static, so the
// tests run one after another.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so S holds only what that test found. Dispose fails a
/// test in which any script threw, because Engine.fCall counts such errors instead of stopping
/// play.
/// </summary>
public class GameTests : System.IDisposable
{
	static string prefs = Path.Combine(Path.GetTempPath(), "td-tests-prefs.txt");
	Storage S;

	// Scene0 with this level unlocked, so started
	static void fPlay(int max)
	{
		// Deleting the file first makes fFile start empty, so no prefs carry over between tests;
		// MaxLevel is set only in memory until the game saves.
		File.Delete(prefs);
		PlayerPrefs.fFile(prefs);
		if (max > 0) PlayerPrefs.SetInt("MaxLevel", max);
		// These statics outlive a scene load, so each run sets them back to zero.
		voidStore.LevelNum = voidStore.LevelMax = 0;
		Scenes.fRegister();
		Engine.fPlay("Scene0");
	}

	// ...and on into the level; level 0's tutorial is closed unless asked for
	void fStart(int max, bool tutorial = false)
	{
		fPlay(max);
		// The Start test sees the level in place by 0.3 s, so 40 frames leave it set up before
		// Storage is looked up.
		Engine.fWait(0.8f);
		S = GameObject.Find("Storage").GetComponent<Storage>();
		if (max == 0 && !tutorial) fPress("Скрыть");
	}

	public void Dispose() => Assert.Equal(0, Engine.errors);

	static string fScreen() => Engine.fScreen();

	// presses the button that the last frame drew with this text or texture
	static void fPress(string b)
	{
		// A screen line reads "Button x y w h text", so the four numbers after the word are the
		// rectangle, and the first button whose line contains the text wins. For "Button 0 612 108
		// 108 [bomb]" the click lands at (54, 666).
		float[] r = fScreen().Split('\n').First(l => l.StartsWith("Button ") && l.Contains(b)).Split(' ').Skip(1).Take(4).Select(float.Parse).ToArray();
		Engine.fClick(r[0] + r[2] / 2, r[1] + r[3] / 2);
	}

	void fClick(Vector3 v)
	{
		// WorldToScreenPoint measures y from the bottom while Engine.fClick measures it from the
		// top, so y is flipped here and flipped back inside the click.
		Vector3 p = S.cam.WorldToScreenPoint(v);
		Engine.fClick(p.x, Screen.height - p.y);
	}

	/// <summary>
	/// Mask 512 is layer 9 alone, the layer the Radar test gives its enemies; the sphere spans 100
	/// around the origin.
	/// </summary>
	static Collider[] fEnemies() => Physics.OverlapSphere(Vector3.zero, 100, 512);

	/// <summary>
	/// The type button shows the stats and [ok] buys; the 2 s let the turret rise, as the Build
	/// test checks.
	/// </summary>
	Turret fBuild(int p, string t)
	{
		fClick(S.Platforms[p].transform.position);
		fPress("[" + t + "]");
		fPress("[ok]");
		Engine.fWait(2);
		return S.Platforms[p].GetComponent<Turret>();
	}

	[Fact]
	public void Start_ShowsLoadingThenPlaysTheHighestUnlockedLevel()
	{
		fPlay(1);
		Engine.fWait(0.1f);
		Assert.Contains("Label 370 270 540 180 Игра загружается", fScreen());
		Engine.fWait(0.2f);
		Assert.Equal(("Scene0_0", 1), (Application.loadedLevelName, voidStore.LevelNum));
		Assert.NotNull(GameObject.Find("Street1(Clone)"));
	}

	[Fact]
	public void LevelSetUp_HandsTheLevelToStorageAndPlacesPlatforms()
	{
		fStart(0);
		Assert.Equal((200, 100, 2, 5, 4, false), (S.Money, S.TheBase, S.MaxTurretLevel, S.EnemyCount, S.Platforms.Length, S.WarMachine[3]));
		Assert.Equal(new Vector3(-9, 0, 6), S.Platforms[0].transform.position);
		Assert.Equal(new Vector3(0, 0, -25), S.cam.transform.localPosition);
		Assert.Equal(new Vector2(6, 6), GameObject.Find("CameraRail").GetComponent<CameraMove>().Max);
		Assert.NotNull(GameObject.Find("Tree"));
		Assert.Null(GameObject.Find("Rock"));
	}

	[Fact]
	public void Hud_ShowsBaseMoneyAndEnemiesAsTheyChange()
	{
		fStart(0);
		Assert.Contains("Box 198 0 198 90 [money] 200", fScreen());
		fPress("Старт");
		Engine.fWait(12);
		Assert.Contains("Box 0 0 198 90 [base] 70", fScreen());
		Assert.Contains("Box 396 0 198 90 [enemies] 2", fScreen());
	}

	[Fact]
	public void Wave_StartReleasesTheEnemiesOneByOne()
	{
		fStart(1);
		Assert.Contains("Iris(Clone)", fScreen());
		Assert.Empty(fEnemies());
		fPress("Старт");
		Engine.fWait(1.5f);
		Assert.Equal(2, fEnemies().Length);
		Engine.fWait(3);
		Assert.Equal(5, fEnemies().Length);
		Assert.DoesNotContain("Iris", fScreen());
		Assert.DoesNotContain("Старт", fScreen());
	}

	[Fact]
	public void Enemies_WalkOrFlyTheirPathAndHitTheBase()
	{
		fStart(1);
		fPress("Старт");
		Engine.fWait(7);
		foreach (Collider e in fEnemies())
		{
			// An enemy's name parses as a number, which the Radar test treats as its way left to
			// the base, so a smaller name is nearer.
			Assert.Equal(e.tag == "Fly" ? 3.5f : 0.5f, e.transform.position.y, 1);
			Assert.InRange(float.Parse(e.name), 0, 30);
		}
		Engine.fWait(13);
		Assert.Equal((0, 1), (S.TheBase, S.EnemyCount));
	}

	[Fact]
	public void Build_FirstPressShowsStatsTheSecondBuysAndTheTurretRises()
	{
		fStart(0);
		fClick(S.Platforms[0].transform.position);
		Assert.DoesNotContain("[tesla]", fScreen());
		fPress("[gun]");
		Assert.Contains("Пулемёт", fScreen());
		Assert.Contains("Radius", fScreen());
		Assert.Equal(200, S.Money);
		fPress("[ok]");
		Engine.fWait(2);
		Transform t = S.Platforms[0].GetComponent<Turret>().A.Model[2];
		Assert.Equal(("Gun(Clone)", 150), (t.name, S.Money));
		Assert.Equal(0.3f, t.position.y, 3);
		Assert.True(t.GetComponentsInChildren<Tgun>()[0].enabled);
		Assert.Contains("[money] 150", fScreen());
	}

	[Fact]
	public void TurretMenu_UpgradesToTheMostSellsAndAims()
	{
		fStart(1);
		Vector3 p = S.Platforms[0].transform.position;
		Turret T = fBuild(0, "gun");
		TurretStats TS = T.A.Model[2].GetComponent<TurretStats>();
		for (int i = 0; i < 2; i++)
		{
			fClick(p);
			fPress("[upgrade]");
			fPress("[ok]");
		}
		Assert.Equal((2, 30), (TS.Level, S.Money));
		fClick(p);
		Assert.DoesNotContain("[upgrade]", fScreen());
		fPress("[sell]");
		fPress("[ok]");
		Engine.fWait(1.5f);
		Assert.Equal((0, 95), (TS.Level, S.Money));
		Assert.DoesNotContain("Gun(Clone)", fScreen());

		TurretHead TH = fBuild(0, "tesla").A.Model[2].GetComponentsInChildren<TurretHead>()[0];
		fPress("Старт");
		Engine.fWait(2.5f);
		fClick(p);
		// Sorted by name, the last enemy within 5 of the platform is the farthest from the base,
		// and the head's own choice passes over it; clicking that enemy makes it the target.
		Collider far = Physics.OverlapSphere(p, 5, 512).OrderBy(e => float.Parse(e.name)).Last();
		Assert.NotSame(far.transform, TH.Target);
		fClick(far.transform.position);
		Assert.Same(far.transform, TH.Target);
	}

	[Theory, InlineData("gun"), InlineData("laser"), InlineData("rocket"), InlineData("tesla")]
	public void Turrets_KillEnemiesForMoney(string t)
	{
		fStart(1);
		fBuild(1, t);
		int m = S.Money;
		fPress("Старт");
		Engine.fWait(10);
		Assert.True(S.Money > m);
	}

	[Fact]
	public void SuperWeapons_BombFreezeAndRobotThenReload()
	{
		fStart(1);
		fPress("Старт");
		Engine.fWait(0.5f);
		Engine.fHold("1", 0.02f);
		fClick(new Vector3(14, 0, 10));
		// Key 1 picks the weapon and the ground click drops it. Its button then counts down,
		// greyed, from 10, and by the end of the test it shows [bomb] again.
		Assert.Contains("Button 0 612 108 108 10 (greyed)", fScreen());
		Engine.fWait(2);
		Assert.Equal(320, S.Money);

		Collider e = fEnemies().OrderBy(c => float.Parse(c.name)).First();
		TheEnemy T = e.GetComponent<TheEnemy>();
		fPress("[freeze]");
		fClick(e.transform.position);
		float w = T.Way;
		Engine.fWait(1);
		Assert.Equal(T.MaxSpeed * 25, w - T.Way, 2);

		Engine.fHold("3", 0.02f);
		fClick(new Vector3(0, 0, 0));
		Engine.fWait(8);
		Assert.Equal(Vector3.zero, GameObject.Find("Robot(Clone)").transform.position);
		Assert.True(S.Money > 320);
		Assert.Contains("Button 0 612 108 108 [bomb]", fScreen());
	}

	[Fact]
	public void Pause_StopsPlayAndOffersLevelSoundMapRestartAndQuit()
	{
		fStart(1);
		Engine.fHold("escape", 0.02f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Уровень: 1", fScreen());
		fPress("[sound]");
		// A raw click, measured from the top left, on the control that [sound] opened; the test
		// expects it to set the volume to 0.1.
		Engine.fClick(1055, 117);
		Assert.Equal(0.1f, AudioListener.volume, 2);
		fPress("[restart]");
		Assert.Contains("Начать уровень заново?", fScreen());
		fPress("[ok]");
		// Restart loads the scene again, so Storage is new while the volume stays in PlayerPrefs.
		Assert.NotSame(S, GameObject.Find("Storage").GetComponent<Storage>());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("Volume"), 2);

		Engine.fHold("escape", 0.02f);
		fPress("[map]");
		fPress("+");
		Assert.Contains("Начать уровень: 1", fScreen());
		fPress("-");
		fPress("Начать уровень: 0");
		Assert.NotNull(GameObject.Find("Street0(Clone)"));
		Engine.fHold("escape", 0.02f);
		fPress("[quit]");
		Assert.Contains("Выйти из игры?", fScreen());
		fPress("[ok]");
		// Quit calls OnApplicationQuit on every behaviour and sets Engine.quit, which stops all
		// later frames; the file shows the volume was saved with an invariant decimal point.
		Assert.True(Engine.quit);
		Assert.Contains("Volume=0.1", File.ReadAllText(prefs));
	}

	[Fact]
	public void Library_TwoPagesOfEnemiesAndOneEnemysCard()
	{
		fStart(1);
		Engine.fHold("escape", 0.02f);
		fPress("[library]");
		Assert.Contains("[Big dead worm]", fScreen());
		Assert.DoesNotContain("[pause]", fScreen());
		fPress("[right]");
		fPress("[HEX-1000]");
		Assert.Contains("Label 496 0 594 90 HEX-1000", fScreen());
		Assert.Contains("Health: 300", fScreen());
		fPress("[left]");
		Assert.Contains("Label 496 0 594 90 Little fairy", fScreen());
		fPress("[close]");
		Assert.Contains("Уровень: 1", fScreen());
	}

	[Fact]
	public void Credits_OpenFromThePauseMenuAndClose()
	{
		fStart(1);
		Engine.fHold("escape", 0.02f);
		fPress("[credits]");
		Assert.Contains("АВТОРЫ", fScreen());
		fPress("Закрыть");
		Assert.DoesNotContain("АВТОРЫ", fScreen());
		Assert.Contains("Уровень: 1", fScreen());
	}

	[Fact]
	public void Tutorial_PagesAtTheStartAndAgainAfterTheWaveStarts()
	{
		fStart(0, true);
		Assert.Contains("Постройте турель", fScreen());
		fPress("Ок");
		Assert.Contains("Запустите волну", fScreen());
		fPress("Ок");
		Assert.DoesNotContain("Запустите волну", fScreen());
		fPress("Старт");
		// The tutorial comes back between 16.5 and 17.5 s into the wave and asks again for a wave
		// to be started.
		Engine.fWait(16.5f);
		Assert.DoesNotContain("Запустите волну", fScreen());
		Engine.fWait(1);
		Assert.Contains("Запустите волну", fScreen());
	}

	[Fact]
	public void End_AWinUnlocksTheNextLevelAndALossGreysTheBase()
	{
		fStart(0);
		fPress("Старт");
		Engine.fWait(18);
		// By then the tutorial page is back, as the Tutorial test shows, so it is hidden before
		// waiting for the win.
		fPress("Скрыть");
		Engine.fWait(3);
		Assert.Contains("Победа", fScreen());
		Assert.Equal((1, 1), (voidStore.LevelMax, PlayerPrefs.GetInt("MaxLevel")));
		fPress("Следующий уровень");
		Assert.NotNull(GameObject.Find("Street1(Clone)"));

		S = GameObject.Find("Storage").GetComponent<Storage>();
		fPress("Старт");
		Engine.fWait(17);
		Assert.Contains("Поражение", fScreen());
		Assert.Equal((Color)new Color32(45, 45, 45, 255), S.Base.material.color);
		Assert.Equal(Vector3.zero, S.cam.transform.parent.position);
		fPress("Заново");
		Assert.NotNull(GameObject.Find("Street1(Clone)"));
	}

	[Fact]
	public void Camera_MovesWithinTheLevelAndZoomsUnderThePause()
	{
		fStart(1);
		Transform rail = GameObject.Find("CameraRail").transform;
		Engine.fHold("right", 1);
		Engine.fHold("down", 0.2f);
		Assert.Equal(new Vector3(6, 0, -2), rail.position);
		Engine.fScroll(0.5f);
		Assert.Equal(-25, S.cam.transform.localPosition.z);
		Engine.fHold("escape", 0.02f);
		Engine.fScroll(0.5f);
		// Read as p.z + d·Speed clamped to [-Zoom.y, -Zoom.x], the move from -25 to -15 on a 0.5
		// scroll gives a Speed of 20. The next scroll would reach 5 but stops at -12, and -2 would
		// reach -52 but stops at -35.
		Assert.Equal(-15, S.cam.transform.localPosition.z, 3);
		Engine.fScroll(1);
		Assert.Equal(-12, S.cam.transform.localPosition.z, 3);
		Engine.fScroll(-2);
		Assert.Equal(-35, S.cam.transform.localPosition.z, 3);
	}

	[Fact]
	public void Armour_IsLessenedByPenetrationAndADeathCountsOnce()
	{
		fStart(1);
		fPress("Старт");
		Collider e = fEnemies()[0];
		TextMesh t = e.GetComponentsInChildren<TextMesh>()[0];
		// The label shows health cut to an int. The first hit of 10 with penetration 0 is scaled
		// by 1 minus the armour. Penetration 1 cancels armour up to 1, so the next 10 lands in
		// full and 51 drops to 41.
		e.SendMessage("fDamage", new float[] { 10, 0 });
		Assert.Equal("51", t.text);
		e.SendMessage("fDamage", new float[] { 10, 1 });
		Assert.Equal("41", t.text);
		e.SendMessage("fDamage", new float[] { 100, 1 });
		e.SendMessage("fDamage", new float[] { 100, 1 });
		// The second 100 hits an enemy already named "-100", so it is not paid for or counted off
		// again, and one of the five is gone.
		Assert.Equal((315, 4, "-100"), (S.Money, S.EnemyCount, e.name));
	}

	[Theory, InlineData(false, "3"), InlineData(true, "1")]
	public void Radar_TakesTheEnemyNearestTheBaseAndFliersOnlyWhereUnfly(bool unfly, string target)
	{
		TurretHead TH = null;
		Engine.Scenes["Radar"] = () =>
		{
			// Four enemies on layer 9 at z 2, named for their way to the base, with "1" a flier;
			// "0" at x 9 lies beyond the head's Distance of 5.
			foreach ((string n, float x) in new[] { ("1", -1f), ("3", 2f), ("5", 1f), ("0", 9f) })
			{
				GameObject e = new GameObject(n) { layer = 9, tag = n == "1" ? "Fly" : "Untagged" };
				e.AddComponent<BoxCollider>();
				e.transform.localPosition = new Vector3(x, 0, 2);
			}
			TH = new GameObject("Head").AddComponent<TurretHead>();
			(TH.Rad, TH.Distance, TH.Unfly) = (TH.transform, 5, unfly);
		};
		Engine.fPlay("Radar");
		Engine.fWait(0.02f);
		// Without Unfly the flier "1" is passed over and "3", the smallest name in range, is
		// taken; with Unfly, "1" wins.
		Assert.Equal(target, TH.Target.name);
		// Marking the target the way fDeath does, renamed "-100" and made inactive, makes the head
		// pick the next enemy: "3" when fliers are allowed, otherwise "5".
		TH.Target.name = "-100";
		TH.Target.gameObject.SetActive(false);
		Engine.fWait(1.2f);
		Assert.Equal(unfly ? "3" : "5", TH.Target.name);
	}

	[Fact]
	public void TimeScale_StopsUnderTheTutorialAndThePauseOnly()
	{
		fStart(0, true);
		Assert.Equal(0, Time.timeScale);
		Engine.fHold("escape", 0.02f);
		Assert.Equal(0, Time.timeScale);
		fPress("Скрыть");
		Assert.Equal(1, Time.timeScale);
		fPress("Старт");
		Engine.fWait(1);
		Engine.fHold("escape", 0.02f);
		TheEnemy T = fEnemies()[0].GetComponent<TheEnemy>();
		float w = T.Way;
		Engine.fWait(1);
		// With timeScale 0 the engine skips FixedUpdate and deltaTime is 0, so the enemy's Way
		// stays put for the whole second.
		Assert.Equal((0f, w), (Time.timeScale, T.Way));
		Engine.fHold("escape", 0.02f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void End_UnlocksNoLevelPastTheLast()
	{
		fStart(1);
		// Zeroing the count ends the wave. Because level 1 is the last, the win keeps LevelMax and
		// MaxLevel at 1, and Заново replays level 1.
		S.EnemyCount = 0;
		Engine.fWait(3.1f);
		Assert.Contains("Победа", fScreen());
		Assert.Equal((1, 1), (voidStore.LevelMax, PlayerPrefs.GetInt("MaxLevel")));
		fPress("Заново");
		Assert.Equal(1, voidStore.LevelNum);
	}
}
