/*
 * fAwake builds a whole wave up front. Count[i] hidden copies of each Enemy[i] are placed at the
 * start point, each given the path, defence bonus, Storage links and a spawn delay. fNewWave then
 * starts a chain in which fFade activates one enemy per call and schedules the next call after
 * that enemy's delay.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Wave/WaveController")]
public class WaveController : MonoBehaviour {

	public int[] Count;
	public GameObject[] Enemy;
	public WaveStorage WS;
	/// <summary>
	/// Cursor of the next enemy to activate; it is never reset, so the chain runs through the wave
	/// once.
	/// </summary>
	int j;
	int All;
	float[] Timer;

	public float[] ITimer;
	
	GameObject[] e;
	
	void fAwake() {
		
		Storage S = GameObject.Find("Storage").GetComponent<Storage>();
		
		// With no ITimer entries, every enemy falls back to its own T.Timer.
		if (ITimer.Length == 0){
			ITimer = new float[Enemy.Length];
		}
		
		All = 0;
		int i = 0;
		// Count {3, 2} gives All = 5, so e[0..2] are type 0 and e[3..4] are type 1.
		for (i = 0; i < Count.Length; i++){
			All += Count [i];
		}
		
		e = new GameObject[All];
		Timer = new float[All];
		int j = 0;
		int k = 0;
		
		for (i = 0; i < Enemy.Length; i++){
			for (j = 0; j < Count[i]; j++){
				e[k] = Instantiate (Enemy[i], WS.StartPoint, transform.rotation) as GameObject;
				
				TheEnemy T = e[k].GetComponent<TheEnemy>();
				EnemyHealth EH = e[k].GetComponent<EnemyHealth>();
				T.Point = fPoint(UnityEngine.Random.Range(-T.Disp, T.Disp), T.Upward);
				
				T.Way = WS.Way;
				
				EH.deff += S.DefMode;
				
				EH.S = S;
				T.EA.S = S;
				EH.Text.color = S.TextColor;
				
				// The name is Way as text; RobotSystem later parses names as numbers.
				e[k].name = string.Empty + WS.Way;
				
				e[k].SetActive(false);
				
				S.EnemyCount ++;
				
				if (ITimer[i] > 0){
					Timer[k] = ITimer[i];
				} else {
					Timer[k] = T.Timer;
				}
				
				k ++;
			}
		}
	}
	
	Vector3[] fPoint(float r,float up){
		Vector3[] Point = new Vector3[WS.Point.Length];
		for (int i = 0; i < Point.Length;i ++){
			// The same random r shifts x and z, e.g. r = 0.5 and up = 1 add (0.5, 1, 0.5) to each
			// point.
			Point[i] = WS.Point[i] + new Vector3(r ,up , r);
		}
		return Point;
	}
	
	void fNewWave () {
		Invoke ("fFade" , 0);
	}
	
	void fFade() {
		if (j < All) {
			e[j].SetActive(true);
			// Timer[j] is the wait after enemy j before the next one appears.
			Invoke ("fFade",  Timer[j]);
			j ++;
		}
	}
}
