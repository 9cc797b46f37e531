/*
 * Draws the mana bar by scaling this sprite's width to current over maximum MP, visible only in
 * fight, walk, round, read-mind and fight-story scenes; a raised mpBarChangeStart makes it slide
 * from previousMP to playerMP at six MP per second.
 */
using UnityEngine;

public class BarMP : MonoBehaviour
{
	/// <summary>
	/// Width in local scale units when MP is full.
	/// </summary>
	private float stdWidth = 0.426f;
	private bool isTransing = false;
	private float CD = 0;
	private int deltaMP = 0;
	
	/* Use this for initialization */
	void  Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if ((GameStatus.currentSceneState == GameStatus.sceneState.fight || GameStatus.currentSceneState == GameStatus.sceneState.walk
		     || GameStatus.currentSceneState == GameStatus.sceneState.fightround || GameStatus.currentSceneState == GameStatus.sceneState.readmind)
		    || (GameStatus.currentSceneState == GameStatus.sceneState.showstory && MapBank.myMap.storyList [GameStatus.currentStoryId - 1].isFightStory)) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			if (isTransing) {
				CD -= Time.deltaTime;
				if (CD > 0) {
					gameObject.transform.localScale = new Vector3 ((GameStatus.playerMP - deltaMP * CD * 6 / Mathf.Abs (deltaMP)) * stdWidth / GameStatus.playerMPMAX, 0.3f, 1);
				} else {
					gameObject.transform.localScale = new Vector3 (GameStatus.playerMP * stdWidth / GameStatus.playerMPMAX, 0.3f, 1);
					CD = 0;
					isTransing = false;
				}
			} else {
				if (GameStatus.mpBarChangeStart) {
					deltaMP = GameStatus.playerMP - GameStatus.previousMP;
					// Example: previousMP 10, playerMP 4 gives deltaMP -6 and CD 1, so the drawn
					// value runs from 10 down to 4 over one second. A delta of 0 gives CD 0, which
					// ends next frame before any division.
					CD = Mathf.Abs (deltaMP) / 6f;
					isTransing = true;
					GameStatus.mpBarChangeStart = false;
				} else {
					gameObject.transform.localScale = new Vector3 (GameStatus.playerMP * stdWidth / GameStatus.playerMPMAX, 0.3f, 1);
				}
			}
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
}
