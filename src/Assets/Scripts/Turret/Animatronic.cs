/*
 * Animates a turret's doors. Two panels slide along local X toward the open or closed offsets,
 * while the third Model transform moves to tOpen or tClose. fStart picks the direction, enables
 * the component and turns it off after 3 seconds, so Update runs only during the animation.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/Animatronic")]
public class Animatronic : MonoBehaviour
{
	public float Speed;
	public Transform[] Model;
	public Transform tOpen, tClose;

	Vector3[] close = { new Vector3(1.1f, 0, 0), new Vector3(-1.1f, 0, 0) };
	Vector3[] open = { new Vector3(3.4f, 0, 0), new Vector3(-3.4f, 0, 0) };
	int i;
	delegate void d_Move();
	d_Move dMove;

	void Update()
	{
		// Relies on fStart having set dMove first.
		dMove();
	}

	public void fStart(int d)
	{
		if(d == 0) dMove = fOpen;
		else dMove = fClose;
		enabled = true;
		CancelInvoke("fDis");
		Invoke("fDis", 3);
	}

	void fOpen()
	{
		for(i = 0; i < 2; i++) Model[i].localPosition = Vector3.MoveTowards(Model[i].localPosition, open[i], Speed * Time.deltaTime);
		Model[2].position = Vector3.MoveTowards(Model[2].position, tOpen.position, Speed * Time.deltaTime);
	}

	void fClose()
	{
		for(i = 0; i < 2; i++) Model[i].localPosition = Vector3.MoveTowards(Model[i].localPosition, close[i], Speed * Time.deltaTime);
		Model[2].position = Vector3.MoveTowards(Model[2].position, tClose.position, (Speed * 2) * Time.deltaTime);
	}

	void fDis()
	{
		enabled = false;
	}
}
