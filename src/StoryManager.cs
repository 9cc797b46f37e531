/*
 * Drives the story pictures as a per-frame state machine that reads flags in GameStatus. A start
 * flag fades in the story's first page, a page-changed flag cross-fades from the shown page to the
 * new one, and an end flag either fades the last page out or quits the application. Each page has
 * a back and a front picture, both looked up by id in storyPicList, and a page may use a black
 * transition that dims colour instead of alpha. Each flag stays set while its animation runs and
 * is cleared here when the animation ends, which returns the machine to idle.
 */
using UnityEngine;

public class StoryManager : MonoBehaviour
{
    private enum storyStatus
    {
        nostory,
        storyin,
        storyout,
        nextpage
    }

    /// <summary>
    /// Story pictures are indexed by picture id minus one, so ids run from 1 to 70. The loops in
    /// Start and checkResetGame assume every slot holds an object with a SpriteRenderer.
    /// </summary>
    public GameObject[] storyPicList = new GameObject[totalGO];

    public const int totalGO = 70;

    private storyStatus ss1;

    /// <summary>
    /// Countdown in seconds for the running animation; the phase drawn each frame depends on which
    /// one-second window the countdown is in.
    /// </summary>
    private float CD;

    /// <summary>
    /// The current* ids are the page being faded out and the next* ids the page being faded in. A
    /// back id of 0 or less means the page has no back picture, while front ids are indexed without
    /// that check.
    /// </summary>
    private int currentBackId;

    private int currentFrontId;

    private int nextBackId;

    private int nextFrontId;

