/*
 * Spins its own transform and turns Upper the opposite way each frame. It also shows or hides the
 * two range markers, setting each one's local Z to the given distance.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Locator")]
public class Locator : MonoBehaviour
{
	public float Speed;
	public Transform Upper;
	public GameObject Radius;
	public GameObject RadiusUp;
	
	void Update()
	{
		transform.Rotate(0, Speed * Time.deltaTime, 0);
		Upper.Rotate(0, -Speed * Time.deltaTime, 0);
	}

	public void  fRadius(bool active, float dist)
	{
		Radius.SetActive(active);
		Radius.transform.localPosition = new Vector3(0, 0, dist);
	}

	public void fRadiusUp(bool active, float dist)
	{
		RadiusUp.SetActive(active);
		RadiusUp.transform.localPosition = new Vector3(0, 0, dist);
	}

	public void fDeactive()
	{
		Radius.SetActive(false);
		RadiusUp.SetActive(false);
	}
}
