/*
 * Parks the game-over tips panel below view outside game over and, once gameOverStart is seen,
 * slides it into place at the end of a 1.5-second timer.
 */
using UnityEngine;

public class GameOverTipsUI : MonoBehaviour
{
	private bool isShowingGameOver = false;
	private float CD = 0;
	/* Use this for initialization */
	void  Start ()
	{	
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.sceneState.gameover == GameStatus.currentSceneState) {
			if (isShowingGameOver == false) {
				if (GameStatus.gameOverStart == true) {
					CD = 1.5f;
					isShowingGameOver = true;
				}
			} else {
				CD -= Time.deltaTime;
				if (CD >= 0.6f) {
				} else if (CD >= 0.3f) {
				} else if (CD >= 0) {
					// The first 1.2 seconds change nothing; then y = -2.6 - 8.335 * CD², about
					// -3.35 at CD 0.3, easing up to -2.6 at CD 0.
					gameObject.transform.localPosition = new Vector3 (-2.1f, -2.6f - 8.335f * CD * CD, 0);
				} else {
					gameObject.transform.localPosition = new Vector3 (-2.1f, -2.6f, 0);
					isShowingGameOver = false;
				}
			}
		} else {
			gameObject.transform.localPosition = new Vector3 (-2.1f, -5.6f, 0);
		}
	}
}
