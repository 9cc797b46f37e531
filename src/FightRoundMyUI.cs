/*
 * Shows the player-side round panel only during the fightround scene state, setting it opaque or
 * transparent anew on every frame.
 */
using UnityEngine;

public class FightRoundMyUI : MonoBehaviour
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
		if (GameStatus.sceneState.fightround == GameStatus.currentSceneState) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
