/*
 * Shows the fight buttons in fight scenes and fight stories, and in fight scenes tints the lower
 * button being touched. Buttons 1 to 8 always show in those states, buttons 9 to 12 only when
 * isInWindows is set, and every button is hidden elsewhere.
 */
using UnityEngine;

public class FightUI : MonoBehaviour
{
	//GameObject 
	public GameObject[] btnList = new GameObject[12];
	/* Use this for initialization */
	void  Start ()
	{
		for (int i = 1; i <= 12; i++) {
			btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.sceneState.fight == GameStatus.currentSceneState) {
			// Resetting colours to white each frame makes the touch tint below last only while the
			// finger stays down.
			for (int i = 1; i <= 8; i++) {
				btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}
			if (GameStatus.isInWindows) {
				for (int i = 9; i <= 12; i++) {
					btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				}
			} else {
				for (int i = 9; i <= 12; i++) {
					btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				}
			}
			
			// Only a single held or moving touch counts, and only in the band from 3% to 30% of
			// screen height measured from the bottom.
			if (Input.touchCount == 1 && (TouchPhase.Stationary == Input.touches [0].phase || TouchPhase.Moved == Input.touches [0].phase) &&
			   (Input.touches [0].position.y / Screen.height > 0.03d && Input.touches [0].position.y / Screen.height < 0.3d)) {
				// The width splits into four bands with small gaps such as 0.245 to 0.255; on a
				// 1000-pixel screen a touch at x 300 gives 0.3 and tints btnList[1], while x 250
				// hits a gap and tints nothing.
				if (Input.touches [0].position.x / Screen.width > 0f && Input.touches [0].position.x / Screen.width < 0.245d) {
					btnList [0].GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1, 1);
				} else if (Input.touches [0].position.x / Screen.width > 0.255d && Input.touches [0].position.x / Screen.width < 0.495d) {
					btnList [1].GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1, 1);
				} else if (Input.touches [0].position.x / Screen.width > 0.505d && Input.touches [0].position.x / Screen.width < 0.745d) {
					btnList [2].GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1, 1);
				} else if (Input.touches [0].position.x / Screen.width > 0.755d && Input.touches [0].position.x / Screen.width < 0.995d) {
					btnList [3].GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1, 1);
				}
			}
		} else if (GameStatus.sceneState.showstory == GameStatus.currentSceneState
		           && MapBank.myMap.storyList [GameStatus.currentStoryId - 1].isFightStory) {
			// Fight stories show the same buttons but skip the touch tint.
			for (int i = 1; i <= 8; i++) {
				btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}
			if (GameStatus.isInWindows) {
				for (int i = 9; i <= 12; i++) {
					btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				}
			} else {
				for (int i = 9; i <= 12; i++) {
					btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				}
			}
		} else {
			for (int i = 1; i <= 12; i++) {
				btnList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
		} 
	}
}
