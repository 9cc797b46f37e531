/*
 * Shows this enemy-side round panel opaque only while the scene state is fightround, and keeps it
 * transparent otherwise, rechecked every frame.
 */
using UnityEngine;

public class FightRoundEnemyUI : MonoBehaviour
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
