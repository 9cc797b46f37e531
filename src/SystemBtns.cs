/*
 * Shows or hides four sound button sprites each frame by scene. In the fight, fightround,
 * showstory and walk states, slots 2 and 3 are always visible, and either slot 0 or slot 1 is
 * shown depending on whether globalVolume is above zero. In every other scene state all four are
 * hidden.
 */
using UnityEngine;

public class SystemBtns : MonoBehaviour
{
    /// <summary>
    /// Slot 0 is shown when volume is above zero and slot 1 when it is zero or less; Start hides
    /// all four before the first Update.
    /// </summary>
    public GameObject[] soundBtnList = new GameObject[4];

    private void Start()
    {
        soundBtnList[0].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        soundBtnList[1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        soundBtnList[2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        soundBtnList[3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
    }

    private void Update()
    {
        if (GameStatus.currentSceneState == GameStatus.sceneState.fight ||
            GameStatus.currentSceneState == GameStatus.sceneState.fightround ||
            GameStatus.currentSceneState == GameStatus.sceneState.showstory ||
            GameStatus.currentSceneState == GameStatus.sceneState.walk)
        {
            // Exactly one of slots 0 and 1 is visible at a time, so together they act as a
            // two-state sound picture.
            if (GameStatus.globalVolume > 0f)
            {
                soundBtnList[0].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                soundBtnList[1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                soundBtnList[2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                soundBtnList[3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                soundBtnList[0].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                soundBtnList[1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                soundBtnList[2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                soundBtnList[3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            soundBtnList[0].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            soundBtnList[1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            soundBtnList[2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            soundBtnList[3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
