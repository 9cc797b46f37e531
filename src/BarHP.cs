/*
 * Makes this sprite transparent at start; its per-frame update does nothing.
 */
using UnityEngine;

public class BarHP : MonoBehaviour
{
	private float stdWidth = 0.426f;
	
	/* Use this for initialization */
	void  Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
	
	}
}
