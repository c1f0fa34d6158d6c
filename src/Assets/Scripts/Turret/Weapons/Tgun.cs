/*
 * Fires hitscan shots along its forward axis while its TurretHead has a target, sending damage and
 * penetration to what it hits and alternating the two muzzle effects.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Weapon/Tgun")]
public class Tgun : MonoBehaviour
{
	public TurretHead TH;
	public TurretStats TS;
	
	public ParticleSystem[] p;
	public AudioSource clip;

	float[] dmg = new float[2];

	int layerMask, i;
	float FireTimer;
	float FireSPF;
	RaycastHit hit;

	void Start()
	{
	}

	void Update()
	{
		// FireTimer gains FireSPM/60 per second and each shot spends 1, so 120 shots a minute
		// means a shot every half second.
		if(FireTimer < 1) FireTimer += FireSPF * Time.deltaTime;
		if(TH.Target != null && FireTimer >= 1)
		{
			ShotFunction();
		}
	}

	void ShotFunction()
	{
		if(Physics.Raycast(new Ray(transform.position, transform.forward), out hit, 9, layerMask))
		{
			FireTimer--;
			hit.transform.SendMessage("fDamage", dmg);
			p[i].Emit(40);
			if(i != 0) i = 0;
			else i = 1;
			clip.Play();
		}
	}
       
	void fLoadStats(){
		dmg[0] = TS.Damage;
		dmg[1] = TS.Penetra;
		FireSPF = TS.FireSPM / 60;
		TH.Distance = TS.Distance;
	}

	void fActive()
	{
		enabled = true;
	}

	void fDeActive()
	{
		enabled = false;
	}

	void fCreated()
	{
		layerMask = 512;
		fLoadStats();
	}
}
