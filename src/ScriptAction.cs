using UnityEngine;

/// <summary>
/// Turns numbered script events into changes on the shared GameStatus flags and MapBank data, which
/// other components poll each frame to switch scenes, show stories, fade music, play sounds and
/// move props. doScriptAction dispatches an event id plus one argument to scene jumps, stories,
/// fights, revives, prop triggers and music changes. checkFightRound settles one
/// rock-paper-scissors round through calcHP. saveGame and loadGame store and restore progress in
/// PlayerPrefs, and loadGame picks the starting state and music from what was saved.
/// </summary>
public class ScriptAction
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// coef is the argument for the chosen event, such as a scene, story, stage or track id; an id
	/// not handled here changes nothing.
	/// </summary>
	public static void doScriptAction(int id, int coef)
	{
		int a = 0;
		int b = 0;
		switch (id)
		{
		case 1:
			jumpToScene(coef);
			break;
		case 2:
			playStory(coef);
			break;
		case 3:
			break;
		case 4:
			gotoFight(coef);
			break;
		case 5:
			GameStatus.currentSceneState = GameStatus.sceneState.readmind;
			GameStatus.readMindStart = true;
			GameStatus.enemyTransparentStart = true;
			GameStatus.blackInLocked = true;
			GameStatus.hideDamageStart = true;
			break;
		case 6:
			GameStatus.playerHP = GameStatus.playerHPMAX;
			GameStatus.playerMP = GameStatus.playerMPMAX;
			// Enemies are restored only when the current scene id is 0 or 1. The scene's enemyId
			// entries are 1-based stage ids, so an entry of 3 sets enemyExist[2].
			if (GameStatus.currentSceneId <= 1)
			{
				a = 1;
				while (a <= MapBank.myMap.sceneList[GameStatus.currentSceneId].enemyNum)
				{
					GameStatus.enemyExist[MapBank.myMap.sceneList[GameStatus.currentSceneId].enemyId[a - 1] - 1] = true;
					a++;
				}
			}
			if (1 == GameStatus.currentSceneId)
			{
				changeBGM(7);
			}
			// Sets the function flag of every cell in the 10×10 grids of scenes 1 to 4, the same
			// loop resetGame runs.
			a = 1;
			while (a <= RPSConst.maxRows)
			{
				b = 1;
				while (b <= RPSConst.maxCols)
				{
					MapBank.myMap.sceneList[1].cellFunctionExist[a - 1, b - 1] = true;
					MapBank.myMap.sceneList[2].cellFunctionExist[a - 1, b - 1] = true;
					MapBank.myMap.sceneList[3].cellFunctionExist[a - 1, b - 1] = true;
					MapBank.myMap.sceneList[4].cellFunctionExist[a - 1, b - 1] = true;
					b++;
				}
				a++;
			}
			// Re-enters the current scene through case 1, which sets the jump state and the
			// black-in flags.
			doScriptAction(1, GameStatus.currentSceneId);
			break;
		case 7:
			// Revives in place with full HP and MP, track 1 and the reviveatonce state;
			// haveWatchedAD is set so the next saveGame stores 1 for it.
			GameStatus.playerHP = GameStatus.playerHPMAX;
			GameStatus.playerMP = GameStatus.playerMPMAX;
			changeBGM(1);
			GameStatus.currentSceneState = GameStatus.sceneState.reviveatonce;
			GameStatus.haveWatchedAD = true;
			break;
		case 8:
			hideAirwall();
			break;
		case 9:
			GameStatus.signalFallStart = true;
			break;
		case 10:
			GameStatus.finalBossMaskFallStart = true;
			playStory(39);
			break;
		case 11:
			changeBGM(coef);
			break;
		case 12:
			// coef is an int, so after changeVolume clamps it, only 0 or 1 reaches the track
			// volume: 2 becomes 1 and -3 becomes 0.
			changeVolume(coef);
			break;
		}
	}

	/// <summary>
	/// Sets the jump target and currentSceneId together, so code that reads currentSceneId sees the
	/// new scene before the scenejump state is handled.
	/// </summary>
	public static void jumpToScene(int id)
	{
		GameStatus.blackInLocked = true;
		GameStatus.superBlackInLocked = true;
		GameStatus.sceneJumpId = id;
		GameStatus.currentSceneId = id;
		GameStatus.currentSceneState = GameStatus.sceneState.scenejump;
	}

	public static void playStory(int id)
	{
		// The story starts only when the current cell's function flag is still set, when the state
		// isn't walk, or when the story is a wall story; otherwise the call does nothing. Story
		// ids are 1-based into storyList.
		if (MapBank.myMap.sceneList[GameStatus.currentSceneId].cellFunctionExist[GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol] || GameStatus.currentSceneState != GameStatus.sceneState.walk || MapBank.myMap.storyList[id - 1].isWallStory)
		{
			GameStatus.storyStart = true;
			GameStatus.currentStoryId = id;
			GameStatus.currentStoryPage = 1;
			// Only the first page's music and sound start here, and an entry of 0 means none.
			if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].playMusicId[0] > 0)
			{
				changeBGM(MapBank.myMap.storyList[GameStatus.currentStoryId - 1].playMusicId[0]);
			}
			if (MapBank.myMap.storyList[GameStatus.currentStoryId - 1].playSoundId[0] > 0)
			{
				playSound(MapBank.myMap.storyList[GameStatus.currentStoryId - 1].playSoundId[0]);
			}
			GameStatus.currentSceneState = GameStatus.sceneState.showstory;
			if (MapBank.myMap.storyList[id - 1].isBlackTransing[0])
			{
				GameStatus.blackInLocked = true;
				GameStatus.superBlackInLocked = true;
			}
		}
	}

	public static void storyNextPage(int id)
	{
	}

	/// <summary>
	/// Starts a fight only against an enemy still marked present in enemyExist; id is the 1-based
	/// stage id.
	/// </summary>
	public static void gotoFight(int id)
	{
		if (GameStatus.enemyExist[id - 1])
		{
			GameStatus.enemyHP = MapBank.myMap.stageList[id - 1].enemyHP;
			GameStatus.currentFightStageId = id;
			GameStatus.currentSceneState = GameStatus.sceneState.fight;
			// Stage 15 gets track 6 and no save. Every other stage gets track 1 and saves after
			// the state is already fight, so the save records _gamestate 2.
			if (15 == GameStatus.currentFightStageId)
			{
				changeBGM(6);
			}
			else
			{
				changeBGM(1);
				saveGame();
			}
		}
	}

	/// <summary>
	/// Player choice c beats enemy choice e when c is one above e, with 1 beating 3: for example,
	/// enemy 3 and player 1 call calcHP(1). Equal choices draw. A choice outside 1 to 3 calls
	/// nothing, though the state and flags still change.
	/// </summary>
	public static void checkFightRound()
	{
		GameStatus.currentSceneState = GameStatus.sceneState.fightround;
		GameStatus.showRoundResultLocked = true;
		switch (GameStatus.enemyChoice)
		{
		case 1:
			switch (GameStatus.playerChoice)
			{
			case 1:
				calcHP(0);
				break;
			case 2:
				calcHP(1);
				break;
			case 3:
				calcHP(-1);
				break;
			}
			break;
		case 2:
			switch (GameStatus.playerChoice)
			{
			case 1:
				calcHP(-1);
				break;
			case 2:
				calcHP(0);
				break;
			case 3:
				calcHP(1);
				break;
			}
			break;
		case 3:
			switch (GameStatus.playerChoice)
			{
			case 1:
				calcHP(1);
				break;
			case 2:
				calcHP(-1);
				break;
			case 3:
				calcHP(0);
				break;
			}
			break;
		}
		GameStatus.hasReadMindInThisRound = false;
	}

	/// <summary>
	/// result is -1 for a loss, 0 for a draw and 1 for a win. previousMP keeps the MP from before
	/// the round, next to mpBarChangeStart. Example: MP 16 with a maximum of 18 and a win gives 16
	/// + 6 = 22, which is clamped to 18. Any other result changes neither HP nor MP but still sets
	/// the bar flag.
	/// </summary>
	private static void calcHP(int result)
	{
		GameStatus.previousMP = GameStatus.playerMP;
		switch (result)
		{
		case -1:
			GameStatus.playerHP--;
			GameStatus.playerMP += 3;
			GameStatus.previousResult = -1;
			GameStatus.playerGetDamageFlag = true;
			break;
		case 0:
			GameStatus.playerMP += 3;
			GameStatus.previousResult = 0;
			break;
		case 1:
			GameStatus.enemyHP--;
			GameStatus.playerMP += 6;
			GameStatus.previousResult = 1;
			GameStatus.enemyGetDamageFlag = true;
			break;
		}
		if (GameStatus.playerMP > GameStatus.playerMPMAX)
		{
			GameStatus.playerMP = GameStatus.playerMPMAX;
		}
		GameStatus.mpBarChangeStart = true;
	}

	public static void changeBGM(int id)
	{
		// Asking for the track that is already current does nothing, so repeated calls don't
		// restart it. The chosen track of 1 to 7 is flagged to play, clearing a stop still pending
		// for it, and every other track is flagged to stop even if it isn't playing. An id outside
		// 1 to 7 flags all seven to stop.
		if (id != GameStatus.currentBGMId)
		{
			GameStatus.currentBGMId = id;
			for (int a = 1; a <= 7; a++)
			{
				if (a == id)
				{
					GameStatus.musicPlay[a - 1] = true;
					GameStatus.musicStop[a - 1] = false;
				}
				else
				{
					GameStatus.musicStop[a - 1] = true;
				}
			}
			GameStatus.musicStatusChanged = true;
		}
	}

	/// <summary>
	/// Clamps to the range 0 to 1 and sets only the current track's volume, which SoundManager
	/// multiplies by globalVolume. It needs currentBGMId to be from 1 to 7.
	/// </summary>
	public static void changeVolume(float v)
	{
		if (v > 1f)
		{
			v = 1f;
		}
		if (v < 0f)
		{
			v = 0f;
		}
		GameStatus.musicVolume[GameStatus.currentBGMId - 1] = v;
	}

	/// <summary>
	/// id is 1-based into the five sound slots that SoundManager checks each frame.
	/// </summary>
	public static void playSound(int id)
	{
		GameStatus.soundPlayStart[id - 1] = true;
	}

	/// <summary>
	/// Restores the starting values: all 15 enemies present, HP 3, MP 18 and the cell flags of
	/// scenes 1 to 4. It raises reset flags for the airwall, signal, boss mask and story pictures,
	/// ends a round result still on show and leaves the scene and position unchanged.
	/// </summary>
	public static void resetGame()
	{
		GameStatus.isHidingEnemyResetting = true;
		for (int a = 1; a <= RPSConst.enemyNum; a++)
		{
			GameStatus.enemyExist[a - 1] = true;
		}
		GameStatus.playerHP = 3;
		GameStatus.playerMP = 18;
		for (int i = 1; i <= RPSConst.maxRows; i++)
		{
			for (int j = 1; j <= RPSConst.maxCols; j++)
			{
				MapBank.myMap.sceneList[1].cellFunctionExist[i - 1, j - 1] = true;
				MapBank.myMap.sceneList[2].cellFunctionExist[i - 1, j - 1] = true;
				MapBank.myMap.sceneList[3].cellFunctionExist[i - 1, j - 1] = true;
				MapBank.myMap.sceneList[4].cellFunctionExist[i - 1, j - 1] = true;
			}
		}
		GameStatus.airwallResetStart = true;
		GameStatus.airwallHasHidden = false;
		GameStatus.signalResetStart = true;
		GameStatus.signalHasFallen = false;
		GameStatus.gameAtBeginning = true;
		GameStatus.isOnPauseMenu = false;
		GameStatus.finalBossMaskResetStart = true;
		GameStatus.storyPicResetStart = true;
		GameStatus.showRoundResultLocked = false;
	}

	public static void saveGame()
	{
		PlayerPrefs.SetInt("_currentVersion", GameStatus.currentBundleVersion);
		// States other than walk, showstory and fight write nothing here, so an earlier _gamestate
		// value stays.
		switch (GameStatus.currentSceneState)
		{
		case GameStatus.sceneState.walk:
			PlayerPrefs.SetInt("_gamestate", 1);
			break;
		case GameStatus.sceneState.showstory:
			PlayerPrefs.SetInt("_gamestate", 1);
			break;
		case GameStatus.sceneState.fight:
			PlayerPrefs.SetInt("_gamestate", 2);
			break;
		}
		PlayerPrefs.SetInt("_sceneId", GameStatus.currentSceneId);
		PlayerPrefs.SetInt("_row", GameStatus.currentCoordinateRow);
		PlayerPrefs.SetInt("_col", GameStatus.currentCoordinateCol);
		switch (GameStatus.currentFaceDirection)
		{
		case GameStatus.faceDirection.east:
			PlayerPrefs.SetInt("_direction", 0);
			break;
		case GameStatus.faceDirection.south:
			PlayerPrefs.SetInt("_direction", 1);
			break;
		case GameStatus.faceDirection.west:
			PlayerPrefs.SetInt("_direction", 2);
			break;
		case GameStatus.faceDirection.north:
			PlayerPrefs.SetInt("_direction", 3);
			break;
		}
		int enemyExistBits = 0;
		// Packs enemy presence into bits, with enemy a in bit a-1: if enemies 1 and 3 are present,
		// enemyExistBits is 1 | 4 = 5.
		for (int a = 1; a <= RPSConst.enemyNum; a++)
		{
			if (GameStatus.enemyExist[a - 1])
			{
				enemyExistBits |= 1 << a - 1;
			}
		}
		PlayerPrefs.SetInt("_enemyExist", enemyExistBits);
		PlayerPrefs.SetInt("_currentFightStageId", GameStatus.currentFightStageId);
		PlayerPrefs.SetInt("_enemyHP", GameStatus.enemyHP);
		PlayerPrefs.SetInt("_playerHP", GameStatus.playerHP);
		PlayerPrefs.SetInt("_playerMP", GameStatus.playerMP);
		if (GameStatus.haveWatchedAD)
		{
			PlayerPrefs.SetInt("_haveWatchedAD", 1);
		}
		else
		{
			PlayerPrefs.SetInt("_haveWatchedAD", 0);
		}
		if (GameStatus.airwallHasHidden)
		{
			PlayerPrefs.SetInt("_airwallHasHidden", 1);
		}
		else
		{
			PlayerPrefs.SetInt("_airwallHasHidden", 0);
		}
		if (GameStatus.signalHasFallen)
		{
			PlayerPrefs.SetInt("_signalHasFallen", 1);
		}
		else
		{
			PlayerPrefs.SetInt("_signalHasFallen", 0);
		}
	}

	public static void loadGame()
	{
		// With no saved version, or one of 0 or less, a new game starts in scene 1 with story 1.
		if (PlayerPrefs.GetInt("_currentVersion") <= 0 || !PlayerPrefs.HasKey("_currentVersion"))
		{
			GameStatus.gameAtBeginning = true;
			GameStatus.currentSceneId = 1;
			playStory(1);
			return;
		}
		// A save whose version is 2 or lower and whose scene is 0 or 1 also restarts from story 1.
		if (PlayerPrefs.GetInt("_currentVersion") <= 2 && PlayerPrefs.GetInt("_sceneId") <= 1)
		{
			GameStatus.gameAtBeginning = true;
			GameStatus.currentSceneId = 1;
			playStory(1);
			return;
		}
		// Cleared on every load, so playStory's cell check fails at that cell of scene 1. Cell
		// [5,3] is cleared only when enemy 1 is gone.
		MapBank.myMap.sceneList[1].cellFunctionExist[7, 3] = false;
		GameStatus.currentSceneId = PlayerPrefs.GetInt("_sceneId");
		GameStatus.currentCoordinateRow = PlayerPrefs.GetInt("_row");
		GameStatus.currentCoordinateCol = PlayerPrefs.GetInt("_col");
		// Maps the stored direction to a facing and camera yaw: east 90°, south 180°, west 270°,
		// north 0°. Any other value keeps the current facing.
		switch (PlayerPrefs.GetInt("_direction"))
		{
		case 0:
			GameStatus.currentFaceDirection = GameStatus.faceDirection.east;
			GameStatus.currentCameraRotation = Quaternion.Euler(0f, 90f, 0f);
			break;
		case 1:
			GameStatus.currentFaceDirection = GameStatus.faceDirection.south;
			GameStatus.currentCameraRotation = Quaternion.Euler(0f, 180f, 0f);
			break;
		case 2:
			GameStatus.currentFaceDirection = GameStatus.faceDirection.west;
			GameStatus.currentCameraRotation = Quaternion.Euler(0f, 270f, 0f);
			break;
		case 3:
			GameStatus.currentFaceDirection = GameStatus.faceDirection.north;
			GameStatus.currentCameraRotation = Quaternion.Euler(0f, 0f, 0f);
			break;
		}
		// Reverses saveGame's bit packing: a stored 5 marks enemies 1 and 3 present and all others
		// absent.
		int enemyExistBits = PlayerPrefs.GetInt("_enemyExist");
		for (int a = 1; a <= RPSConst.enemyNum; a++)
		{
			if ((enemyExistBits & (1 << a - 1)) == 0)
			{
				GameStatus.enemyExist[a - 1] = false;
			}
			else
			{
				GameStatus.enemyExist[a - 1] = true;
			}
		}
		if (!GameStatus.enemyExist[0])
		{
			MapBank.myMap.sceneList[1].cellFunctionExist[5, 3] = false;
		}
		GameStatus.currentFightStageId = PlayerPrefs.GetInt("_currentFightStageId");
		GameStatus.enemyHP = PlayerPrefs.GetInt("_enemyHP");
		GameStatus.playerHP = PlayerPrefs.GetInt("_playerHP");
		GameStatus.playerMP = PlayerPrefs.GetInt("_playerMP");
		if (1 == PlayerPrefs.GetInt("_haveWatchedAD"))
		{
			GameStatus.haveWatchedAD = true;
		}
		else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Windows)
		{
			GameStatus.haveWatchedAD = true;
		}
		else
		{
			GameStatus.haveWatchedAD = true;
		}
		if (1 == PlayerPrefs.GetInt("_airwallHasHidden"))
		{
			GameStatus.airwallHasHidden = true;
			GameStatus.airwallHideStart = true;
		}
		else
		{
			GameStatus.airwallHasHidden = false;
		}
		if (1 == PlayerPrefs.GetInt("_signalHasFallen"))
		{
			GameStatus.signalHasFallen = true;
			GameStatus.signalFallStart = true;
		}
		else
		{
			GameStatus.signalHasFallen = false;
		}
		// A stored 1 resumes walking with the scene's music, and a stored 2 resumes in preprefight
		// with track 1. Any other value leaves the state as it was.
		if (1 == PlayerPrefs.GetInt("_gamestate"))
		{
			GameStatus.currentSceneState = GameStatus.sceneState.walk;
			switch (GameStatus.currentSceneId)
			{
			case 1:
				changeBGM(7);
				// In scene 1, while enemy 2 is present, a player at row 3 in a column below 3 is
				// moved to column 3.
				if (GameStatus.enemyExist[1] && 3 == GameStatus.currentCoordinateRow && GameStatus.currentCoordinateCol < 3)
				{
					GameStatus.currentCoordinateCol = 3;
				}
				break;
			case 2:
				changeBGM(3);
				break;
			case 3:
				changeBGM(4);
				break;
			case 4:
				// Scene 4 picks its track by column: column 2 or less plays track 3, and any
				// higher column plays track 5.
				if (GameStatus.currentCoordinateCol <= 2)
				{
					changeBGM(3);
				}
				else
				{
					changeBGM(5);
				}
				break;
			}
		}
		else if (2 == PlayerPrefs.GetInt("_gamestate"))
		{
			// Stage 2's fight always resumes at row 3, column 2, facing west, whatever position
			// was stored.
			if (2 == GameStatus.currentFightStageId)
			{
				GameStatus.currentCoordinateRow = 3;
				GameStatus.currentCoordinateCol = 2;
				GameStatus.currentFaceDirection = GameStatus.faceDirection.west;
				GameStatus.currentCameraRotation = Quaternion.Euler(0f, 270f, 0f);
			}
			GameStatus.currentSceneState = GameStatus.sceneState.preprefight;
			changeBGM(1);
		}
		// Each load that restores a save ends by raising the black-in flags and asking for the
		// enemy sprites to be loaded again.
		GameStatus.blackInLocked = true;
		GameStatus.superBlackInLocked = true;
		GameStatus.isLoadingEnemySprite = true;
	}

	public static void hideAirwall()
	{
		GameStatus.airwallHideStart = true;
	}
}
