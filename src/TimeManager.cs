/*
 * Releases flags set elsewhere after fixed delays. The two black-in locks and the game-over start
 * flag each clear after 0.5 s, and a raised round-result flag holds for 2 s before the round is
 * resolved. Resolution picks the enemy's next choice, then moves to walk on an enemy loss, to
 * pregameover on a player loss, or back to fight with an autosave. Each countdown is reset to its
 * starting value when it fires, so it is ready the next time its flag is raised.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public GameObject mainCamera;

    private float CD1 = 0.5f;

    private float CD2 = 0.5f;

    private float CD3 = 2f;

    private float CD4 = 0.5f;

    private void Start()
    {
    }

    private void Update()
    {
        if (GameStatus.blackInLocked)
        {
            CD1 -= Time.deltaTime;
            if (CD1 <= 0f)
            {
                GameStatus.blackInLocked = false;
                CD1 = 0.5f;
            }
        }

        if (GameStatus.superBlackInLocked)
        {
            CD2 -= Time.deltaTime;
            if (CD2 <= 0f)
            {
                GameStatus.superBlackInLocked = false;
                CD2 = 0.5f;
            }
        }

        if (GameStatus.showRoundResultLocked)
        {
            CD3 -= Time.deltaTime;
            if (CD3 <= 0f)
            {
                GameStatus.showRoundResultLocked = false;
                GameStatus.enemyPreviousChoice = GameStatus.enemyChoice;
                // The ceiling of a float from 0 to 3 gives the choice. One redraw when it matches
                // the previous choice makes repeats less likely but still allows them.
                GameStatus.enemyChoice = Mathf.CeilToInt(Random.Range(0f, 3f));
                if (GameStatus.enemyChoice == GameStatus.enemyPreviousChoice)
                {
                    GameStatus.enemyChoice = Mathf.CeilToInt(Random.Range(0f, 3f));
                }

                // Enemy HP is tested first, so if both sides reach zero in the same round the
                // player wins.
                if (GameStatus.enemyHP <= 0)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.walk;
                    GameStatus.deleteEnemyBodyFlag = GameStatus.currentFightStageId;
                    // Music follows scene ids 1 to 4; any other id keeps the current track.
                    switch (GameStatus.currentSceneId)
                    {
                        case 1:
                            ScriptAction.changeBGM(7);
                            break;
                        case 2:
                            ScriptAction.changeBGM(3);
                            break;
                        case 3:
                            ScriptAction.changeBGM(4);
                            break;
                        case 4:
                            ScriptAction.changeBGM(5);
                            break;
                    }

                    // Shift binds looser than addition, so the bit is 1 << (9 + sceneId). Scene 2
                    // gives 288 | 2048 = 2336, which is layers 5 and 8 plus layer 11.
                    mainCamera.GetComponent<Camera>().cullingMask = 288 | (1 << 9 + GameStatus.currentSceneId);
                }
                else if (GameStatus.playerHP <= 0)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.pregameover;
                    ScriptAction.changeBGM(7);
                    ScriptAction.playSound(2);
                }
                else
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.fight;
                    if (15 != GameStatus.currentFightStageId)
                    {
                        ScriptAction.saveGame();
                    }
                }

                CD3 = 2f;
            }
        }

        if (GameStatus.gameOverStart)
        {
            CD4 -= Time.deltaTime;
            if (CD4 <= 0f)
            {
                GameStatus.gameOverStart = false;
                CD4 = 0.5f;
            }
        }
    }
}
