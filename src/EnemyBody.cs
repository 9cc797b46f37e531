/*
 * Enemy body component whose start and per-frame hooks are both empty.
 */
using UnityEngine;

public class EnemyBody : MonoBehaviour
{
	void  Start ()
	{

	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		
	}
}
