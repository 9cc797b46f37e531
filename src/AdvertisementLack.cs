/*
 * Plays a two-second notice animation on this sprite whenever the shared isLackingAdvertisement
 * flag is raised, then leaves it transparent.
 */
using UnityEngine;

public class AdvertisementLack : MonoBehaviour
{
	/* Use this for initialization */
	void  Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		gameObject.transform.localPosition = new Vector3 (0, -0.2f, 2);
	}
	
	/* Update is called once per frame */
	private float CD = 0;
	private bool isTransing = false;
	void  Update ()
	{
		// Consuming the flag here restarts the animation from the lower position even if one is
		// already running.
		if (GameStatus.isLackingAdvertisement) {
			isTransing = true;
			CD = 2;
			GameStatus.isLackingAdvertisement = false;
			gameObject.transform.localPosition = new Vector3 (0, -0.2f, 2);
		}
		if (isTransing) {
			CD -= Time.deltaTime;
			// CD 2 to 1.5 slides y from -0.2 to -0.1 and fades alpha from 0 to 1; 1.5 to 1 holds;
			// 1 to 0 slides y on to 0 while alpha falls with CD.
			if (CD > 1.5f) {
				gameObject.transform.localPosition = new Vector3 (0, -0.2f + 0.2f * (2 - CD), 2);
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (2 - CD) * 2);
			} else if (CD > 1) {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			} else if (CD > 0) {
				gameObject.transform.localPosition = new Vector3 (0, -0.1f + 0.1f * (1 - CD), 2);
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, CD);
			} else {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				CD = 0;
				isTransing = false;
			}
		}
	}
}
