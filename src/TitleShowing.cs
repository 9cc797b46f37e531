/*
 * Each frame makes this object's sprite fully opaque while the scene state is title and fully
 * transparent in any other state.
 */
using UnityEngine;

public class TitleShowing : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (GameStatus.sceneState.title == GameStatus.currentSceneState)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
