/*
 * Each frame shows this object's sprite only on the title scene when running on Windows, and makes
 * it fully transparent otherwise.
 */
using UnityEngine;

public class TitleTipsShowing : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (GameStatus.sceneState.title == GameStatus.currentSceneState && GameStatus.isInWindows)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
