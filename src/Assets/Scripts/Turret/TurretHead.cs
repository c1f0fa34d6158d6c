/*
 * Aims a turret head. With no target, it scans a sphere of radius Distance for the collider with
 * the smallest numeric name, skipping Shield and, unless Unfly is set, Fly tags. If nothing is
 * found it scans again every 0.1 seconds. Every 0.2 seconds it drops a target that is farther than
 * Distance plus 1 or named -100.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/TurretHead")]
public class TurretHead : MonoBehaviour
{
	public float Speed;

	[HideInInspector]
	public float Distance;
	public bool lookAt;
	public bool StopIt;
	public bool Unfly;
	public Transform Rad;
	public Transform Target;

	Collider[] hit;
	int layerMask;
	float numName, minD;
	delegate void d_Rot();
	d_Rot dRot;
	
	void Start()
	{
		layerMask = 512;
		if(!StopIt) dRot = fRotateAt;
		else dRot = fNull;
		InvokeRepeating("fDistance", 1, 0.2f);
	}
	
	void fRotateAt()
	{
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Target.position - transform.position), Speed * Time.deltaTime);
	}
	
	void fNull()
	{
	}

	void Update()
	{
		if(Target != null) dRot();
		if(Target == null && !IsInvoking("fRadar")) fRadar();
	}
    
	void fDistance()
	{
		if(Target != null)
		{
			if(Vector3.Distance(Target.position, Rad.position) > Distance + 1 || Target.name == "-100") Target = null;
		}
	}
	
	void fRadar()
	{
		hit = Physics.OverlapSphere(Rad.position, Distance, layerMask);
		if(hit.Length > 0)
		{
			minD = 10000;
			foreach(Collider P in hit)
			{
				if(P.tag != "Shield")
				{
					// Collider names must parse as numbers, because Convert.ToSingle throws on any
					// other name.
					numName = System.Convert.ToSingle(P.name);
					if(numName < minD)
					{
						if(Unfly && P.tag == "Fly" || P.tag != "Fly")
						{
							minD = numName;
							Target = P.transform;
						}
					}
				}
			}
			if (Target != null) dRot();
		}
		else Invoke("fRadar", 0.1f);
	}

	void fSelectMe(Transform targ)
	{
		Target = targ;
	}
}
