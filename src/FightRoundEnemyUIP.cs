/*
 * Shows this enemy choice icon only while round results are locked on screen and the enemy chose
 * 2; otherwise it stays transparent.
 */
using UnityEngine;

public class FightRoundEnemyUIP : MonoBehaviour
{
	/**
	* Use this for initialization
	*/
	void  Start ()
	{		
	}
	
	/*
	* Update is called once per frame
	*/
	void  Update ()
	{
		if (GameStatus.showRoundResultLocked && GameStatus.enemyChoice == 2) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
