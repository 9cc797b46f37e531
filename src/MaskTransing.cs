/*
 * Fades its own sprite when GameStatus.blackInLocked is set while it is idle. The scene state
 * picks either a two-second fade to black and back, or, for readmind, a t + 3 second timeline
 * where t is the stage's waitSeconds, matching ReadMindManager's countdown. CD counts down each
 * frame, and the script goes idle again once CD is negative.
 */
using UnityEngine;

public class MaskTransing : MonoBehaviour
{
    float CD;
    float t;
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
    transingStatus ts1 = transingStatus.notTransing;
    transingType tt1 = transingType.scenejump;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ts1 == transingStatus.notTransing)
        {
            // The flag is read but never cleared here, so every idle frame in which it is still
            // set starts another fade.
            if (GameStatus.blackInLocked == true)
            {
                switch (GameStatus.currentSceneState)
                {
                    case GameStatus.sceneState.scenejump:
                        CD = 2.0f;
                        tt1 = transingType.scenejump;
                        break;
                    case GameStatus.sceneState.showstory:
                        CD = 2.0f;
                        tt1 = transingType.scenejump;
                        break;
                    case GameStatus.sceneState.readmind:
                        // stageList is indexed by the 1-based currentFightStageId.
                        t = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].waitSeconds;
                        CD = t + 3.0f;
                        tt1 = transingType.readmind;
                        break;
                    default:
                        CD = 2.0f;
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
                    // From CD 2 to 1 the tint goes from white to black (CD 1.5 gives grey 0.5),
                    // then back to white by CD 0 (CD 0.25 gives 0.75); alpha stays 1 throughout.
                    if (CD >= 1.0f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(CD - 1.0f, CD - 1.0f, CD - 1.0f);
                    else if (CD >= 0.0f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f - CD, 1.0f - CD, 1.0f - CD);
                    else ts1 = transingStatus.notTransing;
                    break;
                case transingType.readmind:
                    if (GameStatus.currentFightStageId == 15)
                    {
                        // Stage 15 waits a second, fades the sprite out over half a second (CD t +
                        // 1.75 gives alpha 0.5), keeps it clear until CD 1.5, then fades it back
                        // in by CD 1.
                        if (CD < t + 2.0f)
                        {
                            if (CD >= t + 2.0f - 0.5f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f - (t + 2.0f - CD) * 2.0f);
                            else if (CD >= 1.5f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                            else if (CD >= 1.0f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (1.5f - CD) * 2.0f);
                            else if (CD < 0.0f) ts1 = transingStatus.notTransing;
                        }
                    }
                    else
                    {
                        // Other stages keep the sprite clear for the first half second, leave it
                        // unchanged until CD falls below 0.5, then hold it opaque white until the
                        // end.
                        if (CD >= t + 2.0f + 0.5f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                        else if (CD < t + 2.0f && CD < 0.5f)
                        {
                            if (CD >= 0.0f) this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                            else ts1 = transingStatus.notTransing;
                        }
                    }
                    break;
            }
        }
    }
}
