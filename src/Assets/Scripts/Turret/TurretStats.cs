/*
 * Holds a turret's stats and per-level increments, and applies purchase, upgrade and sale to
 * Storage money and the level text, refreshing MGUI after each.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Turret/TurretStats")]
public class TurretStats : MonoBehaviour
{
	public int Cost;
	// цена покупки
	public int SellCost;
	// цена продажи
	public float Damage;
	// урон
	public float FireSPM;
	// выстрелов в минуту
	public float Penetra;
	// пробивание брони 0-1
	public float Slow;
	public float Distance;
	// радиус

	[Header("Update")]
	public int upCost;
	public int upSellCost;
	public float upDamage;
	public float upFireSPM;
	public float upPenetra;
	public float upSlow;
	public float upDistance;
	
	[Header("Level")]
	public int Level;
	public int MaxLevel;

	[HideInInspector]
	public Storage S;
	[HideInInspector]	
	public TextMesh tmText;

	[Header("Other")]
	public string Description;

	void fLevelUp()
	{
		Level++;
		Cost += upCost;
		SellCost += upSellCost;
		Damage += upDamage;
		FireSPM += upFireSPM;
		Penetra += upPenetra;
		Slow += upSlow;
		Distance += upDistance;
		// Charges the Cost already raised above, so each upgrade costs the new total price.
		S.Money -= Cost;
		tmText.text += S.ss;
		S.MGUI.fRefresh();
	}

	void fSell()
	{
		S.Money += SellCost;
		// Subtracting each increment times Level restores base values, so Damage 30 after two
		// upgrades of 5 returns to 20.
		Cost -= upCost * Level;
		SellCost -= upSellCost * Level;
		Damage -= upDamage * Level;
		FireSPM -= upFireSPM * Level;
		Penetra -= upPenetra * Level;
		Slow -= upSlow * Level;
		Distance -= upDistance * Level;
		Level = 0;
		tmText.text = string.Empty;
		S.MGUI.fRefresh();
	}

	void fBuy()
	{
		S.Money -= Cost;
		tmText.text = S.ss;
		S.MGUI.fRefresh();
	}
}
