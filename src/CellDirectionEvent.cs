/*
 * Holds up to five clickable screen areas for one facing direction, each tied to a script action
 * id and coefficient.
 */
using UnityEngine;

public class CellDirectionEvent
{
	public int eventNum;
	public Rect[] clickRange = new Rect[5];
	public int[] eventFunctionId = new int[5];
	public int[] eventCoef = new int[5];
	// Use this for initialization
	public CellDirectionEvent ()
	{
		for (int i = 1; i <= eventNum; i++) {
			eventFunctionId [i - 1] = 0;
			eventCoef[i-1] = 0;
		}
	}
	void  Start ()
	{	
	}
	
	void  Update ()
	{
	
	}
	/// <summary>
	/// Rects are in 0–1 screen fractions with exclusive edges; eventNum must not exceed 5, and the
	/// 1-based index returned, or 0 for no hit, is what doEvent expects.
	/// </summary>
	public int checkClick (Vector2 clickPosition)
	{
		if (eventNum == 0)
			return 0;
		for (int i = 1; i <= eventNum; i++) {
			if (clickPosition.x / Screen.width > clickRange [i - 1].x && clickPosition.x / Screen.width < clickRange [i - 1].x + clickRange [i - 1].width &&
			   clickPosition.y / Screen.height > clickRange [i - 1].y && clickPosition.y / Screen.height < clickRange [i - 1].y + clickRange [i - 1].height) {
				return i;
			}
		}
		return 0;
	}
	public void doEvent (int id)
	{
		ScriptAction.doScriptAction (eventFunctionId [id - 1],eventCoef[id-1]);
	}
}
