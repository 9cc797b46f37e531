/*
 * Holds a prop at a resting pose and drops it to a fallen pose when signalFallStart is set,
 * playing its sound only on the first fall. signalResetStart puts it back at rest.
 */
using UnityEngine;

public class SignalManager : MonoBehaviour
{
	private void Start()
	{
		transform.position = new Vector3(19.2f, -40f, 57.6f);
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		GetComponent<AudioSource>().Stop();
	}

	private void Update()
	{
		if (GameStatus.signalFallStart)
		{
			transform.position = new Vector3(19.2f, -45f, 57.6f);
			transform.rotation = Quaternion.Euler(90f, 0f, 0f);
			GameStatus.signalFallStart = false;
			// loadGame sets signalHasFallen before signalFallStart, so a prop restored from a save
			// drops silently.
			if (!GameStatus.signalHasFallen)
			{
				GetComponent<AudioSource>().Play();
			}
			GameStatus.signalHasFallen = true;
		}
		if (GameStatus.signalResetStart)
		{
			transform.position = new Vector3(19.2f, -40f, 57.6f);
			transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			GameStatus.signalResetStart = false;
		}
	}
}
