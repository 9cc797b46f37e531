/*
 * Shows one of two help sprites while GameStatus.isOnHelpMenu is set: index 1 in the fight and
 * fightround phases, and index 0 in every other phase. When the flag is clear, both sprites are
 * hidden. Colours are reapplied every frame from the shared state, so changing the flag or phase
 * elsewhere is enough to switch them.
 */
using System.Collections.Generic;
using UnityEngine;

public class HelpMenu : MonoBehaviour
{
    #region List

    //The big list for help menu
    public GameObject[] helpmenuList = new GameObject[2];

    #endregion
    // Use this for initialization
    void Start()
    {
        // Both sprites start as transparent black, so neither shows before the first Update runs.
        for (int ii = 1; ii <= 2; ii += 1)
        {
            helpmenuList[0].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            helpmenuList[1].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatus.isOnHelpMenu)
        {
            if(GameStatus.currentSceneState == GameStatus.sceneState.fight || GameStatus.currentSceneState == GameStatus.sceneState.fightround)
            {
                helpmenuList[0].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                helpmenuList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                helpmenuList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                helpmenuList[1].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            }
            
        }
        else
        {
            helpmenuList[0].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            helpmenuList[1].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        }
        
    }
}
