/*
 * Shows the sprite at full opacity whenever GameStatus.isOnPauseMenu is true and fully transparent
 * otherwise. It rechecks the flag every frame, so the sprite follows each toggle at once.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatus.isOnPauseMenu == true)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        else this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
    }
}
