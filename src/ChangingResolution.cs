/*
 * Shows this sprite during the first second spent in the title state and hides it afterwards and
 * in every other state.
 */
using UnityEngine;

public class ChangingResolution : MonoBehaviour
{
	
	/// <summary>
	/// Counts down only in title frames and is never reset, so the sprite shows once per instance.
	/// </summary>
	private float CD = 1;
	/* Use this for initialization */
	void  Start ()
	{
	
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.currentSceneState == GameStatus.sceneState.title) {
			if (CD > 0) {
				CD -= Time.deltaTime;
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
			} else {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
