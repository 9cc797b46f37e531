/*
 * Makes this player choice icon opaque only while the round result is being shown and playerChoice
 * equals 1, transparent in all other frames.
 */
using UnityEngine;

public class FightRoundMyUIR : MonoBehaviour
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
		if (GameStatus.showRoundResultLocked && 1 == GameStatus.playerChoice) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
