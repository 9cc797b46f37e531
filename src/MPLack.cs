/*
 * Shows a notice sprite for two seconds each time GameStatus.isLackingMP is set. The flag is
 * cleared as soon as it is read, and a new trigger restarts the animation from its starting spot.
 */
using UnityEngine;

public class MPLack : MonoBehaviour
{
    private float CD;
    private bool isTransing;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        this.gameObject.transform.localPosition = new Vector3(0.0f, -0.2f, 2.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatus.isLackingMP == true)
        {
            isTransing = true;
            CD = 2.0f;
            GameStatus.isLackingMP = false;
            this.gameObject.transform.localPosition = new Vector3(0.0f, -0.2f, 2.0f);
        }
        if (isTransing == true)
        {
            CD -= Time.deltaTime;
                // First half second: the sprite rises from y -0.2 to -0.1 while alpha climbs from
                // 0 to 1 (CD 1.75 gives y -0.15 and alpha 0.5).
                if (CD > 1.5f)
                {
                    this.gameObject.transform.localPosition = new Vector3(0.0f, -0.2f + 0.2f * (2.0f - CD), 2.0f);
                    this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (2.0f - CD) * 2.0f);
                }
                else if(CD > 1.0f)
                {
                    // The next half second holds full opacity wherever the rise ended.
                    this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
                else if(CD > 0.0f)
                {
                    // Last second: the sprite drifts from y -0.1 up to 0 while alpha equals CD,
                    // fading it to clear.
                    this.gameObject.transform.localPosition = new Vector3(0.0f, -0.1f + 0.1f * (1.0f - CD), 2.0f);
                    this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, CD);
                }
                else
                {
                    // Forces full transparency here, since the final frame can step past CD 0.
                    this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                    CD = 0.0f;
                    isTransing = false;
                }
        }
    }
}
