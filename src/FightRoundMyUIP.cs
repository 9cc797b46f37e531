/*
 * Shows this player choice icon only while round results are locked on screen and the player chose
 * 2; otherwise it stays transparent.
 */
using UnityEngine;

public class FightRoundMyUIP : MonoBehaviour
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
		if (GameStatus.showRoundResultLocked && 2 == GameStatus.playerChoice) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
