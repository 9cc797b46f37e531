/*
 * Groups four direction event sets and routes a screen click to the set for the player's current
 * facing direction.
 */
using UnityEngine;
public class CellEvent
{
	public CellDirectionEvent[] cellEventList = new CellDirectionEvent[4];

	public CellEvent ()
	{
		for (int i = 1; i <= 4; i++) {
			cellEventList [i - 1] = new CellDirectionEvent ();
		}
	}
	public int checkClick (Vector2 clickPosition)
	{
		// Slots 0 to 3 hold east, south, west and north; an unmatched direction reports no hit as
		// 0.
		switch (GameStatus.currentFaceDirection) {
		case GameStatus.faceDirection.east:
			return cellEventList [0].checkClick (clickPosition);
		case GameStatus.faceDirection.south:
			return cellEventList [1].checkClick (clickPosition);
		case GameStatus.faceDirection.west:
			return cellEventList [2].checkClick (clickPosition);
		case GameStatus.faceDirection.north:
			return cellEventList [3].checkClick (clickPosition);
		default:
			return 0;
		}
	}
	void  Start ()
	{	
	}
	
	void  Update ()
	{
	
	}
}
