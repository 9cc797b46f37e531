/*
 * Carries out the music and sound requests left in GameStatus flag arrays each frame, for seven
 * music tracks and five sounds, and clears each flag once handled. A stopped track fades out over
 * one second instead of cutting off; playing it again ends its fade. Every frame, each track's
 * final volume is its own volume times globalVolume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public GameObject[] musicList = new GameObject[7];

	public GameObject[] soundList = new GameObject[5];

	/// <summary>
	/// Marks which tracks are fading out. CD holds each track's seconds left, which is also its
	/// volume during the fade.
	/// </summary>
	private bool[] musicFadeOut = new bool[7];

	private float[] CD = new float[7];

	private void Start()
	{
		int i;
		for (i = 1; i <= 7; i++)
		{
			musicList[i - 1].GetComponent<AudioSource>().Stop();
		}
		for (i = 1; i <= 5; i++)
		{
			soundList[i - 1].GetComponent<AudioSource>().Stop();
		}
		for (i = 1; i <= 7; i++)
		{
			GameStatus.musicPlay[i - 1] = false;
			GameStatus.musicStop[i - 1] = false;
			GameStatus.musicPause[i - 1] = false;
			GameStatus.musicUnPause[i - 1] = false;
			GameStatus.musicVolume[i - 1] = 0f;
			musicFadeOut[i - 1] = false;
			CD[i - 1] = 0f;
		}
		for (i = 1; i <= 5; i++)
		{
			GameStatus.soundPlayStart[i - 1] = false;
		}
	}

	private void Update()
	{
		int i = 0;
		for (i = 1; i <= 7; i++)
		{
			if (!musicFadeOut[i - 1])
			{
				continue;
			}
			// Volume falls linearly from 1 to 0: half a second after a stop, CD and volume are
			// both 0.5. At 0 the source stops and the fade ends.
			CD[i - 1] -= Time.deltaTime;
			if (CD[i - 1] > 0f)
			{
				GameStatus.musicVolume[i - 1] = CD[i - 1];
			}
			else
			{
				CD[i - 1] = 0f;
				GameStatus.musicVolume[i - 1] = 0f;
				musicList[i - 1].GetComponent<AudioSource>().Stop();
				musicFadeOut[i - 1] = false;
			}
			GameStatus.temp1 = musicList[0].GetComponent<AudioSource>().volume;
		}
		// Requests are read only when musicStatusChanged is set, as changeBGM does. The flag is
		// cleared after all seven tracks are handled.
		if (GameStatus.musicStatusChanged)
		{
			for (i = 1; i <= 7; i++)
			{
				if (GameStatus.musicPlay[i - 1])
				{
					GameStatus.musicVolume[i - 1] = 1f;
					musicList[i - 1].GetComponent<AudioSource>().Play();
					musicFadeOut[i - 1] = false;
					GameStatus.musicPlay[i - 1] = false;
				}
				if (GameStatus.musicStop[i - 1])
				{
					musicFadeOut[i - 1] = true;
					CD[i - 1] = 1f;
					GameStatus.musicStop[i - 1] = false;
				}
				if (GameStatus.musicPause[i - 1])
				{
					musicList[i - 1].GetComponent<AudioSource>().Pause();
					GameStatus.musicPause[i - 1] = false;
				}
				if (GameStatus.musicUnPause[i - 1])
				{
					musicList[i - 1].GetComponent<AudioSource>().UnPause();
					GameStatus.musicUnPause[i - 1] = false;
				}
			}
			GameStatus.musicStatusChanged = false;
		}
		for (i = 1; i <= 5; i++)
		{
			if (GameStatus.soundPlayStart[i - 1])
			{
				soundList[i - 1].GetComponent<AudioSource>().Play();
				GameStatus.soundPlayStart[i - 1] = false;
			}
		}
		for (i = 1; i <= 7; i++)
		{
			musicList[i - 1].GetComponent<AudioSource>().volume = GameStatus.musicVolume[i - 1] * GameStatus.globalVolume;
		}
	}
}
