/*
 * Runs the camera object as a per-frame state machine keyed on GameStatus.currentSceneState: a
 * one-second wait, a logo fade, title and author screens, story pages, walking, fights, a fall on
 * defeat, a rise on revive, and a timed jump between scenes. Update first advances the load timer,
 * then logicUpdate reads touch, mouse and keys for the current state and moves the camera, then
 * displayUpdate finishes a pending load and resets the culling mask. Walking keeps the camera on a
 * grid where the cell at row r, column c of scene s is centred at x=(c-3)*19.2, y=(s-1)*-20,
 * z=(7-r)*19.2, with the camera 4.8 behind that centre along its facing. Taps, swipes and keys
 * only fill small move queues; a move starts when the current animation ends, and each finished
 * step updates the shared row, column and facing in GameStatus, then fires the cell's function or
 * saves. Most screen regions are tested as fractions of Screen.width and Screen.height, measured
 * from the bottom-left corner.
 */
using UnityEngine;

public class Turnandmove : MonoBehaviour
{
    /// <summary>
    /// Swipe tracking in screen pixels: startPosition is set on touch or mouse press and
    /// endPosition on release, deltaPosition is their difference, and stdDeltaPosition is that
    /// difference rescaled to a 1920 by 1080 reference screen, so the turn threshold is the same
    /// fraction of the screen on any resolution.
    /// </summary>
    Vector2 startPosition = new Vector2(0, 0), endPosition = new Vector2(0, 0), deltaPosition = new Vector2(0, 0),
            stdDeltaPosition = new Vector2(0, 0);
    /// <summary>
    /// Phase of the walk animation. New turns or steps are taken from the queues only while it is
    /// notmoving, and each turning or moving phase sets it back to notmoving when CD runs out.
    /// </summary>
    Turnandmove.Movingstatus ms1;
    /// <summary>
    /// Shared timer in seconds, reused by the start wait, the logo fade, the fall and rise,
    /// prefight, scenejump and the walk animations. Each state sets it when it begins, and
    /// scenejump and the rise count it up rather than down, so a new state must not rely on a value
    /// left by another.
    /// </summary>
    float CD;
    /// <summary>
    /// Delay between the last story page and the switch to walk or fight; only counted while
    /// isInCDStoryToWalk is set.
    /// </summary>
    float CD_storytowalk;
    /// <summary>
    /// Delay after ScriptAction.loadGame before displayUpdate places the camera from the GameStatus
    /// coordinates; only counted while isLoadingGame is set.
    /// </summary>
    float CD_loadgame;
    /// <summary>
    /// Distance the camera stands behind the centre of its cell, and the radius it pivots about
    /// while turning. The snapped positions elsewhere write 4.8 directly, so this value and those
    /// offsets have to change together.
    /// </summary>
    float turnradius = 4.8f;
    /// <summary>
    /// Lever length for the fall and rise: the camera swings on a circle of this radius about a
    /// point below it, so a roll angle gives a sideways shift of sin(angle)*5.4 and a drop of 5.4
    /// minus the height that remains.
    /// </summary>
    const float heroheight = 5.4f;
    /// <summary>
    /// These set the roll speed through a = dropAngle / dropTime = 45 degrees per second squared.
    /// The fall lasts 2.0 - 0.5 = 1.5 s and the rise dropTime * 0.75 = 1.5 s, so both reach
    /// 0.5*45*1.5*1.5 = 50.6 degrees of roll rather than the full 90.
    /// </summary>
    const float dropAngle = 90.0f;
    const float dropTime = 2.0f;
    const float dropTimeFix = 0.5f;
    /// <summary>
    /// Angular acceleration of the roll, set once in Start from the constants above.
    /// </summary>
    float a;
    /// <summary>
    /// Set on the first pregameover frame after the pose has been saved and cleared when the fall
    /// finishes, so the saving step runs once per fall.
    /// </summary>
    bool isFallingDown;
    /// <summary>
    /// Same pattern for the revive rise: the first reviveatonce frame only resets CD and sets this
    /// flag.
    /// </summary>
    bool isRiseUp;
    bool isInCDStoryToWalk;
    bool isLoadingGame;
    /// <summary>
    /// Queued walk commands. Turns are clamped to one pending turn, and adding a turn or a step
    /// clears the other queues, so only the latest kind of command waits. Forward steps are not
    /// clamped: holding W adds one every frame and releasing it clears the queue.
    /// </summary>
    int moveForwardStacks;
    int turnLeftStacks;
    int turnRightStacks;
    /// <summary>
    /// Set on every fight frame and cleared by the first walk frame, where on touch devices the
    /// swipe start is moved to the current touch, so a finger still down from the fight is not
    /// measured from an old start point.
    /// </summary>
    bool previousFrameIsInFight;
    /// <summary>
    /// Result of the cell's checkClick for the last walk tap; values above zero are passed to
    /// doEvent of the event list for the current facing.
    /// </summary>
    int currentCellEventId;
    /// <summary>
    /// Pose captured when the fall begins. The revive rise animates around the same base point, so
    /// it relies on a preceding pregameover having set these.
    /// </summary>
    Vector3 positionBeforeDrop = new Vector3(0, 0);
    Quaternion rotationBeforeDrop;

    /// <summary>
    /// Walk animation phases held in ms1.
    /// </summary>
    enum Movingstatus
    {
        notmoving,
        turningleft,
        turningright,
        movingforward
    };

    /// <summary>
    /// Sprite faded in and out by the logo state, then moved to layer 1.
    /// </summary>
    public GameObject logo;

    void Start()
    {
        // Start sets platform flags, parks the camera at its pre-title pose, hides the logo, draws
        // only layer 5 until the logo finishes, and restores the fallen signal from PlayerPrefs.
        initializeEventHandlers();

        // Any operating system other than Windows clears isInWindows, which turns off every mouse
        // and keyboard branch and leaves only the single-touch paths. haveWatchedAD is set true on
        // both branches.
        if (SystemInfo.operatingSystemFamily != OperatingSystemFamily.Windows)
        {
            //Android system could be handled as touch screen even if unity listens a mouse
            GameStatus.isInWindows = false;
            GameStatus.haveWatchedAD = true;
        }
        else
        {
            GameStatus.haveWatchedAD = true;
        }

        ms1 = Turnandmove.Movingstatus.notmoving;
        // Pose before any scene is loaded: (19.2, -40, 19.2) in world units.
        gameObject.transform.position = new Vector3(4 * 4.8f, -40.0f, 4 * 4.8f);
        a = dropAngle / dropTime;
        // The footstep sound is only started when a forward step begins.
        GetComponent<AudioSource>().Stop();
        // The logo starts fully transparent; the logo state raises its alpha.
        logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // One second of the initialization state before the logo begins.
        CD = 1;

        // On touch platforms wider than 960 pixels the resolution drops to 960 wide with the same
        // aspect ratio, integer division giving the height: 1920x1080 becomes 960x540 and
        // 2400x1080 becomes 960x432.
        if (!GameStatus.isInWindows && Screen.width > 960)
            Screen.SetResolution(960, 960 * Screen.height / Screen.width, true);

        // Only layer 5 is drawn until the logo ends; the logo state then adds layer 12.
        GetComponent<Camera>().cullingMask = (1 << 5);

        // A stored value of 1 restores signalHasFallen and also raises signalFallStart. Any other
        // value, including a missing key, which GetInt returns as 0, leaves the signal cleared.
        if (1 == PlayerPrefs.GetInt("_signalHasFallen"))
        {
            GameStatus.signalHasFallen = true;
            GameStatus.signalFallStart = true;
        }
        else
        {
            GameStatus.signalHasFallen = false;
        }
    }

