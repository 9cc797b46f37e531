/*
 * Each frame makes this object's sprite fully opaque while the scene state is authorinfo and fully
 * transparent in every other scene state.
 */
using UnityEngine;

public class TitleAuthorReturnShowing : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (GameStatus.sceneState.authorinfo == GameStatus.currentSceneState)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
