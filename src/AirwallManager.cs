/*
 * Swaps two groups of wall objects between layers 1 and 13 when the shared hide or reset flag is
 * raised, then records the outcome in airwallHasHidden.
 */
using UnityEngine;

public class AirwallManager : MonoBehaviour
{
	//GameObject 
	public GameObject[] airwallList = new GameObject[10];
	void  Start ()
	{
		airwallList [8].layer = 1;
		airwallList [9].layer = 1;
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.airwallHideStart) {
			// The loop covers indexes 1 to 7; index 0 is never touched, and indexes 8 and 9 always
			// take the opposite layer.
			int i = 2;
			while (i <= 8) {
				airwallList [i - 1].layer = 1;
				i++;
			}
			airwallList [8].layer = 13;
			airwallList [9].layer = 13;
			GameStatus.airwallHideStart = false;
			GameStatus.airwallHasHidden = true;
		}
		if (GameStatus.airwallResetStart) {
			int i = 2;
			while (i <= 8) {
				airwallList [i - 1].layer = 13;
				i++;
			}
			airwallList [8].layer = 1;
			airwallList [9].layer = 1;
			GameStatus.airwallResetStart = false;
			GameStatus.airwallHasHidden = false;
		}
	}
}
