/*
 * Displays this enemy choice icon just while the round outcome is locked in view with enemyChoice
 * 3, and hides it every other frame.
 */
using UnityEngine;

public class FightRoundEnemyUIS : MonoBehaviour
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
		if (GameStatus.showRoundResultLocked && GameStatus.enemyChoice == 3) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
