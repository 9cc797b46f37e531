/*
 * Plays a colour transition on this object's sprite whenever blackInLocked is raised while idle.
 * Most scene states get a 2 s dip from white to black and back, while the readmind state gets a
 * longer sequence timed by the current fight stage's waitSeconds. The flag is read only while
 * idle, so raising it during an animation has no effect, and TimeManager clears it after half a
 * second.
 */
using UnityEngine;

public class Transing : MonoBehaviour
{
    private enum transingStatus
    {
        notTransing,
        blackingIn,
        blackingOut
    }

    private enum transingType
    {
        scenejump,
        readmind
    }

    private transingStatus ts1;

    private transingType tt1;

    private float CD;

    /// <summary>
    /// Holds the stage wait time, which sets the readmind phase boundaries.
    /// </summary>
    private float t;

    private void Start()
    {
    }

    private void Update()
    {
        if (ts1 == transingStatus.notTransing)
        {
            if (GameStatus.blackInLocked)
            {
                switch (GameStatus.currentSceneState)
                {
                    case GameStatus.sceneState.scenejump:
                        CD = 2f;
                        tt1 = transingType.scenejump;
                        break;
                    case GameStatus.sceneState.showstory:
                        CD = 2f;
                        tt1 = transingType.scenejump;
                        break;
                    // Readmind lasts waitSeconds + 3. With waitSeconds 5, CD starts at 8, darkens
                    // from 8 to 7.6, stays transparent until 0.4, then brightens to white by 0.
                    case GameStatus.sceneState.readmind:
                        t = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].waitSeconds;
                        CD = t + 3f;
                        tt1 = transingType.readmind;
                        break;
                    default:
                        CD = 2f;
                        tt1 = transingType.scenejump;
                        break;
                }

                ts1 = transingStatus.blackingIn;
            }
        }
        else if (transingStatus.blackingIn == ts1)
        {
            CD -= Time.deltaTime;
            switch (tt1)
            {
                case transingType.scenejump:
                    // The first second darkens from white to black (CD 1.5 gives 0.5 grey) and the
                    // second second brightens back; colours set without alpha stay opaque.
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

                    break;
                case transingType.readmind:
                {
                    if (CD >= t + 2.6f)
                    {
                        gameObject.GetComponent<SpriteRenderer>().color = new Color((CD - t - 2.6f) * 2.5f,
                            (CD - t - 2.6f) * 2.5f, (CD - t - 2.6f) * 2.5f);
                        break;
                    }

                    // The middle phase sets alpha 0, hiding the sprite while the stage waits.
                    if (CD >= 0.4f)
                    {
                        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                        break;
                    }

                    if (CD >= 0f)
                    {
                        gameObject.GetComponent<SpriteRenderer>().color = new Color((0.4f - CD) * 2.5f,
                            (0.4f - CD) * 2.5f, (0.4f - CD) * 2.5f);
                    }
                    else
                    {
                        ts1 = transingStatus.notTransing;
                    }

                    break;
                }
            }
        }
    }
}
