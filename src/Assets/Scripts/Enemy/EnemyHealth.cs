/*
 * Tracks an enemy's health on a TextMesh: fDamage takes {damage, penetration} and scales damage by
 * 1 minus any armour above penetration. At 0 it pays Money once, then fDeath renames the enemy
 * "-100".
 */
using UnityEngine;

[AddComponentMenu("Scripts/Enemy/EnemyHealth")]
public class EnemyHealth : MonoBehaviour {

	public float MaxHealth;
	public float deff;
	public int Money;
	public TextMesh Text;

	[HideInInspector]
	public Storage S;

	float Health;

	void Awake () {
		Health = MaxHealth;
		Text.text = string.Empty + (int)Health;
	}

	void fDamage (float[] dmg) {
		Health -= dmg[0] * (1 - System.Math.Max(0, deff - dmg[1]));
		Text.text = string.Empty + (int)Health;
		if (Health <= 0 && name != "-100"){
			S.Money += Money;
			fDeath();
		}
	}

	public void fDeath () {
		name = "-100";
		gameObject.SetActive(false);
		S.EnemyCount --;
		S.MGUI.fRefresh();
	}
}
