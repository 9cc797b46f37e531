/*
 * Drives the game-over screen from the shared GameStatus fields, polled every frame. In the
 * game-over phase, once gameOverStart is set, it places the first two buttons according to
 * haveWatchedAD and then fades the backdrop and the first three buttons in over one second. The
 * two advertisement phases hide the first two buttons, and the phase after the ad shows the
 * fourth. Any other phase hides everything.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour
{
    public int btnNum = 4;

    /// <summary>
    /// Indices 0 to 3 are all dereferenced, so every slot must hold an object with a
    /// SpriteRenderer.
    /// </summary>
    public GameObject[] btnList = new GameObject[4];

    //variables for black in
    private bool isShowingGameOver = false;
    /// <summary>
    /// Seconds left in the fade; the alpha shown is 1 - CD.
    /// </summary>
    private float CD;

    // Use this for initialization
    void Start()
    {
        // All five sprites start fully transparent, so nothing shows before the game-over phase
        // arrives.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        btnList[2].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        btnList[3].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatus.sceneState.gameover == GameStatus.currentSceneState)
        {
            if (!isShowingGameOver)
            {
                if (GameStatus.gameOverStart)
                {
                    CD = 1f;
                    isShowingGameOver = true;

                    if (GameStatus.haveWatchedAD)
                    {
                        // With an ad watched, button 0 is centred and button 1 is moved out to x =
                        // 15; otherwise the two sit side by side at x = -2.1 and 1.5.
                        btnList[0].transform.localPosition = new Vector3(0, -1.25f, 0);
                        btnList[1].transform.localPosition = new Vector3(15f, -1.25f, 0);
                    }
                    else
                    {
                        btnList[0].transform.localPosition = new Vector3(-2.1f, -1.25f, 0);
                        btnList[1].transform.localPosition = new Vector3( 1.5f, -1.25f, 0);
                    }
                }
            }
            else
            {
                CD -= Time.deltaTime;
                // Example: 0.25 s into the fade CD is 0.75, so alpha is 0.25; alpha reaches 1 as
                // CD reaches 0.
                if (CD >= 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (1 - CD));

                    btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (1 - CD));
                    btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (1 - CD));
                    btnList[2].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (1 - CD));
                }
                else
                {
                    // Past zero, alpha is pinned at 1 and the flag is cleared; while gameOverStart
                    // stays true, the next frame starts the fade again from transparent.
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

                    btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    btnList[2].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

                    isShowingGameOver = false;
                }
            }
        }
        else if (GameStatus.sceneState.inadvertisement == GameStatus.currentSceneState )
        {
            btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        else if (GameStatus.sceneState.afteradvertisement == GameStatus.currentSceneState )
        {
            btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            // Button 3 takes no part in the fade; this branch is the only one that makes it
            // visible.
            btnList[3].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            btnList[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            btnList[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            btnList[2].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            btnList[3].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }
}
