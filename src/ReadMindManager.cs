/*
 * Shows the enemy's intent as hint pictures before a choice. When GameStatus.readMindStart arrives
 * while idle, it picks a hint group from the rock, paper or scissor table for the enemy's choice,
 * with the phase set by the enemy's HP. It rolls how many pictures show and where, and places them
 * from a pool of pre-built sprite objects. It then runs a t + 3 second countdown, t being the
 * stage's waitSeconds, animating the pictures according to the phase's trickMode, and finally
 * switches the scene state back to fight. MaskTransing runs a matching t + 3 second fade from the
 * same stage data.
 */
using UnityEngine;

public class ReadMindManager : MonoBehaviour
{
    private enum readMindStatus
    {
        notreading,
        beforereading,
        reading,
        afterreading
    }
    readMindStatus rms1 = readMindStatus.notreading;
    /// <summary>
    /// Pool size. mindElementList holds one pre-built object per hint sprite, addressed by a
    /// 1-based sprite id at index id - 1, so ids must lie in 1..124.
    /// </summary>
    public const int totalGO = 124;
    public GameObject[] mindElementList = new GameObject[totalGO];
    private float CD;
    /// <summary>
    /// Sprite ids for the current reading, one per slot. Ten matches MindScene's slot count, so
    /// basic plus random pictures must not exceed ten.
    /// </summary>
    private int[] currentObjectId = new int[10];
    /// <summary>
    /// Extra sprite that trickMode 1 flies in and sweeps across the hints.
    /// </summary>
    public GameObject rmmask;
    private float t;
    /// <summary>
    /// Index into the stage's mindRock, mindPaper or mindScissor list. It keeps its value between
    /// readings, which lets later readings in a round reuse the same group.
    /// </summary>
    private int bigGroupId = 1;
    /// <summary>
    /// The always-shown count, the rolled extra count, and their total, which bounds every per-slot
    /// loop below.
    /// </summary>
    private int spriteShowNum1, spriteShowNum2, spriteShowNum;
    /// <summary>
    /// Per-slot positions and scale rolled for the current reading; only the first spriteShowNum
    /// entries are used.
    /// </summary>
    private float[] spritePositionXList = new float[totalGO];
    private float[] spritePositionYList = new float[totalGO];
    private float[] spritePositionZList = new float[totalGO];
    private Vector3[] spriteScaleList = new Vector3[totalGO];
    /// <summary>
    /// Phase 1 to 3, chosen from enemy HP; trickMode is read at index currentPhase - 1.
    /// </summary>
    private int currentPhase = 1;
    // Start is called before the first frame update
    void Start()
    {
        // Everything starts transparent at scale 1.6. Every pool slot must be assigned in the
        // Inspector, or this loop fails on the missing one.
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        for (int i = 1; i <= totalGO; ++i)
        {
            mindElementList[i - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            mindElementList[i - 1].transform.localScale = new Vector3(1.6f, 1.6f);
            spritePositionXList[i - 1] = 0.0f;
            spritePositionYList[i - 1] = 0.0f;
            spritePositionZList[i - 1] = 0.0f;
            spriteScaleList[i - 1] = new Vector3(1.6f, 1.6f);
        }
        rmmask.transform.localScale = new Vector3(1.6f, 1.6f);
        rmmask.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        // A reading starts only while idle, and clearing GameStatus.readMindStart at once makes
        // each request start exactly one reading.
        if (rms1 == readMindStatus.notreading && GameStatus.readMindStart == true)
        {
            GameStatus.readMindStart = false;
            rms1 = readMindStatus.reading;
            // The countdown runs t + 3 seconds: a one-second lead-in, a half-second fade-in, the
            // t-second hold, a half-second fade-out and a final clear second.
            t = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].waitSeconds;
            CD = t + 3.0f;
            // enemyChoice 1, 2 and 3 select the rock, paper and scissor tables; the three cases
            // differ only in which table they read.
            switch (GameStatus.enemyChoice)
            {
                case 1:
                    // The group and phase are drawn only while GameStatus.hasReadMindInThisRound
                    // is false, and the flag is set afterwards. Later readings in the same round
                    // therefore keep them and re-roll only the picture count and positions.
                    if (GameStatus.hasReadMindInThisRound == false)
                    {
                        // HP at or below phaseHPLine[2] gives phase 3; otherwise HP at or below
                        // phaseHPLine[1] gives phase 2; otherwise the phase is 1. phaseHPLine[0]
                        // is not read here.
                        if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[2])
                        {
                            currentPhase = 3;
                            // Each table lists its groups phase by phase, with rockNum[k] groups
                            // for phase k + 1, and the integer Random.Range excludes its maximum.
                            // With rockNum {2, 3, 1}, phase 1 draws 0 or 1, phase 2 draws 2 to 4,
                            // and phase 3 draws 5.
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[1], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[1] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[2]);
                        }
                        else if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[1])
                        {
                            currentPhase = 2;
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[0], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[1]);
                        }
                        else
                        {
                            currentPhase = 1;
                            bigGroupId = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].rockNum[0]);
                        }
                        GameStatus.hasReadMindInThisRound = true;
                    }
                    spriteShowNum1 = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].elementBasicNum;
                    // The integer maximum is exclusive, hence the + 1. With elementBasicNum 2 and
                    // elementRandomNum 3, a reading shows 2 to 5 pictures, always taken from the
                    // first slots in order.
                    spriteShowNum2 = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].elementRandomNum + 1);
                    spriteShowNum = spriteShowNum1 + spriteShowNum2;
                    // Copies each shown slot's sprite id, Z offset and scale, and rolls X and Y
                    // within the slot's range, using the vector's x as minimum and y as maximum.
                    for (int i = 1; i <= spriteShowNum; ++i)
                    {
                        currentObjectId[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].elementSpriteId[i - 1];
                        spritePositionXList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].positionXRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].positionXRange[i - 1].y);
                        spritePositionYList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].positionYRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].positionYRange[i - 1].y);
                        spritePositionZList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].positionZ[i - 1];
                        spriteScaleList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindRock[bigGroupId].scale[i - 1];
                    }
                    break;
                case 2:
                    if (GameStatus.hasReadMindInThisRound == false)
                    {
                        if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[2])
                        {
                            currentPhase = 3;
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[1], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[1] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[2]);
                        }
                        else if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[1])
                        {
                            currentPhase = 2;
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[0], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[1]);
                        }
                        else
                        {
                            currentPhase = 1;
                            bigGroupId = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].paperNum[0]);
                        }
                        GameStatus.hasReadMindInThisRound = true;
                    }
                    spriteShowNum1 = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].elementBasicNum;
                    spriteShowNum2 = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].elementRandomNum + 1);
                    spriteShowNum = spriteShowNum1 + spriteShowNum2;
                    for (int i = 1; i <= spriteShowNum; ++i)
                    {
                        currentObjectId[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].elementSpriteId[i - 1];
                        spritePositionXList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].positionXRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].positionXRange[i - 1].y);
                        spritePositionYList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].positionYRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].positionYRange[i - 1].y);
                        spritePositionZList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].positionZ[i - 1];
                        spriteScaleList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindPaper[bigGroupId].scale[i - 1];
                    }
                    break;
                case 3:
                    if (GameStatus.hasReadMindInThisRound == false)
                    {
                        if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[2])
                        {
                            currentPhase = 3;
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[1], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[1] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[2]);
                        }
                        else if (GameStatus.enemyHP <= MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].phaseHPLine[1])
                        {
                            currentPhase = 2;
                            bigGroupId = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[0], MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[0] + MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[1]);
                        }
                        else
                        {
                            currentPhase = 1;
                            bigGroupId = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].scissorNum[0]);
                        }
                        GameStatus.hasReadMindInThisRound = true;
                    }
                    spriteShowNum1 = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].elementBasicNum;
                    spriteShowNum2 = Random.Range(0, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].elementRandomNum + 1);
                    spriteShowNum = spriteShowNum1 + spriteShowNum2;
                    for (int i = 1; i <= spriteShowNum; ++i)
                    {
                        currentObjectId[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].elementSpriteId[i - 1];
                        spritePositionXList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].positionXRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].positionXRange[i - 1].y);
                        spritePositionYList[i - 1] = Random.Range(MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].positionYRange[i - 1].x, MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].positionYRange[i - 1].y);
                        spritePositionZList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].positionZ[i - 1];
                        spriteScaleList[i - 1] = MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].mindScissor[bigGroupId].scale[i - 1];
                    }
                    break;
            }
            // Places every chosen object at its rolled spot, pushed back to depth 9.9 plus its Z
            // offset, while it is still transparent. Two slots with the same sprite id share one
            // object, and the later slot's position wins.
            for (int i = 1; i <= spriteShowNum; ++i)
            {   
                mindElementList[currentObjectId[i - 1] - 1].transform.localPosition = new Vector3(spritePositionXList[i - 1], spritePositionYList[i - 1], 9.9f + spritePositionZList[i - 1]);
                mindElementList[currentObjectId[i - 1] - 1].transform.localScale = spriteScaleList[i - 1];
            }
        }
        if (rms1 == readMindStatus.reading)
        {
            CD -= Time.deltaTime;
            // Modes 0 and 1 fade all pictures in and out together; any other trickMode shows them
            // one at a time. Nothing changes during the first second, while CD is at least t + 2.
            if (MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 0 || MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 1)
            {
                if (CD < t + 2.0f)
                {
                    // During the fade-in half second, alpha rises from 0 to 1 and depth falls by
                    // 20 per second, so each picture moves from 9.9 to -0.1 plus its offset. CD =
                    // t + 1.75 gives alpha 0.5 and depth 4.9.
                    if (CD >= t + 2.0f - 0.5f)
                    {
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (t + 2.0f - CD) * 2.0f);
                            mindElementList[currentObjectId[i - 1] - 1].transform.localPosition = new Vector3(spritePositionXList[i - 1], spritePositionYList[i - 1], 9.9f - (t + 2.0f - CD) * 20.0f + spritePositionZList[i - 1]);
                        }
                        // Mode 1 also brings in rmmask, fully opaque, at x -7.4 on the same depth
                        // path.
                        if (MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 1)
                        {
                            rmmask.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                            rmmask.transform.localPosition = new Vector3(-7.4f, 0.0f, 9.9f - (t + 2.0f - CD) * 20.0f);
                        }
                    }
                    else if (CD >= 1.5f)
                    {
                        // During the t-second hold, mode 1 sweeps rmmask from x -7.4 to 7.4 at
                        // depth -0.1; with t = 2, CD 2.5 puts it at x 0. The pictures keep their
                        // last fade-in state.
                        if (MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 1)
                        {
                            rmmask.transform.localPosition = new Vector3(7.4f - ((CD - 1.5f) / t) * 14.8f, 0.0f, -0.1f);
                        }
                    }
                    else if (CD >= 1.0f)
                    {
                        // The fade-out half second reverses the fade-in: alpha falls from 1 to 0
                        // and depth climbs back toward 9.9. rmmask stays at x 7.4 and recedes with
                        // the pictures.
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (CD - 1.0f) * 2.0f);
                            mindElementList[currentObjectId[i - 1] - 1].transform.localPosition = new Vector3(spritePositionXList[i - 1], spritePositionYList[i - 1], -0.1f + (1.5f - CD) * 20.0f + spritePositionZList[i - 1]);
                        }
                        if (MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 1)
                        {
                            rmmask.transform.localPosition = new Vector3(7.4f, 0.0f, -0.1f + (1.5f - CD) * 20.0f);
                        }
                    }
                    else if (CD >= 0.0f)
                    {
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                        }
                        if (MapBank.myMap.stageList[GameStatus.currentFightStageId - 1].trickMode[currentPhase - 1] == 1)
                        {
                            rmmask.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                        }
                    }
                    else
                    {
                        // Once CD is negative, this restores the default 1.6 scale on the used
                        // objects, goes idle and hands control back to the fight state.
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].transform.localScale = new Vector3(1.6f, 1.6f);
                        }
                        rms1 = readMindStatus.notreading;
                        GameStatus.currentSceneState = GameStatus.sceneState.fight;
                    }
                }
            }
            else
            {
                // Sequential mode splits the t + 1 seconds from CD t + 2 down to 1 into equal
                // windows, one per picture. With t = 2 and three pictures, t1 = 1, so picture 1
                // shows for CD 4 to 3, picture 2 for 3 to 2, and picture 3 for 2 to 1.
                float t1 = (t + 1.0f) / (spriteShowNum + 0.0f);
                if (CD < t + 2.0f)
                {
                    if (CD >= 1.0f)
                    {
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            // Inside its window a picture is fully opaque, and its depth falls
                            // from 9.9 by 40 over the window, ignoring its Z offset; CD 3.5 puts
                            // picture 1 at -10.1. After its window it keeps its last colour and
                            // position until CD drops below 1, when all pictures are cleared.
                            if (CD <= t + 2.0f - t1 * (i - 1) && CD >= t + 2.0f - t1 * i)
                            {
                                mindElementList[currentObjectId[i - 1] - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                                mindElementList[currentObjectId[i - 1] - 1].transform.localPosition = new Vector3(spritePositionXList[i - 1], spritePositionYList[i - 1], 9.9f - (t + 2.0f - t1 * (i - 1) - CD) / t1 * 40.0f);
                            }
                        }
                    }
                    else if (CD >= 0.0f)
                    {
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                        }
                    }
                    else
                    {
                        // Same ending as the other modes: scale restored, reader idle, scene state
                        // back to fight.
                        for (int i = 1; i <= spriteShowNum; ++i)
                        {
                            mindElementList[currentObjectId[i - 1] - 1].transform.localScale = new Vector3(1.6f, 1.6f);
                        }
                        rms1 = readMindStatus.notreading;
                        GameStatus.currentSceneState = GameStatus.sceneState.fight;
                    }
                }
            }
        }
    }
}
