/*
 * Animates this object's sprite from two GameStatus flags. superBlackInLocked plays a 2 s dip in
 * which the colour goes from white to black and back. enemyTransparentStart plays a 4 s fade to
 * nearly transparent, then a hold, then a return to opaque.
 */
using UnityEngine;

public class SuperTransing : MonoBehaviour
{
    private enum transingStatus
    {
        notTransing,
        blackingIn,
        blackingOut,
        transparentIn,
        transparentOut
    }

    private transingStatus ts1;

    private float CD;

    private void Start()
    {
    }

    private void Update()
    {
        if (ts1 == transingStatus.notTransing)
        {
            if (GameStatus.superBlackInLocked)
            {
                CD = 2f;
                ts1 = transingStatus.blackingIn;
            }

            // This flag is checked second, so if both flags are set in the same idle frame the
            // transparent animation wins.
            if (GameStatus.enemyTransparentStart)
            {
                CD = 4f;
                ts1 = transingStatus.transparentIn;
            }
        }
        else if (transingStatus.blackingIn == ts1)
        {
            CD -= Time.deltaTime;
            if (CD >= 1f)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(CD - 1f, CD - 1f, CD - 1f);
            }
            else if (CD >= 0f)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1f - CD, 1f - CD, 1f - CD);
            }
            else
            {
                ts1 = transingStatus.notTransing;
            }
        }
        else if (transingStatus.transparentIn == ts1)
        {
            CD -= Time.deltaTime;
            // The first half second drops alpha from 1 at CD 4 to 0.1 at CD 3.5. Between 3.5 and
            // 0.5 nothing is written, so the sprite holds near 0.1, and the last half second
            // climbs back from 0.1 to 1.
            if (CD >= 3.5f)
            {
                gameObject.GetComponent<SpriteRenderer>().color =
                    new Color(1f, 1f, 1f, 1f - (4f - CD) * 2f * 0.9f);
            }
            else if (CD < 0.5f)
            {
                if (CD > 0f)
                {
                    gameObject.GetComponent<SpriteRenderer>().color =
                        new Color(1f, 1f, 1f, (0.5f - CD) * 2f * 0.9f + 0.1f);
                }
                else
                {
                    ts1 = transingStatus.notTransing;
                }
            }
        }
    }
}
