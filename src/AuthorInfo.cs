/*
 * Shows this sprite fully opaque only while the scene state is authorinfo, and makes it
 * transparent in every other state, checked each frame.
 */
using UnityEngine;

public class AuthorInfo : MonoBehaviour
{
	/* Use this for initialization */
	void  Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.currentSceneState == GameStatus.sceneState.authorinfo) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
