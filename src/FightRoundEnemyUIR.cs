/*
 * Makes this enemy choice icon opaque only while the round result is being shown and enemyChoice
 * equals 1, transparent in all other frames.
 */
using UnityEngine;

public class FightRoundEnemyUIR : MonoBehaviour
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
		if (GameStatus.showRoundResultLocked && GameStatus.enemyChoice == 1) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
