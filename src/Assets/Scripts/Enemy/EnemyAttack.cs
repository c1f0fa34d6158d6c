/*
 * Takes Damage off the base's health in S, then kills its own enemy through EnemyHealth.fDeath.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Enemy/EnemyAttack")]
public class EnemyAttack : MonoBehaviour {

	public int Damage;

	[HideInInspector]
	public Storage S;

	public void fAttack () {
		S.TheBase -= Damage;
		GetComponent<EnemyHealth>().fDeath();
	}
}
