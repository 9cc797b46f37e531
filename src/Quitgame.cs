/*
 * Handles the Escape key by scene state. From the title it quits the application, and from author
 * info it returns to the title. During walk, story or fight it toggles the pause menu; in other
 * states the key does nothing.
 */
using UnityEngine;

public class Quitgame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void Update() //退出游戏
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameStatus.sceneState.title == GameStatus.currentSceneState)
            {
                Application.Quit();
            }
            else if (GameStatus.sceneState.authorinfo == GameStatus.currentSceneState)
            {
                GameStatus.currentSceneState = GameStatus.sceneState.title;
            }
            else if (GameStatus.sceneState.walk == GameStatus.currentSceneState || GameStatus.sceneState.showstory == GameStatus.currentSceneState || GameStatus.sceneState.fight == GameStatus.currentSceneState)
            {
                // An open help menu takes priority: Escape closes it and leaves the pause flag
                // unchanged.
                if (GameStatus.isOnHelpMenu == false)
                    GameStatus.isOnPauseMenu = !GameStatus.isOnPauseMenu;
                else GameStatus.isOnHelpMenu = false;
            }
        }
    }
}
