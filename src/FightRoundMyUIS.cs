/*
 * Displays this player choice icon just while the round outcome is locked in view with
 * playerChoice 3, and hides it every other frame.
 */
using UnityEngine;

public class FightRoundMyUIS : MonoBehaviour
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
		if (GameStatus.showRoundResultLocked && 3 == GameStatus.playerChoice) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
