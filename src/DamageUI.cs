/*
 * Drives a full-screen damage overlay whose alpha normally equals the fraction of HP missing. A
 * damage flag plays a one-second pulse to full opacity, read-mind scenes hide and later restore it
 * over the stage's wait time plus three seconds, a black-transing story hides it, and game over
 * shows it fully.
 */
using UnityEngine;

public class DamageUI : MonoBehaviour
{
	private float CD = 1;
	private float CD2 = 0;
	private float upperAlpha = 0;
	private bool inReadMindTransing = false;
	private float t = 0;
	/* Use this for initialization */
	void  Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.sceneState.gameover != GameStatus.currentSceneState) {
			if (GameStatus.playerGetDamageFlag == true) {
				CD -= Time.deltaTime;
				if (CD > 0.5f) {
					// Example: HPMAX 10, HP 6 gives 0.3 here, rising to 1 at CD 0.5; the second
					// half uses 0.4 and falls from 1 back to 0.4, the resting level for 4 missing
					// HP.
					upperAlpha = (GameStatus.playerHPMAX - GameStatus.playerHP - 1) * 1f / GameStatus.playerHPMAX;
					gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, upperAlpha + (1 - CD) * 2 * (1 - upperAlpha));
				} else if (CD > 0) {
					upperAlpha = (GameStatus.playerHPMAX - GameStatus.playerHP) * 1f / GameStatus.playerHPMAX;
					gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, upperAlpha + CD * 2 * (1 - upperAlpha));
				} else {
					
					GameStatus.playerGetDamageFlag = false;
					CD = 1;
				}
				// A damage pulse takes priority and cancels any read-mind transition in progress.
				inReadMindTransing = false;
			} else {
				if (GameStatus.sceneState.showstory == GameStatus.currentSceneState && MapBank.myMap.storyList [GameStatus.currentStoryId - 1].isBlackTransing [0]) {
					gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					inReadMindTransing = false;
				} else if (GameStatus.sceneState.readmind == GameStatus.currentSceneState) {
					if (GameStatus.hideDamageStart) {
						GameStatus.hideDamageStart = false;
						inReadMindTransing = true;
						t = MapBank.myMap.stageList [GameStatus.currentFightStageId - 1].waitSeconds;
						CD2 = t + 3f;
					}
					if (inReadMindTransing) {
						CD2 -= Time.deltaTime;
						if (CD2 > t + 2.5f) {
							gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (GameStatus.playerHPMAX - GameStatus.playerHP) * 1f / GameStatus.playerHPMAX * (CD2 - t - 2.5f) * 2);
						} else if (CD2 > 0.5f) {
							
						} else if (CD2 > 0) {
							// Between t + 2.5 and 0.5 seconds left the colour stays as it was; the
							// last half second ramps alpha from 0 back to the missing-HP fraction.
							gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (GameStatus.playerHPMAX - GameStatus.playerHP) * 1f / GameStatus.playerHPMAX * (0.5f - CD2) * 2);
						} else {
							inReadMindTransing = false;
						}
					}
				} else {
					gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (GameStatus.playerHPMAX - GameStatus.playerHP) * 1f / GameStatus.playerHPMAX);
					inReadMindTransing = false;
				}
			}
		} else {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		}
	}
}
