/*
 * Holds the game's shared state as static fields on a plain class, so every script reads and
 * writes the same values without holding references to one another. Scripts coordinate by polling:
 * one script sets a phase or flag, and others check it in their per-frame updates and react.
 * GameOverUI and HelpMenu work this way with currentSceneState, gameOverStart, haveWatchedAD and
 * isOnHelpMenu. Static fields keep their values across Unity scene loads.
 */
using UnityEngine;

public class GameStatus
{
	//variable that checks whether it is in Windows or Android
    public static bool isInWindows = true;

    //variable that identifies the current bundle version
    public static int currentBundleVersion = 6;

    //variable that checks whether the player is on the pause menu
    public static bool isOnPauseMenu = false;

    //variable that checks whether the player is on the help menu
    public static bool isOnHelpMenu = false;

    //variable for the temporary storing of floats
    public static float temp1 = 0;

    /// <summary>
    /// These scratch slots are global, so any script may overwrite them and a stored value lasts
    /// only until the next writer.
    /// </summary>
    public static float temp2 = 0;

    public static float temp3 = 0;

    public static float temp4 = 0;

    //variable for the temporary storing of strings
    public static string tempstr1 = "";

    public static string tempstr2 = "";

    public static string tempstr3 = "";

    public static string tempstr4 = "";

    public static string tempstr5 = "";

    //variable for the temporary storing of ints
    public static int tempint1 = 0;

    public static int tempint2 = 0;

    public static int tempint3 = 0;

    public static int tempint4 = 0;

    //variables for the saving of sceneState
    public enum sceneState
    {

        adjusting, //状态正在调整中，游戏中不应该出现该状态
        initialization, //one second before the logo
        title,  //标题画面
        authorinfo,  //作者信息画面 
        logo,  //公司logo和制作人员名单
        preprefight,   //游戏介绍画面 （战斗前的前置状态）
        prefight,  //游戏介绍画面（在游戏剧情前面的一段求生文字介绍）
        walk,     //在房间内行走
        scenejump,  //倒地画面，游戏的开头和历次轮回的结尾都会出现此画面
        showstory,   //%TresureBoxStory% 宝箱剧情 || %进入战斗场景前的剧情% 
        /// <summary>
        /// Both fight and fightround make HelpMenu show the battle help sprite instead of the
        /// exploration one.
        /// </summary>
        fight,      //战斗
        fightround,      //战斗中的回合
        readmind,   //读心
        pregameover, //游戏失败前置画面
        /// <summary>
        /// The one phase in which GameOverUI runs its fade-in and button layout.
        /// </summary>
        gameover, //游戏结束画面
        reviveatonce, //如果玩家在播广告前直接按下死亡，则会执行反复横跳游戏快速转场的特殊动画
        /// <summary>
        /// GameOverUI hides buttons 0 and 1 here; in the following phase it also shows button 3.
        /// </summary>
        inadvertisement,  //播放广告的画面
        afteradvertisement, //播放广告后出现继续按钮的画面
    }

    /// <summary>
    /// The starting phase initialization matches none of GameOverUI's cases, so its screen stays hidden,
    /// and HelpMenu treats it as exploration.
    /// </summary>
    public static sceneState currentSceneState = sceneState.initialization;

    //variables for directions -> the way player is facing
    public enum faceDirection
    {
        east,
        south,
        west,
        north
    }

    public static faceDirection currentFaceDirection = faceDirection.north;

    //the variable that stores the camera rotation so that we can set the rotation in prefight and use SceneJump(...) in other scene if needed
    public static Quaternion currentCameraRotation = Quaternion.Euler(0, 0, 0);

    //variables for the current scene
    public static int currentSceneId = 0;

    public static int currentCoordinateRow = 7; //value of the row in level 0-based

    public static int currentCoordinateCol = 3; //value of the column in level 0-based

    //variables for the current fight stage
    public static int currentFightStageId = 0;

    public static int sceneJumpId = 0;

    //variables for player blackin locker
    public static bool blackInLocked = false;

    public static bool superBlackInLocked = false;