    /// <summary>
    /// Runs once per frame. The load timer is reduced before logicUpdate, and displayUpdate runs
    /// last, so a load finishes in the same frame its timer reaches zero.
    /// </summary>
    void Update()
    {
        //loadGame
        if (isLoadingGame)
        {
            CD_loadgame -= Time.deltaTime;
        }

        logicUpdate();

        // displayUpdate only applies changes prepared by logic: finishing a load and the one-time
        // culling reset.
        displayUpdate();
    }

    /// <summary>
    /// Three blocks run in order: the start and logo timers, then the menu checks, then the
    /// per-state switch. The switch only runs when neither the pause nor the help menu is open, so
    /// an open menu freezes walking, fights, story timers and the fall and rise animations while
    /// the logo timer still runs.
    /// </summary>
    void logicUpdate()
    {
        // x, y and z are the position offsets and X, Y and Z the Euler angles built by the fall
        // and rise cases; they start at zero every frame.
        float x = 0, y = 0, z = 0, X = 0, Y = 0, Z = 0;

        //before loading
        if (GameStatus.sceneState.initialization == GameStatus.currentSceneState)
        {
            // Counts down the one second set in Start, then gives the logo state a four-second
            // budget.
            CD -= Time.deltaTime;
            if (CD <= 0)
            {
                CD = 4;
                GameStatus.currentSceneState = GameStatus.sceneState.logo;
            }
        }

        //logo
        else if (GameStatus.sceneState.logo == GameStatus.currentSceneState)
        {
            // CD runs from 4 to 0. Between 4 and 3 the alpha is 4 - CD, a fade-in from 0 to 1;
            // between 3 and 1 the logo is fully opaque; below 1 the alpha equals CD, a fade-out.
            // At CD 3.5 the alpha is 0.5, at CD 0.25 it is 0.25.
            CD -= Time.deltaTime;
            if (CD >= 3)
            {
                logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 4 - CD);
            }
            else if (CD >= 1)
            {
                logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else if (CD > 0)
            {
                logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, CD);
            }
            else
            {
                // After the fade-out the game moves to the title, switches background music to
                // track 1, draws layers 5 and 12, and puts the logo on layer 1, which the new mask
                // does not include.
                CD = 0;
                logo.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameStatus.currentSceneState = GameStatus.sceneState.title;
                ScriptAction.changeBGM(1);
                GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 12);
                logo.layer = 1;
            }
        }

        //check Pause and Help
        if (GameStatus.isOnPauseMenu)
        {
            // Only single-finger touches count; a tap with two or more fingers is ignored, here
            // and in every state below.
            if (1 == Input.touchCount)
            {
                if (Input.touches[0].phase == TouchPhase.Ended)
                {
                    checkPauseMenuClick(Input.touches[0].position.x, Input.touches[0].position.y);
                }
            }

            // Keyboard shortcuts mirror the menu: Q quits, and R resets the game and replays story
            // 1, the same pair of calls as the restart button.
            if (GameStatus.isInWindows)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    checkPauseMenuClick(Input.mousePosition.x, Input.mousePosition.y);
                }
                else if (Input.GetKeyUp(KeyCode.Q))
                {
                    Application.Quit();
                }
                else if (Input.GetKeyUp(KeyCode.R))
                {
                    ScriptAction.resetGame();
                    isInCDStoryToWalk = false;
                    ScriptAction.playStory(1);
                }
            }
        }
        else if (GameStatus.isOnHelpMenu)
        {
            // The help menu reads input the same way as the pause menu but routes clicks to
            // checkHelpMenuClick.
            if (1 == Input.touchCount)
            {
                if (Input.touches[0].phase == TouchPhase.Ended)
                {
                    checkHelpMenuClick(Input.touches[0].position.x, Input.touches[0].position.y);
                }
            }

            if (GameStatus.isInWindows)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    checkHelpMenuClick(Input.mousePosition.x, Input.mousePosition.y);
                }
                else if (Input.GetKeyUp(KeyCode.Q))
                {
                    // Q, W and T open the same three external pages as the help menu buttons.
                    Application.OpenURL("https://community.example/group");
                }
                else if (Input.GetKeyUp(KeyCode.W))
                {
                    Application.OpenURL("https://microblog.example/studio");
                }
                else if (Input.GetKeyUp(KeyCode.T))
                {
                    Application.OpenURL("https://store.example/developer");
                }
                //close the help menu
                else if (Input.GetKeyUp(KeyCode.Backspace) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.F1))
                {
                    GameStatus.isOnHelpMenu = false;
                }
            }
        }
        //main logic
        else switch (GameStatus.currentSceneState)
            {
                // States without a case here, such as initialization and logo, reach this empty
                // default.
                default:
                    break;

                //title screen
                case GameStatus.sceneState.title:
                    // On the title screen only a finished touch acts; the stored start point is
                    // not read by checkTitleClick.
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Began)
                        {
                            startPosition.x = Input.touches[0].position.x;
                            startPosition.y = Input.touches[0].position.y;
                        }

                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            checkTitleClick(Input.touches[0].position.x, Input.touches[0].position.y);
                        }
                    }

                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            checkTitleClick(Input.mousePosition.x, Input.mousePosition.y);
                        }
                        else if (Input.GetKeyUp(KeyCode.Space))
                        {
                            // Space opens the author screen and Return starts the load, the same
                            // actions as the two title buttons.
                            GameStatus.currentSceneState = GameStatus.sceneState.authorinfo;
                        }
                        else if (Input.GetKeyUp(KeyCode.Return))
                        {
                            // After loadGame, isLoadingGame and the one-second CD_loadgame make
                            // displayUpdate place the camera from the GameStatus coordinates one
                            // second later.
                            ScriptAction.loadGame();
                            isLoadingGame = true;
                            CD_loadgame = 1.0f;
                        }
                    }

                    // The camera spins about the vertical axis at 15 degrees per second, a full
                    // turn every 24 seconds.
                    GetComponent<Transform>().Rotate(new Vector3(0, 15 * Time.deltaTime, 0));
                    break;
                // /titlescreen
                //authorinfo screen
                case GameStatus.sceneState.authorinfo:
                    // Author screen taps go to checkAuthorInfoClick, where any tap outside the
                    // three link areas returns to the title.
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            checkAuthorInfoClick(Input.touches[0].position.x, Input.touches[0].position.y);
                        }
                    }

                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            checkAuthorInfoClick(Input.mousePosition.x, Input.mousePosition.y);
                        }
                        else if (Input.GetKeyUp(KeyCode.Q))
                        {
                            // Q, W and T open the three external pages; Backspace, Space or Return
                            // go back to the title.
                            Application.OpenURL("https://community.example/group");
                        }
                        else if (Input.GetKeyUp(KeyCode.W))
                        {
                            Application.OpenURL("https://microblog.example/studio");
                        }
                        else if (Input.GetKeyUp(KeyCode.T))
                        {
                            Application.OpenURL("https://store.example/developer");
                        }
                        else if (Input.GetKeyUp(KeyCode.Backspace) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return))
                        {
                            GameStatus.currentSceneState = GameStatus.sceneState.title;
                        }
                    }

                    // Same spin as on the title screen.
                    GetComponent<Transform>().Rotate(new Vector3(0, 15 * Time.deltaTime, 0));
                    break;

                //showstory screen
                case GameStatus.sceneState.showstory:
                    //wait for walk logic after story
                    if (isInCDStoryToWalk)
                    {
                        // After the last page, turnPage starts a one-second wait. When it ends,
                        // the story entry, found at index currentStoryId - 1 so story ids start at
                        // 1, either starts the fight whose id is above zero or returns to walking.
                        CD_storytowalk -= Time.deltaTime;
                        if (CD_storytowalk <= 0)
                        {
                            isInCDStoryToWalk = false;
                            if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].fightIdAfterStory > 0)
                            {
                                ScriptAction.gotoFight(MapBank.myMap.storyList[GameStatus.currentStoryId - 1].fightIdAfterStory);
                            }
                            else
                            {
                                GameStatus.currentSceneState = GameStatus.sceneState.walk;
                            }
                        }
                        //prohibit operation in the process
                        moveForwardStacks = 0;
                        turnLeftStacks = 0;
                        turnRightStacks = 0;
                    }
                    else
                    {
                        // Page input: a finished touch in the band from 83.5% to 98.8% of the
                        // screen height, near the top since y grows upward, goes to the system
                        // buttons; anywhere else turns the page.
                        if (1 == Input.touchCount)
                        {
                            if (Input.touches[0].phase == TouchPhase.Began)
                            {
                                startPosition.x = Input.touches[0].position.x;
                                startPosition.y = Input.touches[0].position.y;
                            }

                            if (Input.touches[0].phase == TouchPhase.Ended)
                            {
                                //check whether click system button or turn page
                                if (Input.touches[0].position.y / Screen.height > 0.835 && Input.touches[0].position.y / Screen.height < 0.988)
                                {
                                    checkSystemBtns(Input.touches[0].position.x, Input.touches[0].position.y);
                                }
                                else
                                {
                                    turnPage();
                                }
                            }
                        }

                        if (GameStatus.isInWindows)
                        {
                            if (Input.GetMouseButtonUp(0))
                            {
                                // A mouse release uses the same band test as a touch.
                                if (Input.mousePosition.y / Screen.height > 0.835 && Input.mousePosition.y / Screen.height < 0.988)
                                {
                                    checkSystemBtns(Input.mousePosition.x, Input.mousePosition.y);
                                }
                                else
                                {
                                    turnPage();
                                }
                            }
                            else if (Input.GetKeyUp(KeyCode.F1))  //press F1 for Help Menu
                            {
                                // F1 only raises the help flag; since the switch is skipped while
                                // that flag is set, story input stops until the help menu closes.
                                if (!GameStatus.isOnHelpMenu) GameStatus.isOnHelpMenu = true;
                            }
                            else if (Input.GetKeyUp(KeyCode.F2) || Input.GetKeyUp(KeyCode.M)) //F2 or M for Mute
                            {
                                // Mute toggle: any positive volume becomes 0 and 0 becomes 1, so a
                                // volume between 0 and 1 set elsewhere becomes 1 after two
                                // presses.
                                if (GameStatus.globalVolume > 0.0f)
                                    GameStatus.globalVolume = 0.0f;
                                else
                                    GameStatus.globalVolume = 1.0f;
                            }
                            //speed up the story
                            else if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Space))
                            {
                                turnPage();
                            }
                        }
                    }
                    break;
                // /showstory

                //pregameover screen
                case GameStatus.sceneState.pregameover:
                    // First frame of the fall: sets the 1.5 second timer and stores the pose the
                    // fall starts from, which the revive rise also uses.
                    if (!isFallingDown)
                    {
                        CD = dropTime - dropTimeFix;
                        isFallingDown = true;
                        positionBeforeDrop = gameObject.transform.position;
                        rotationBeforeDrop = gameObject.transform.rotation;
                    }
                    else //drop down
                    {
                        // The elapsed time t = 1.5 - CD runs from 0 to 1.5 s. The roll Z =
                        // 0.5*a*t*t grows like a body falling from rest: 0 at t=0, 11.25 degrees
                        // at t=1, 50.6 degrees at t=1.5. Its sign is negative for east and south
                        // and positive for west and north.
                        CD -= Time.deltaTime;
                        if (CD >= 0)
                        {
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    X = 0.0f;
                                    Y = dropAngle;
                                    Z = -0.5f * a * (dropTime - dropTimeFix - CD) * (dropTime - dropTimeFix - CD);
                                    // For east and west the sideways shift sin(roll)*5.4 is split
                                    // into x and z by the factors 0.5 and 0.866, and the drop uses
                                    // x*x*4, which is (2x) squared, so the height loss equals that
                                    // of the full shift along one axis. Degrees are turned into
                                    // radians with Z / 180 * 3.14.
                                    x = Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight * 0.5f;
                                    z = -Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight * 0.866f;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x * 4));
                                    break;
                                case GameStatus.faceDirection.south:
                                    X = 0.0f;
                                    Y = 180.0f;
                                    Z = -0.5f * a * (dropTime - dropTimeFix - CD) * (dropTime - dropTimeFix - CD);
                                    // North and south put the whole shift on x and lower y by 5.4
                                    // - sqrt(5.4*5.4 - x*x). At the final 50.6 degrees sin is
                                    // about 0.77, so x is about 4.2 in size and y about -1.97.
                                    x = -Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x));
                                    z = 0.0f;
                                    break;
                                case GameStatus.faceDirection.west:
                                    X = 0.0f;
                                    Y = -dropAngle;
                                    Z = 0.5f * a * (dropTime - dropTimeFix - CD) * (dropTime - dropTimeFix - CD);
                                    x = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight * 0.5f;
                                    z = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight * 0.866f;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x * 4));
                                    break;
                                case GameStatus.faceDirection.north:
                                    X = 0.0f;
                                    Y = 0.0f;
                                    Z = 0.5f * a * (dropTime - dropTimeFix - CD) * (dropTime - dropTimeFix - CD);
                                    x = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x));
                                    z = 0.0f;
                                    break;
                            }
                            // Offsets are always applied to the stored start pose, not to the
                            // current one, so they do not add up from frame to frame.
                            gameObject.transform.position = new Vector3(positionBeforeDrop.x + x, positionBeforeDrop.y + y, positionBeforeDrop.z + z);
                            gameObject.transform.rotation = Quaternion.Euler(X, Y, Z);
                        }
                        else
                        {
                            // When the timer runs out the pose stays at its last animated frame;
                            // the state becomes gameover, gameOverStart is raised, and the flag is
                            // cleared so the next fall captures a new pose.
                            CD = 0;
                            GameStatus.currentSceneState = GameStatus.sceneState.gameover;
                            GameStatus.gameOverStart = true;
                            isFallingDown = false;
                        }
                    }
                    break;
                // /pregameover

                //gameover screen
                case GameStatus.sceneState.gameover:

                    // Game over input: a tap is checked against the retry and ad areas, and on
                    // Windows Backspace, Return or Escape act as retry.
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            checkGameOverClick(Input.touches[0].position.x, Input.touches[0].position.y);
                        }
                    }

                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            checkGameOverClick(Input.mousePosition.x, Input.mousePosition.y);
                        }
                        else if (Input.GetKeyUp(KeyCode.Backspace) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Escape))
                        {
                            //"Break away!!!"
                            ScriptAction.doScriptAction(6, GameStatus.currentSceneId);
                        }
                    }
                    break;
                // /gameover

                //afteradvertisement screen
                case GameStatus.sceneState.afteradvertisement:
                    // Only the continue area, about 34% to 47% of the height and 44% to 56% of the
                    // width, reacts; other taps are ignored.
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            //click ``continue'' button
                            if (Input.touches[0].position.y / Screen.height > 0.337
                                && Input.touches[0].position.y / Screen.height < 0.465
                                && Input.touches[0].position.x / Screen.width > 0.445
                                && Input.touches[0].position.x / Screen.width < 0.557)
                            {
                                ScriptAction.doScriptAction(7, GameStatus.currentSceneId);
                            }
                        }
                    }

                    //for windows
                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            if (Input.mousePosition.y / Screen.height > 0.337
                                && Input.mousePosition.y / Screen.height < 0.465
                                && Input.mousePosition.x / Screen.width > 0.445
                                && Input.mousePosition.x / Screen.width < 0.557)
                            {
                                ScriptAction.doScriptAction(7, GameStatus.currentSceneId);
                            }
                        }
                    }
                    break;
                // /afteradvertisement

                //reviveatonce screen
                case GameStatus.sceneState.reviveatonce:
                    // The first frame of the rise resets CD to 0 and sets the flag; CD then counts
                    // up to dropTime * 0.75 = 1.5 s.
                    if (!isRiseUp)
                    {
                        CD = 0;
                        isRiseUp = true;
                    }
                    else //rise up
                    {
                        // The remaining time 1.5 - CD runs from 1.5 down to 0, so the fall
                        // formulas play backwards: 50.6 degrees of roll at the start, 0 at the
                        // end, with the camera back at positionBeforeDrop.
                        CD += Time.deltaTime;
                        if (CD <= dropTime * 0.75f)
                        {
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    X = 0.0f;
                                    Y = dropAngle;
                                    Z = -0.5f * a * (dropTime * 0.75f - CD) * (dropTime * 0.75f - CD);
                                    x = Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight * 0.5f;
                                    z = -Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight * 0.866f;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x * 4));
                                    break;
                                case GameStatus.faceDirection.south:
                                    X = 0.0f;
                                    Y = 180.0f;
                                    Z = -0.5f * a * (dropTime * 0.75f - CD) * (dropTime * 0.75f - CD);
                                    x = -Mathf.Sin(-Z / 180.0f * 3.14f) * heroheight;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x));
                                    z = 0.0f;
                                    break;
                                case GameStatus.faceDirection.west:
                                    X = 0.0f;
                                    Y = -dropAngle;
                                    Z = 0.5f * a * (dropTime * 0.75f - CD) * (dropTime * 0.75f - CD);
                                    x = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight * 0.5f;
                                    z = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight * 0.866f;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x * 4));
                                    break;
                                case GameStatus.faceDirection.north:
                                    X = 0.0f;
                                    Y = 0.0f;
                                    Z = 0.5f * a * (dropTime * 0.75f - CD) * (dropTime * 0.75f - CD);
                                    x = -Mathf.Sin(Z / 180.0f * 3.14f) * heroheight;
                                    y = -(heroheight - Mathf.Sqrt(heroheight * heroheight - x * x));
                                    z = 0.0f;
                                    break;
                            }
                            gameObject.transform.position = new Vector3(positionBeforeDrop.x + x, positionBeforeDrop.y + y, positionBeforeDrop.z + z);
                            gameObject.transform.rotation = Quaternion.Euler(X, Y, Z);
                        }
                        else
                        {
                            // The rise goes straight to the fight state without prefight and
                            // clears the flag for the next revive.
                            CD = 0;
                            GameStatus.currentSceneState = GameStatus.sceneState.fight;
                            isRiseUp = false;
                        }
                    }
                    break;
                // /reviveatonce

                //prefight screen
                case GameStatus.sceneState.preprefight:
                    // preprefight lasts one frame: it sets a two-second delay and hands over to
                    // prefight, which counts it down and then opens the fight.
                    CD = 2.0f;
                    GameStatus.currentSceneState = GameStatus.sceneState.prefight;
                    break;

                case GameStatus.sceneState.prefight:
                    CD -= Time.deltaTime;
                    if (CD <= 0)
                    {
                        CD = 0;
                        GameStatus.currentSceneState = GameStatus.sceneState.fight;
                    }
                    break;
                // /prefight
                //fight screen
                case GameStatus.sceneState.fight:
                    // A tap goes to both button checks; their vertical bands, 3% to 30% and 83.5%
                    // to 98.8% of the height, do not overlap, so at most one acts.
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            checkSystemBtns(Input.touches[0].position.x, Input.touches[0].position.y);
                            checkFightBtns(Input.touches[0].position.x, Input.touches[0].position.y);
                        }
                    }
                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            checkSystemBtns(Input.mousePosition.x, Input.mousePosition.y);
                            checkFightBtns(Input.mousePosition.x, Input.mousePosition.y);
                        }
                        else if (Input.GetKeyUp(KeyCode.F1))  //press F1 for Help Menu
                        {
                            if (!GameStatus.isOnHelpMenu) GameStatus.isOnHelpMenu = true;
                        }
                        else if (Input.GetKeyUp(KeyCode.F2) || Input.GetKeyUp(KeyCode.M)) //F2 or M for Mute
                        {
                            if (GameStatus.globalVolume > 0.0f)
                                GameStatus.globalVolume = 0.0f;
                            else
                                GameStatus.globalVolume = 1.0f;
                        }
                        else if (Input.GetKeyUp(KeyCode.Q))
                        {
                            // Q, W and E pick the same choices as the three left fight buttons; R
                            // is the fourth button and costs 6 MP.
                            GameStatus.playerChoice = 1;
                            ScriptAction.checkFightRound();
                        }
                        else if (Input.GetKeyUp(KeyCode.W))
                        {
                            GameStatus.playerChoice = 2;
                            ScriptAction.checkFightRound();
                        }
                        else if (Input.GetKeyUp(KeyCode.E))
                        {
                            GameStatus.playerChoice = 3;
                            ScriptAction.checkFightRound();
                        }
                        else if (Input.GetKeyUp(KeyCode.R))
                        {
                            // Same MP spend as the fourth fight button: previousMP keeps the value
                            // before 6 is taken, mpBarChangeStart is raised, script action 5 runs
                            // with argument 0, and the mask becomes layers 5, 9 and 9 plus the
                            // scene id. With less than 6 MP only isLackingMP is raised.
                            if (GameStatus.playerMP >= 6)
                            {
                                GameStatus.previousMP = GameStatus.playerMP;
                                GameStatus.playerMP -= 6;
                                GameStatus.mpBarChangeStart = true;
                                ScriptAction.doScriptAction(5, 0);
                                GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 9) | (1 << (9 + GameStatus.currentSceneId));
                            }
                            else
                            {
                                GameStatus.isLackingMP = true;
                            }
                        }
                    }
                    // Marks that the last handled state was a fight; the first walk frame reads
                    // and clears it.
                    previousFrameIsInFight = true;
                    break;
                // /fight
                //fightround screen
                case GameStatus.sceneState.fightround:
                    if (1 == Input.touchCount)
                    {
                        if (Input.touches[0].phase == TouchPhase.Ended)
                        {
                            // During a fight round only the system buttons respond; choices wait
                            // until the state is fight again.
                            checkSystemBtns(Input.touches[0].position.x, Input.touches[0].position.y);
                        }
                    }
                    if (GameStatus.isInWindows)
                    {
                        if (Input.GetMouseButtonUp(0))
                        {
                            checkSystemBtns(Input.mousePosition.x, Input.mousePosition.y);
                        }
                    }
                    break;
                // /fightround
                //scenejump screen
                case GameStatus.sceneState.scenejump:
                    // CD counts up here and the jump happens once it passes 1. The camera takes
                    // the start position, rotation, cell and facing of scene sceneJumpId, the game
                    // is saved, and then the function of the arrival cell fires if its id is above
                    // zero.
                    CD += Time.deltaTime;
                    if (CD > 1.0f)
                    {
                        gameObject.transform.position = MapBank.myMap.sceneList[GameStatus.sceneJumpId].startPosition;
                        gameObject.transform.rotation = MapBank.myMap.sceneList[GameStatus.sceneJumpId].startRotation;
                        GameStatus.currentCameraRotation = gameObject.transform.rotation;
                        GameStatus.currentSceneState = GameStatus.sceneState.walk;
                        GameStatus.currentCoordinateRow = MapBank.myMap.sceneList[GameStatus.sceneJumpId].startCoordinateRow;
                        GameStatus.currentCoordinateCol = MapBank.myMap.sceneList[GameStatus.sceneJumpId].startCoordinateCol;
                        GameStatus.currentFaceDirection = MapBank.myMap.sceneList[GameStatus.sceneJumpId].startFaceDirection;
                        //save the game
                        ScriptAction.saveGame();
                        CD = 0;
                        //trigger the cell function
                        if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] > 0)
                        {
                            ScriptAction.doScriptAction(MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol],
                                                        MapBank.myMap.sceneList[GameStatus.currentSceneId].cellCoef[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol]);
                        }

                        //reset cullingmask in the first four scenes
                        if (GameStatus.currentSceneId >= 1 && GameStatus.currentSceneId <= 4)
                        {
                            GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 8) | (1 << (9 + GameStatus.currentSceneId));
                        }
                    }
                    break;

                // /scenejump
                //walk screen
                case GameStatus.sceneState.walk:
                    // Walk input on touch: a touch that begins stores the start point, a touch
                    // that ends is measured against it, and other phases do nothing.
                    if (1 == Input.touchCount)
                    {
                        //reset swipe
                        if (previousFrameIsInFight)
                        {
                            // The first walk frame after a fight moves the start point to the
                            // current touch, before the phase checks below read it.
                            previousFrameIsInFight = false;
                            startPosition.x = Input.touches[0].position.x;
                            startPosition.y = Input.touches[0].position.y;
                        }

                        if (Input.touches[0].phase == TouchPhase.Began)
                        {
                            startPosition.x = Input.touches[0].position.x;
                            startPosition.y = Input.touches[0].position.y;
                        }
                        else if (Input.touches[0].phase != TouchPhase.Moved)
                        {
                            if (Input.touches[0].phase == TouchPhase.Ended)
                            {
                                endPosition.x = Input.touches[0].position.x;
                                endPosition.y = Input.touches[0].position.y;

                                deltaPosition.x = endPosition.x - startPosition.x;
                                deltaPosition.y = endPosition.y - startPosition.y;

                                // A drag longer than 110 raw pixels is a swipe and anything
                                // shorter a tap. A turn also needs the horizontal part to exceed
                                // 96 on the 1920-wide reference and to be larger than the vertical
                                // part on the 1080-high reference. On a 960x540 screen a drag 200
                                // right and 20 up gives 400 against 40, so a left turn is queued;
                                // a 100 pixel drag counts as a tap.
                                stdDeltaPosition.x = deltaPosition.x / Screen.width * RPSConst.scrStdWidth;
                                stdDeltaPosition.y = deltaPosition.y / Screen.height * RPSConst.scrStdHeight;

                                //left/right for turn; up for foward.
                                if (Mathf.Sqrt(deltaPosition.x * deltaPosition.x + deltaPosition.y * deltaPosition.y) > 110)
                                {
                                    // Dragging to the right queues a left turn and dragging to the
                                    // left a right turn; each caps its queue at one and clears the
                                    // other two.
                                    if (stdDeltaPosition.x > 96 && Mathf.Abs(stdDeltaPosition.x) > Mathf.Abs(stdDeltaPosition.y))
                                    {
                                        turnLeftStacks++;
                                        if (turnLeftStacks > 1) turnLeftStacks = 1;
                                        turnRightStacks = 0;
                                        moveForwardStacks = 0;
                                    }
                                    else if (stdDeltaPosition.x < -96 && Mathf.Abs(stdDeltaPosition.x) > Mathf.Abs(stdDeltaPosition.y))
                                    {
                                        turnRightStacks++;
                                        if (turnRightStacks > 1) turnRightStacks = 1; ;
                                        turnLeftStacks = 0;
                                        moveForwardStacks = 0;
                                    }
                                }
                                else
                                {
                                    // The tap position is the release point of the touch.
                                    checkWalkClick(Input.touches[0].position.x, Input.touches[0].position.y);
                                }
                            }
                        }
                    }

                    if (GameStatus.isInWindows)
                    {
                        // The mouse path has no leftover touch to reset, so it only clears the
                        // fight marker.
                        if (previousFrameIsInFight)
                        {
                            previousFrameIsInFight = false;
                        }

                        // These branches form one else-if chain, so a mouse press or release wins
                        // over keys in the same frame, and a held key is seen before any released
                        // one.
                        if (Input.GetMouseButtonDown(0))
                        {
                            startPosition.x = Input.mousePosition.x;
                            startPosition.y = Input.mousePosition.y;
                        }
                        else if (Input.GetMouseButtonUp(0))
                        {
                            endPosition.x = Input.mousePosition.x;
                            endPosition.y = Input.mousePosition.y;

                            deltaPosition.x = endPosition.x - startPosition.x;
                            deltaPosition.y = endPosition.y - startPosition.y;

                            stdDeltaPosition.x = deltaPosition.x / Screen.width * RPSConst.scrStdWidth;
                            stdDeltaPosition.y = deltaPosition.y / Screen.height * RPSConst.scrStdHeight;

                            //left/right for turn; up for foward.
                            if (Mathf.Sqrt(deltaPosition.x * deltaPosition.x + deltaPosition.y * deltaPosition.y) > 110)
                            {
                                if (stdDeltaPosition.x > 96 && Mathf.Abs(stdDeltaPosition.x) > Mathf.Abs(stdDeltaPosition.y))
                                {
                                    turnLeftStacks++;
                                    if (turnLeftStacks > 1) turnLeftStacks = 1;
                                    turnRightStacks = 0;
                                    moveForwardStacks = 0;
                                }
                                else if (stdDeltaPosition.x < -96 && Mathf.Abs(stdDeltaPosition.x) > Mathf.Abs(stdDeltaPosition.y))
                                {
                                    turnRightStacks++;
                                    if (turnRightStacks > 1) turnRightStacks = 1; ;
                                    turnLeftStacks = 0;
                                    moveForwardStacks = 0;
                                }
                            }
                            else
                            {
                                checkWalkClick(Input.mousePosition.x, Input.mousePosition.y);
                            }
                        }
                        else if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                        {
                            // A or Left held queues a left turn every frame, still capped at one,
                            // so holding the key chains turns as each one ends.
                            moveForwardStacks = 0;
                            turnLeftStacks++;
                            if (turnLeftStacks > 1) turnLeftStacks = 1;
                            turnRightStacks = 0;
                        }
                        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                        {
                            moveForwardStacks = 0;
                            turnLeftStacks = 0;
                            turnRightStacks++;
                            if (turnRightStacks > 1) turnRightStacks = 1; ;
                        }
                        else if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                        {
                            // W or Up held adds a step every frame with no cap, so the queue grows
                            // while a step animates; releasing any of the movement keys clears all
                            // three queues.
                            moveForwardStacks++;
                            turnLeftStacks = 0;
                            turnRightStacks = 0;
                        }
                        else if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
                        {
                            moveForwardStacks = 0;
                            turnLeftStacks = 0;
                            turnRightStacks = 0;
                        }
                        else if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
                        {
                            moveForwardStacks = 0;
                            turnLeftStacks = 0;
                            turnRightStacks = 0;
                        }
                        else if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
                        {
                            moveForwardStacks = 0;
                            turnLeftStacks = 0;
                            turnRightStacks = 0;
                        }
                        else if (Input.GetKeyUp(KeyCode.F1))  //press F1 for Help Menu
                        {
                            if (!GameStatus.isOnHelpMenu) GameStatus.isOnHelpMenu = true;
                        }
                        else if (Input.GetKeyUp(KeyCode.F2) || Input.GetKeyUp(KeyCode.M)) //F2 or M for Mute
                        {
                            if (GameStatus.globalVolume > 0.0f)
                                GameStatus.globalVolume = 0.0f;
                            else
                                GameStatus.globalVolume = 1.0f;
                        }
                        else if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return)) // space/enter to check event
                        {
                            // Space or Return triggers event 1 of the event list for the current
                            // facing, indexed east 0, south 1, west 2, north 3, when that list has
                            // at least one event and the camera is standing still.
                            if (Turnandmove.Movingstatus.notmoving == ms1)
                            {
                                switch (GameStatus.currentFaceDirection)
                                {
                                    default:
                                        break;
                                    case GameStatus.faceDirection.east:
                                        if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[0].eventNum >= 1)
                                            MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[0].doEvent(1);
                                        break;
                                    case GameStatus.faceDirection.south:
                                        if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[1].eventNum >= 1)
                                            MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[1].doEvent(1);
                                        break;
                                    case GameStatus.faceDirection.west:
                                        if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[2].eventNum >= 1)
                                            MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[2].doEvent(1);
                                        break;
                                    case GameStatus.faceDirection.north:
                                        if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[3].eventNum >= 1)
                                            MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[3].doEvent(1);
                                        break;
                                }
                            }

                        }
                    }

                    //handle moving logically
                    if (Turnandmove.Movingstatus.notmoving == ms1)
                    {
                        // Runs after input. The three checks are not exclusive: a later one
                        // overwrites CD and ms1 set by an earlier one, though input normally
                        // leaves only one queue filled. A new phase starts animating in the same
                        // frame, because the blocks below run right after.
                        if (turnLeftStacks > 0)
                        {
                            CD = 1.0f;
                            turnLeftStacks--;
                            ms1 = Turnandmove.Movingstatus.turningleft;
                        }
                        if (turnRightStacks > 0)
                        {
                            CD = 1.0f;
                            turnRightStacks--;
                            ms1 = Turnandmove.Movingstatus.turningright;
                        }
                        if (moveForwardStacks > 0)
                        {
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    // A step only starts if the neighbouring cell in the facing
                                    // direction has an index from 0 to 9 and hasRoom marks it.
                                    // East raises the column, south raises the row, west and north
                                    // lower them. A blocked step is still taken off the queue.
                                    if ((GameStatus.currentCoordinateCol + 1) <= 9 &&
                                        MapBank.myMap.sceneList[GameStatus.currentSceneId].hasRoom[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol + 1] == true)
                                    {
                                        CD = 1.0f;
                                        ms1 = Turnandmove.Movingstatus.movingforward;
                                        GetComponent<AudioSource>().Play();
                                    }
                                    break;
                                case GameStatus.faceDirection.south:
                                    if ((GameStatus.currentCoordinateRow + 1) <= 9 &&
                                        MapBank.myMap.sceneList[GameStatus.currentSceneId].hasRoom[GameStatus.currentCoordinateRow + 1, GameStatus.currentCoordinateCol] == true)
                                    {
                                        CD = 1.0f;
                                        ms1 = Turnandmove.Movingstatus.movingforward;
                                        GetComponent<AudioSource>().Play();
                                    }
                                    break;
                                case GameStatus.faceDirection.west:
                                    if ((GameStatus.currentCoordinateCol - 1) >= 0 &&
                                        MapBank.myMap.sceneList[GameStatus.currentSceneId].hasRoom[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol - 1] == true)
                                    {
                                        CD = 1.0f;
                                        ms1 = Turnandmove.Movingstatus.movingforward;
                                        GetComponent<AudioSource>().Play();
                                    }
                                    break;
                                case GameStatus.faceDirection.north:
                                    if ((GameStatus.currentCoordinateRow - 1) >= 0 &&
                                        MapBank.myMap.sceneList[GameStatus.currentSceneId].hasRoom[GameStatus.currentCoordinateRow - 1, GameStatus.currentCoordinateCol] == true)
                                    {
                                        CD = 1.0f;
                                        ms1 = Turnandmove.Movingstatus.movingforward;
                                        GetComponent<AudioSource>().Play();
                                    }
                                    break;
                            }
                            moveForwardStacks--;
                        }
                    }

                    if (Turnandmove.Movingstatus.turningleft == ms1)
                    {
                        // A turn lasts one second. The camera moves forward by turnradius to the
                        // cell centre, takes the eased angle, and moves back by turnradius, so it
                        // pivots around the centre instead of spinning in place.
                        CD -= Time.deltaTime;
                        if (CD > 0)
                        {
                            gameObject.transform.Translate(Vector3.forward * turnradius);
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    // (cos((CD-1)*pi)+1)*45 eases from 90 at CD=1 to 0 at CD=0,
                                    // with 45 at CD=0.5. Added to the starting yaw minus 90, it
                                    // swings to the heading 90 degrees to the left: east (90) to
                                    // north (0), south (180) to east (90).
                                    gameObject.transform.rotation = Quaternion.Euler(0, (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.south:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 90 + (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.west:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 180 + (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.north:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 270 + (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                            }
                            gameObject.transform.Translate(Vector3.back * turnradius);
                        }
                        else
                        {
                            // At the end the rotation snaps to an exact multiple of 90, the facing
                            // is updated, and the position is rebuilt from the grid cell, so
                            // rounding from the frame-by-frame pivot does not build up.
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.north;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f - 4.8f);
                                    break;
                                case GameStatus.faceDirection.south:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.east;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f - 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.west:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.south;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f + 4.8f);
                                    break;
                                case GameStatus.faceDirection.north:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 270, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.west;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f + 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                            }
                            ms1 = Turnandmove.Movingstatus.notmoving;
                        }
                        // Published every frame of the turn, including the final snapped value.
                        GameStatus.currentCameraRotation = gameObject.transform.rotation;
                    }

                    else if (Turnandmove.Movingstatus.turningright == ms1)
                    {
                        // Right turns mirror left ones: the eased term is subtracted from the
                        // starting yaw plus 90, so east (90) goes to south (180) and north (0) to
                        // east (90). The west case runs from 270 to 360 and so ends facing north.
                        CD -= Time.deltaTime;
                        if (CD > 0)
                        {
                            gameObject.transform.Translate(Vector3.forward * turnradius);
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 180 - (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.south:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 270 - (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.west:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 360 - (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                                case GameStatus.faceDirection.north:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 90 - (Mathf.Cos((CD - 1) * 3.1416f) + 1) * 45, 0);
                                    break;
                            }
                            gameObject.transform.Translate(Vector3.back * turnradius);
                        }
                        else
                        {
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.south;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f + 4.8f);
                                    break;
                                case GameStatus.faceDirection.south:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 270, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.west;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f + 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.west:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.north;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f - 4.8f);
                                    break;
                                case GameStatus.faceDirection.north:
                                    gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
                                    GameStatus.currentFaceDirection = GameStatus.faceDirection.east;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f - 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                            }
                            ms1 = Turnandmove.Movingstatus.notmoving;
                        }
                        GameStatus.currentCameraRotation = gameObject.transform.rotation;
                    }

                    if (Turnandmove.Movingstatus.movingforward == ms1)
                    {
                        // A step lasts one second and covers one cell, 19.2 units, in a straight
                        // line: facing east, x goes from the cell base minus 4.8 to that plus
                        // 14.4. Height bobs by cos(CD*6.28)*0.2 - 0.2, about 0 at both ends and
                        // -0.4 halfway.
                        CD -= Time.deltaTime;
                        if (CD > 0)
                        {
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f - 4.8f + (1 - CD) * 19.2f,
                                                                                (GameStatus.currentSceneId - 1) * -20f + Mathf.Cos(CD * 6.28f) * 0.2f - 0.2f,
                                                                                (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.south:
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f,
                                                                                (GameStatus.currentSceneId - 1) * -20f + Mathf.Cos(CD * 6.28f) * 0.2f - 0.2f,
                                                                                (7 - GameStatus.currentCoordinateRow) * 19.2f + 4.8f - (1 - CD) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.west:
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f + 4.8f - (1 - CD) * 19.2f,
                                                                                (GameStatus.currentSceneId - 1) * -20f + Mathf.Cos(CD * 6.28f) * 0.2f - 0.2f,
                                                                                (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.north:
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f,
                                                                                (GameStatus.currentSceneId - 1) * -20f + Mathf.Cos(CD * 6.28f) * 0.2f - 0.2f,
                                                                                (7 - GameStatus.currentCoordinateRow) * 19.2f - 4.8f + (1 - CD) * 19.2f);
                                    break;
                            }
                        }
                        else
                        {
                            // Only now do the row or column change; the camera snaps to the spot
                            // 4.8 behind the new cell centre.
                            switch (GameStatus.currentFaceDirection)
                            {
                                case GameStatus.faceDirection.east:
                                    GameStatus.currentCoordinateCol++;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f - 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.south:
                                    GameStatus.currentCoordinateRow++;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f + 4.8f);
                                    break;
                                case GameStatus.faceDirection.west:
                                    GameStatus.currentCoordinateCol--;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f + 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                                    break;
                                case GameStatus.faceDirection.north:
                                    GameStatus.currentCoordinateRow--;
                                    gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                        (7 - GameStatus.currentCoordinateRow) * 19.2f - 4.8f);
                                    break;
                            }

                            // Each finished step gives 1 MP, capped at playerMPMAX, with the old
                            // value kept in previousMP and mpBarChangeStart raised as for the
                            // fight spend.
                            GameStatus.previousMP = GameStatus.playerMP;
                            GameStatus.playerMP++;
                            if (GameStatus.playerMP > GameStatus.playerMPMAX) GameStatus.playerMP = GameStatus.playerMPMAX;
                            GameStatus.mpBarChangeStart = true;
                            ms1 = Turnandmove.Movingstatus.notmoving;

                            // A cell function id above zero fires doScriptAction with the cell's
                            // coefficient; otherwise the game is saved. Queues are cleared first
                            // when the id is 4 and the enemy at index coefficient - 1 still
                            // exists, or the id is 2 and cellFunctionExist is still true for the
                            // cell.
                            if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] > 0)
                            {
                                //stop queued moves before a fight or a story
                                if (4 == MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] &&
                                    GameStatus.enemyExist[MapBank.myMap.sceneList[GameStatus.currentSceneId].cellCoef[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] - 1])
                                {
                                    moveForwardStacks = 0;
                                    turnLeftStacks = 0;
                                    turnRightStacks = 0;
                                }
                                if (2 == MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] &&
                                    MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionExist[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol])
                                {
                                    moveForwardStacks = 0;
                                    turnLeftStacks = 0;
                                    turnRightStacks = 0;
                                }
                                ScriptAction.doScriptAction(MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionId[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol],
                                                            MapBank.myMap.sceneList[GameStatus.currentSceneId].cellCoef[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol]);
                            }
                            else
                            {
                                //save the game
                                ScriptAction.saveGame();
                            }
                        }

                    }
                    break;
                    // /walk
            }
    }

    /// <summary>
    /// Applies results of logic to the camera: placing it once a load's timer runs out, and a
    /// one-time culling reset requested through GameStatus.
    /// </summary>
    void displayUpdate()
    {
        //load game
        if (isLoadingGame)
        {
            if (CD_loadgame <= 0)
            {
                // The mask gets layers 5, 8 and 9 plus the scene id. Each facing uses the standard
                // walk spot: for scene 2, row 7, column 3 facing north the camera goes to (0, -20,
                // -4.8) with yaw 0.
                GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 8) | (1 << (9 + GameStatus.currentSceneId));

                switch (GameStatus.currentFaceDirection)
                {

                    case GameStatus.faceDirection.north:
                        gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                        gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                                                    (7 - GameStatus.currentCoordinateRow) * 19.2f - 4.8f);
                        break;
                    case GameStatus.faceDirection.east:
                        gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
                        gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f - 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                                                    (7 - GameStatus.currentCoordinateRow) * 19.2f);
                        break;
                    case GameStatus.faceDirection.south:
                        gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
                        gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f, (GameStatus.currentSceneId - 1) * -20f,
                                                                    (7 - GameStatus.currentCoordinateRow) * 19.2f + 4.8f);
                        break;
                    case GameStatus.faceDirection.west:
                        gameObject.transform.rotation = Quaternion.Euler(0, 270, 0);
                        gameObject.transform.position = new Vector3((GameStatus.currentCoordinateCol - 3) * 19.2f + 4.8f, (GameStatus.currentSceneId - 1) * -20f,
                                                                        (7 - GameStatus.currentCoordinateRow) * 19.2f);
                        break;
                }

                // Cleared so the placement happens once per load.
                isLoadingGame = false;
            }
        }

        //hiding enemy
        if (GameStatus.isHidingEnemyResetting)
        {
            // When isHidingEnemyResetting is raised the mask drops back to layers 5 and 8, and the
            // flag is cleared so this runs once per request.
            GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 8);
            GameStatus.isHidingEnemyResetting = false;
        }
    }

    /// <summary>
    /// Two stacked areas spanning 25.9% to 73.6% of the width: the upper one quits and the lower
    /// one resets the game and replays story 1. A tap anywhere else toggles isOnPauseMenu, which
    /// closes the menu because this is only called while it is open.
    /// </summary>
    void checkPauseMenuClick(float x, float y)
    {
        //QUIT
        if (y / Screen.height > 0.409 && y / Screen.height < 0.525 && x / Screen.width > 0.259 && x / Screen.width < 0.736)
        {
            Application.Quit();
        }
        //RESTART
        else if (y / Screen.height > 0.255 && y / Screen.height < 0.378 && x / Screen.width > 0.259 && x / Screen.width < 0.736)
        {
            ScriptAction.resetGame();
            isInCDStoryToWalk = false;
            ScriptAction.playStory(1);
        }
        //quit the pause menu
        else
        {
            GameStatus.isOnPauseMenu = !GameStatus.isOnPauseMenu;
        }
    }

    /// <summary>
    /// Three stacked link areas each open one external page; any other tap closes the help menu.
    /// </summary>
    void checkHelpMenuClick(float x, float y)
    {
        //chat group
        if (y / Screen.height > 0.328 && y / Screen.height < 0.396 && x / Screen.width > 0.405 && x / Screen.width < 0.586)
        {
            Application.OpenURL("https://community.example/group");
        }
        //microblog
        else if (y / Screen.height > 0.254 && y / Screen.height < 0.327 && x / Screen.width > 0.384 && x / Screen.width < 0.635)
        {
            Application.OpenURL("https://microblog.example/studio");
        }
        //store page
        else if (y / Screen.height > 0.18 && y / Screen.height < 0.253 && x / Screen.width > 0.233 && x / Screen.width < 0.711)
        {
            Application.OpenURL("https://store.example/developer");
        }
        //quit the help menu
        else
        {
            GameStatus.isOnHelpMenu = false;
        }
    }

    //title screen clicking events
    void checkTitleClick(float x, float y)
    {
        //start game
        if (y / Screen.height > 0.13 && y / Screen.height < 0.339 && x / Screen.width > 0.339 && x / Screen.width < 0.43)
        {
            // Two side-by-side areas in the lower third of the screen: the left one starts loading
            // with the one-second timer, the right one opens the author screen. Taps elsewhere do
            // nothing.
            ScriptAction.loadGame();
            isLoadingGame = true;
            CD_loadgame = 1.0f;
        }
        //show author information
        else if (y / Screen.height > 0.137 && y / Screen.height < 0.344 && x / Screen.width > 0.568 && x / Screen.width < 0.67)
        {
            GameStatus.currentSceneState = GameStatus.sceneState.authorinfo;
        }
    }

    //authorinfo screen clicking events
    void checkAuthorInfoClick(float x, float y)
    {
        //chat group
        if (y / Screen.height > 0.136 && y / Screen.height < 0.21 && x / Screen.width > 0.274 && x / Screen.width < 0.678)
        {
            // Three link areas near the bottom; every other tap, including one in a gap between
            // them, returns to the title.
            Application.OpenURL("https://community.example/group");
        }
        //microblog home
        else if (y / Screen.height > 0.047 && y / Screen.height < 0.127 && x / Screen.width > 0.259 && x / Screen.width < 0.478)
        {
            Application.OpenURL("https://microblog.example/studio");
        }
        //store page
        else if (y / Screen.height > 0.058 && y / Screen.height < 0.119 && x / Screen.width > 0.698 && x / Screen.width < 0.891)
        {
            Application.OpenURL("https://store.example/developer");
        }
        //otherwise go to title
        else
        {
            GameStatus.currentSceneState = GameStatus.sceneState.title;
        }
    }

    //showstory screen clicking events
    void turnPage()
    {
        // Advances one page per call. Nothing happens while storyStart, storyPageChanged or
        // storyEnd is set, so taps during a page change or after the end are ignored. With pages =
        // 3, calls on pages 1 and 2 move to 2 and 3, and the call on page 3 ends the story.
        if (!GameStatus.storyStart && !GameStatus.storyPageChanged && !GameStatus.storyEnd)
        {
            if (GameStatus.currentStoryPage < MapBank.myMap.storyList[GameStatus.currentStoryId - 1].pages)
            {
                GameStatus.storyPageChanged = true;
                GameStatus.currentStoryPage++;
            }
            else
            {
                GameStatus.storyEnd = true;

                // A story that jumps scenes calls script action 1 with the jump scene id and
                // returns without starting the walk timer.
                if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].willJumpAfterStory)
                {
                    ScriptAction.doScriptAction(1, MapBank.myMap.storyList[GameStatus.currentStoryId - 1].jumpSceneId);
                    return;
                }
                else
                {
                    // A cell story clears cellFunctionExist for the current cell, which the walk
                    // step reads when deciding whether to clear queued moves on entering it.
                    if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].isCellStory)
                    {
                        MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionExist[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] = false;
                    }

                    // Otherwise the one-second wait in the showstory state decides between a fight
                    // and walking.
                    CD_storytowalk = 1.0f;
                    isInCDStoryToWalk = true;
                }
            }
        }
    }

    //gameover screen clicking events
    void checkGameOverClick(float x, float y)
    {
        //after an advertisement has been watched
        //when ``retry'' clicked
        if (GameStatus.haveWatchedAD)
        {
            // Both layouts use the band from 27.9% to 43.5% of the height. With haveWatchedAD set
            // only a retry area at 36% to 48% of the width is live; otherwise retry covers 12.9%
            // to 42.8% and the ad area 47.4% to 85.5%.
            if (y / Screen.height > 0.279
                && y / Screen.height < 0.435
                && x / Screen.width > 0.36
                && x / Screen.width < 0.48)
            {
                //"Break away!!!"
                ScriptAction.doScriptAction(6, GameStatus.currentSceneId);
            }
        }
        //before an advertisement has been watched
        else
        {
            //when ``retry'' clicked
            if (y / Screen.height > 0.279
                && y / Screen.height < 0.435
                && x / Screen.width > 0.129
                && x / Screen.width < 0.428)
            {
                //"Break away!!!"
                ScriptAction.doScriptAction(6, GameStatus.currentSceneId);
            }
            //when ``watch an ad'' clicked
            else if (y / Screen.height > 0.279
                     && y / Screen.height < 0.435
                     && x / Screen.width > 0.474
                     && x / Screen.width < 0.855)
            {
                playAnAdvertisement();
            }
        }
    }


    //no advertisement is available
    void playAnAdvertisement()
    {
        // Only raises isLackingAdvertisement; nothing is played here.
        GameStatus.isLackingAdvertisement = true;
    }

    //button clicking events
    void checkSystemBtns(float x, float y)
    {
        // Three buttons in the top band, 83.5% to 98.8% of the height, laid out by width: help
        // from 69.5%, sound from 79.1%, pause from 88.9%. Taps in the small gaps between them do
        // nothing. Opening pause or help only sets the flag, and logicUpdate routes input to that
        // menu from the next frame.
        if (y / Screen.height > 0.835 && y / Screen.height < 0.988)
        {
            //sound switch
            if (x / Screen.width > 0.791 && x / Screen.width < 0.884)
            {
                if (GameStatus.globalVolume > 0.0f) GameStatus.globalVolume = 0.0f;
                else GameStatus.globalVolume = 1.0f;
            }
            //pause game
            else if (x / Screen.width > 0.889 && x / Screen.width < 0.982)
            {
                GameStatus.isOnPauseMenu = true;
            }
            //help menu
            else if (x / Screen.width > 0.695 && x / Screen.width < 0.786)
            {
                GameStatus.isOnHelpMenu = true;
            }
        }
    }

    //fight screen clicking events
    void checkFightBtns(float x, float y)
    {
        // Four buttons along the bottom band, 3% to 30% of the height, each close to a quarter of
        // the width with 1% gaps. The first three set playerChoice 1 to 3 and run checkFightRound;
        // the fourth spends 6 MP the same way as the R key.
        if (y / Screen.height > 0.03 && y / Screen.height < 0.3)
        {
            //left cartoon
            if (x / Screen.width > 0.0f && x / Screen.width < 0.245)
            {
                GameStatus.playerChoice = 1;
                ScriptAction.checkFightRound();
            }
            //middle cartoon
            else if (x / Screen.width > 0.255 && x / Screen.width < 0.495)
            {
                GameStatus.playerChoice = 2;
                ScriptAction.checkFightRound();
            }
            //right cartoon
            else if (x / Screen.width > 0.505 && x / Screen.width < 0.745)
            {
                GameStatus.playerChoice = 3;
                ScriptAction.checkFightRound();
            }
            else if (x / Screen.width > 0.755 && x / Screen.width < 0.995)
            {
                if (GameStatus.playerMP >= 6)
                {
                    GameStatus.previousMP = GameStatus.playerMP;
                    GameStatus.playerMP -= 6;
                    GameStatus.mpBarChangeStart = true;
                    ScriptAction.doScriptAction(5, 0);
                    GetComponent<Camera>().cullingMask = (1 << 5) | (1 << 9) | (1 << (9 + GameStatus.currentSceneId));
                }
                else
                {
                    GameStatus.isLackingMP = true;
                }
            }
        }
    }

    //walk screen clicking events
    void checkWalkClick(float x, float y)
    {
        // The cell's checkClick runs before anything else, so currentCellEventId is updated even
        // for taps that land on a system button. Priority: the system band, then a clickable cell
        // event while standing still, then the left 15% of the width for a left turn, the right
        // 15% for a right turn, and anywhere else for one more forward step.
        currentCellEventId = MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].checkClick(new Vector2(x, y));
        //system button
        if (y / Screen.height > 0.835 && y / Screen.height < 0.988)
        {
            checkSystemBtns(x, y);
        }
        //celleventexist
        else if (currentCellEventId > 0 && Turnandmove.Movingstatus.notmoving == ms1)
        {
            // The event list is chosen by facing, east 0, south 1, west 2, north 3, and receives
            // the id returned by checkClick.
            switch (GameStatus.currentFaceDirection)
            {
                default:
                    break;
                case GameStatus.faceDirection.east:
                    MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[0].doEvent(currentCellEventId);
                    break;
                case GameStatus.faceDirection.south:
                    MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[1].doEvent(currentCellEventId);
                    break;
                case GameStatus.faceDirection.west:
                    MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[2].doEvent(currentCellEventId);
                    break;
                case GameStatus.faceDirection.north:
                    MapBank.myMap.sceneList[GameStatus.currentSceneId].cellEvents[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol].cellEventList[3].doEvent(currentCellEventId);
                    break;
            }
        }
        //left for turn left
        else if (x / Screen.width < 0.15)
        {
            moveForwardStacks = 0;
            turnLeftStacks++;
            if (turnLeftStacks > 1) turnLeftStacks = 1;
            turnRightStacks = 0;
        }
        //right for trun right
        else if (x / Screen.width > 0.85)
        {
            moveForwardStacks = 0;
            turnLeftStacks = 0;
            turnRightStacks++;
            if (turnRightStacks > 1) turnRightStacks = 1; ;
        }
        //other for move forward
        else
        {
            moveForwardStacks++;
            turnLeftStacks = 0;
            turnRightStacks = 0;
        }
    }

    void initializeEventHandlers()
    {
    }
}
