/*
 * Builds, at start, a table of GUI contents for the enemy menu, with one column per entry in
 * EnemyObject and eight rows. The rows are the picture, the name, the description and five
 * coloured stat lines read from the enemy's health, attack and movement components.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Menu/ContentStorage")]
public class ContentStorage : MonoBehaviour {

public GameObject[] EnemyObject;
public Texture[] EnemyTexture;
public Texture[] EnemyStats;
public GUIContent[,] Content;

	void Start () {
	int j = EnemyObject.Length;
	// The rows are fixed at 8 and the columns follow EnemyObject. EnemyTexture and the voidStore
	// text arrays (12 long) must be at least that long.
	Content = new GUIContent[8,j];

	for (int i = 0; i < j; i++)
	{
		Content[0,i] = new GUIContent(EnemyTexture[i]);
		Content[1,i] = new GUIContent(voidStore.EnemyLabel[i]);
		Content[2,i] = new GUIContent(voidStore.EnemyDescription[i]);

		EnemyHealth _eH = EnemyObject[i].GetComponent<EnemyHealth>();
		EnemyAttack _eA = EnemyObject[i].GetComponent<EnemyAttack>();
		TheEnemy _tE = EnemyObject[i].GetComponent<TheEnemy>();
		Content[3,i] = new GUIContent("<color=#ff0000>Health: " + (int)_eH.MaxHealth + "</color>");
		// Stats are scaled, then truncated to int. For example, deff 0.5 gives 50.5, shown as 50%,
		// and MaxSpeed 0.01 gives 10.01, shown as 10.
		Content[4,i] = new GUIContent("<color=#00ffff>Armor: " + (int)(_eH.deff * 101f) + "%</color>");
		Content[5,i] = new GUIContent("<color=#ffff00>Speed: " + (int)(_tE.MaxSpeed * 1001f) + "</color>");
		Content[6,i] = new GUIContent("<color=#0000ff>Damage: " + _eA.Damage + "</color>");
		Content[7,i] = new GUIContent("<color=#ffff00>Money: " + _eH.Money + "</color>");
	}

	}
}