    private void Start()
    {
        for (int i = 1; i <= totalGO; i++)
        {
            storyPicList[i - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

    private void Update()
    {
        // Runs before the state machine, so a reset hides everything first; the machine's own
        // writes later in the same frame can still show pictures again.
        checkResetGame();
        switch (ss1)
        {
            // Only one flag is handled per idle frame, in the order start, page change, end. A
            // later flag waits until the earlier animation finishes and clears its own flag.
            case storyStatus.nostory:
                if (GameStatus.storyStart)
                {
                    ss1 = storyStatus.storyin;
                    // The total duration picks the opening style. 3 s adds one idle second before
                    // a 1 s back brighten and a 1 s front fade; 2 s fades the back and then the
                    // front; 1 s, for wall stories, shows the back at once and fades only the
                    // front.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].isBlackTransing[0])
                    {
                        CD = 3f;
                    }
                    else if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].isWallStory)
                    {
                        CD = 1f;
                    }
                    else
                    {
                        CD = 2f;
                    }

                    currentBackId = MapBank.myMap.storyList[GameStatus.currentStoryId - 1].storyPageList[0]
                        .picBackId;
                    currentFrontId = MapBank.myMap.storyList[GameStatus.currentStoryId - 1].storyPageList[0]
                        .picFrontId;
                    // Storing the first page in next* lets the first page change copy it into
                    // current* as the page to fade out.
                    nextBackId = currentBackId;
                    nextFrontId = currentFrontId;
                }
                else if (GameStatus.storyPageChanged)
                {
                    ss1 = storyStatus.nextpage;
                    CD = 2f;
                    currentBackId = nextBackId;
                    currentFrontId = nextFrontId;
                    nextBackId = MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                        .storyPageList[GameStatus.currentStoryPage - 1].picBackId;
                    nextFrontId = MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                        .storyPageList[GameStatus.currentStoryPage - 1].picFrontId;
                    // A black-transing page also raises both black-in locks, so the Transing and
                    // SuperTransing overlays run alongside the picture fade; TimeManager clears
                    // those locks after half a second.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                        .isBlackTransing[GameStatus.currentStoryPage - 1])
                    {
                        GameStatus.blackInLocked = true;
                        GameStatus.superBlackInLocked = true;
                    }

                    // Music and sound ids of 0 or less leave whatever is already playing.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                        .playMusicId[GameStatus.currentStoryPage - 1] > 0)
                    {
                        ScriptAction.changeBGM(MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                            .playMusicId[GameStatus.currentStoryPage - 1]);
                    }

                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                        .playSoundId[GameStatus.currentStoryPage - 1] > 0)
                    {
                        ScriptAction.playSound(MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                            .playSoundId[GameStatus.currentStoryPage - 1]);
                    }
                }
                else if (GameStatus.storyEnd)
                {
                    // The quit path exits without any fade-out.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].willQuitAfterStory)
                    {
                        Application.Quit();
                    }
                    else
                    {
                        ss1 = storyStatus.storyout;
                        CD = 1f;
                        // The page shown last is the one faded out.
                        currentBackId = nextBackId;
                        currentFrontId = nextFrontId;
                    }
                }

                break;
            case storyStatus.storyin:
                CD -= Time.deltaTime;
                // With a 3 s countdown nothing is drawn until it drops to 2, which gives the
                // opening one second of delay.
                if (CD > 2f)
                {
                    break;
                }

                if (CD > 1f)
                {
                    if (nextBackId <= 0)
                    {
                        break;
                    }

                    // Black-transing stories keep the back opaque and raise its brightness from
                    // black, so at CD 1.5 the colour is 0.5 grey. Other stories raise alpha
                    // instead.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].isBlackTransing[0])
                    {
                        storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                            new Color(2f - CD, 2f - CD, 2f - CD, 1f);
                    }
                    else
                    {
                        storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                            new Color(1f, 1f, 1f, 2f - CD);
                    }
                }
                else if (CD > 0f)
                {
                    if (nextBackId > 0)
                    {
                        storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                            new Color(1f, 1f, 1f, 1f);
                    }

                    // The front fades in over the last second, for example alpha 0.25 at CD 0.75.
                    // A large frame step past zero lands in the final branch, which sets both
                    // pictures fully opaque anyway.
                    storyPicList[nextFrontId - 1].GetComponent<SpriteRenderer>().color =
                        new Color(1f, 1f, 1f, 1f - CD);
                }
                else
                {
                    if (nextBackId > 0)
                    {
                        storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                            new Color(1f, 1f, 1f, 1f);
                    }

                    storyPicList[nextFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // storyStart stays true for the whole fade-in and is cleared only when it
                    // ends.
                    GameStatus.storyStart = false;
                    ss1 = storyStatus.nostory;
                }

                break;
            case storyStatus.nextpage:
                CD -= Time.deltaTime;
                // The first second fades out the old page. The back is touched only if the new
                // page uses a different back picture, so a shared back stays visible through the
                // page turn.
                if (CD > 1f)
                {
                    if (nextBackId != currentBackId && currentBackId > 0)
                    {
                        // The old page's own flag, at page index minus two, decides whether its
                        // back darkens to black or fades out in alpha.
                        if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                            .isBlackTransing[GameStatus.currentStoryPage - 2])
                        {
                            storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color =
                                new Color(CD - 1f, CD - 1f, CD - 1f, 1f);
                        }
                        else
                        {
                            storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color =
                                new Color(1f, 1f, 1f, CD - 1f);
                        }
                    }

                    storyPicList[currentFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                        CD - 1f);
                }
                else if (CD > 0f)
                {
                    // The second second hides the old back and brings in the new one, using the
                    // new page's flag to pick the style.
                    if (nextBackId != currentBackId)
                    {
                        if (currentBackId > 0)
                        {
                            storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color =
                                new Color(1f, 1f, 1f, 0f);
                        }

                        if (nextBackId > 0)
                        {
                            if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                                .isBlackTransing[GameStatus.currentStoryPage - 1])
                            {
                                storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                                    new Color(1f - CD, 1f - CD, 1f - CD, 1f);
                            }
                            else
                            {
                                storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color =
                                    new Color(1f, 1f, 1f, 1f - CD);
                            }
                        }
                    }

                    // Hiding the old front before fading in the new one matters when both pages
                    // share a front id: the second write wins, so the shared picture fades back in
                    // rather than staying hidden.
                    storyPicList[currentFrontId - 1].GetComponent<SpriteRenderer>().color =
                        new Color(1f, 1f, 1f, 0f);
                    storyPicList[nextFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                        1f - CD);
                }
                else
                {
                    // The final frame pins the new page fully opaque, covering any fraction left
                    // by the last frame step.
                    if (nextBackId != currentBackId && nextBackId > 0)
                    {
                        storyPicList[nextBackId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                            1f);
                    }

                    storyPicList[nextFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameStatus.storyPageChanged = false;
                    ss1 = storyStatus.nostory;
                }

                break;
            case storyStatus.storyout:
                CD -= Time.deltaTime;
                // The fade-out lasts 1 s, and the back uses the last page's flag; at CD 0.4 it is
                // either 0.4 grey or alpha 0.4.
                if (CD > 0f)
                {
                    if (currentBackId > 0)
                    {
                        if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1]
                            .isBlackTransing[GameStatus.currentStoryPage - 1])
                        {
                            storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color =
                                new Color(CD, CD, CD, 1f);
                        }
                        else
                        {
                            storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color =
                                new Color(1f, 1f, 1f, CD);
                        }
                    }

                    storyPicList[currentFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                        CD);
                }
                else
                {
                    if (currentBackId > 0)
                    {
                        storyPicList[currentBackId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                            0f);
                    }

                    storyPicList[currentFrontId - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,
                        0f);
                    GameStatus.storyEnd = false;
                    ss1 = storyStatus.nostory;
                }

                break;
        }
    }

    /// <summary>
    /// Hides all 70 pictures once when storyPicResetStart is set, then clears the flag so the reset
    /// runs a single time per request.
    /// </summary>
    public void checkResetGame()
    {
        if (GameStatus.storyPicResetStart)
        {
            for (int i = 1; i <= totalGO; i++)
            {
                storyPicList[i - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            }

            GameStatus.storyPicResetStart = false;
        }
    }
}