    public static bool hideDamageStart = false;

    //variables for show round result during fight
    public static bool showRoundResultLocked = false;

    public static bool hasReadMindInThisRound = false;

    //variables for read mind
    public static bool readMindStart = false;

    public static bool readMindEnd = false;

    public static bool storyStart = false;

    public static bool storyEnd = false;

    public static int currentStoryId = 0;

    public static int currentStoryPage = 0;

    public static bool storyPageChanged = false;

    public static bool enemyTransparentStart = false;

    public static int deleteEnemyBodyFlag = 0;

    public static bool enemyGetDamageFlag = false;

    public static bool playerGetDamageFlag = false;

    //variables for the gameover scene
    public static bool gameOverStart = false;

    /// <summary>
    /// GameOverUI reads this only at the moment the fade starts, to pick the button layout, and not
    /// again during the fade.
    /// </summary>
    public static bool haveWatchedAD = false;

    //variables for the controling of the air wall
    public static bool airwallHideStart = false;

    public static bool airwallHasHidden = false;

    public static bool airwallResetStart = false;

    //variables for the battle
    public static bool gameAtBeginning = false;

    public static bool isLoadingEnemySprite = false;

    public static bool isHidingEnemyResetting = false;

    public static bool signalFallStart = false;

    public static bool signalHasFallen = false;

    public static bool signalResetStart = false;

    public static bool finalBossMaskFallStart = false;

    public static bool finalBossMaskResetStart = false;

    public static bool isLackingMP = false;

    public static bool isLackingAdvertisement = false;

    public static bool hasAdvertisement = false;

    public static bool mpBarChangeStart = false;

    //variables for the storyPic in show story scene
    public static bool storyPicResetStart = false;

    //variables for the storing the state of player's key down
    public static bool isWKeyDown = false;

    //variables for the music
    public static bool[] musicPlay = {false,  false, false, false, false, false, false}  ; // N -> 1
    /// <summary>
    /// Like musicPlay, these command arrays and musicVolume each hold seven entries indexed the
    /// same way, so a new track needs an entry in all five; every track's volume starts at 0 while
    /// globalVolume starts at 1.0.
    /// </summary>
    public static bool[] musicStop =  {false, false, false, false, false, false, false}  ; // N -> 1
    public static bool[] musicPause = {false, false, false, false, false, false, false}  ; // N -> 1
    public static bool[] musicUnPause = {false, false, false, false, false, false, false}  ; // N -> 1

    public static bool musicVolumeChanged = false;
    public static float[] musicVolume = {0f,0f,0f,0f,0f,0f,0f} ;

    public static bool musicStatusChanged = false;

    public static int currentBGMId  = 0;

    //variables for the sound
    public static bool[] soundPlayStart = { false,  false, false, false, false};

    public static float globalVolume = 1.0f;

    //variables for player
    public static int playerHP = 3;

    /// <summary>
    /// HP and MP start equal to their maxima (3 and 18), and previousMP also starts at 18, so the
    /// player begins at full strength with no recorded change.
    /// </summary>
    public static int playerHPMAX = 3;

    public static int playerMP = 18;

    public static int playerMPMAX = 18;

    public static int previousMP = 18;

    //variables for monster
    public static bool[] enemyExist = {false, false, false, false, false, false, false, false, false, false, false, false, false, false, false};

    public static int enemyHP = 0;

    /// <summary>
    /// A static initializer runs once, when the type is initialized, so this random pick is made a
    /// single time; a new choice comes only from assigning the field again.
    /// </summary>
    public static int enemyChoice = Mathf.CeilToInt(UnityEngine.Random.Range(0f, 3f)); //0 -> rock, 1-> paper, 2-> scissor

    public static int enemyPreviousChoice = 0;

    //variables for storing the result of the battle
    public static int playerChoice = 0; // 0 -> rock, 1-> paper, 2-> scissor

    public static int previousResult = 0; // -1 -> lose, 0 -> draw, 1-> win

    //variables for the numbers of monsters' mind
    public static int randomMindId = 0;

    public static int mindElementId = 0;
}
