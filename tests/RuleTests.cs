// The rules that the jobs rest on, and the game played through from the new game to its end.
using UnityEngine;
using Xunit;
using S = GameStatus.sceneState;

public class RuleTests
{
	/// <summary>
	/// Choices 1, 2 and 3 are rock, paper and scissors. Each case starts from 3 player HP, 2 enemy
	/// HP and 4 MP: a win gives 3, 1, 10, a loss 2, 2, 7, and a draw keeps the HP at 3, 2 with 7
	/// MP.
	/// </summary>
	[Theory]
	[InlineData (1, 2, 3, 1, 10)]   // paper beats rock: the enemy loses one HP, MP +6
	[InlineData (3, 1, 3, 1, 10)]   // rock beats scissors
	[InlineData (1, 3, 2, 2, 7)]    // scissors lose to rock: the player loses one HP, MP +3
	[InlineData (2, 2, 3, 2, 7)]    // a draw: MP +3 only
	public void fightRoundSettlesWinLossAndDraw (int enemy, int player, int playerHP, int enemyHP, int mp)
	{
		using (Play p = new Play ()) {
			GameStatus.playerHP = 3;
			GameStatus.enemyHP = 2;
			GameStatus.playerMP = 4;
			GameStatus.enemyChoice = enemy;
			GameStatus.playerChoice = player;
			// checkFightRound settles the round directly, without input, and always leaves the
			// state at fightround.
			ScriptAction.checkFightRound ();
			Assert.Equal (new[] { playerHP, enemyHP, mp }, new[] { GameStatus.playerHP, GameStatus.enemyHP, GameStatus.playerMP });
			Assert.Equal (S.fightround, Play.state);
		}
	}

	[Fact]
	public void winningAtFullMPStaysAtTheMaximum ()
	{
		using (Play p = new Play ()) {
			GameStatus.enemyChoice = 1;
			GameStatus.playerChoice = 2;
			// A win from 16 MP would give 22, but MP stays at 18.
			GameStatus.playerMP = 16;
			ScriptAction.checkFightRound ();
			Assert.Equal (18, GameStatus.playerMP);
		}
	}

	[Fact]
	public void saveAndLoadKeepScenePlaceFacingEnemiesAndProps ()
	{
		using (Play p = new Play ()) {
			GameStatus.currentSceneState = S.walk;
			GameStatus.currentSceneId = 3;
			GameStatus.currentCoordinateRow = 4;
			GameStatus.currentCoordinateCol = 3;
			GameStatus.currentFaceDirection = GameStatus.faceDirection.east;
			// Enemies 0 and 2 are removed, while 1 and 14 must come back still present.
			GameStatus.enemyExist [0] = false;
			GameStatus.enemyExist [2] = false;
			GameStatus.playerHP = 2;
			GameStatus.playerMP = 7;
			GameStatus.airwallHasHidden = true;
			GameStatus.signalHasFallen = true;
			ScriptAction.saveGame ();
			using (Play again = new Play (true, p.prefs)) {
				ScriptAction.loadGame ();
				Assert.Equal (new[] { 3, 4, 3, 2, 7 }, new[] { GameStatus.currentSceneId, GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol, GameStatus.playerHP, GameStatus.playerMP });
				Assert.Equal (GameStatus.faceDirection.east, GameStatus.currentFaceDirection);
				Assert.Equal (new[] { false, true, false, true }, new[] { GameStatus.enemyExist [0], GameStatus.enemyExist [1], GameStatus.enemyExist [2], GameStatus.enemyExist [14] });
				// The saved hidden and fallen flags come back as start flags, and the walk state
				// loads with BGM 4 for scene 3.
				Assert.True (GameStatus.airwallHideStart && GameStatus.signalFallStart);
				Assert.Equal (S.walk, Play.state);
				Assert.Equal (4, GameStatus.currentBGMId);
			}
		}
	}

	[Fact]
	public void aSavedFightComesBackBeforeItsStartAndStageTwoAtItsCell ()
	{
		using (Play p = new Play ()) {
			// A fight saved at row 5 with stage 2 loads as preprefight at row 3, column 2, facing
			// west: the stage's own cell, not the saved row.
			GameStatus.currentSceneState = S.fight;
			GameStatus.currentSceneId = 1;
			GameStatus.currentCoordinateRow = 5;
			GameStatus.currentFightStageId = 2;
			ScriptAction.saveGame ();
			using (Play again = new Play (true, p.prefs)) {
				ScriptAction.loadGame ();
				Assert.Equal (S.preprefight, Play.state);
				Assert.Equal (new[] { 3, 2 }, new[] { GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol });
				Assert.Equal (GameStatus.faceDirection.west, GameStatus.currentFaceDirection);
			}
		}
	}

	[Fact]
	public void aWallStopsTheStepAndGivesNoMP ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			// A turns west from row 7, column 3. The step that follows meets a wall, leaving the
			// place unchanged and MP at 10.
			p.step (KeyCode.A);
			GameStatus.playerMP = 10;
			p.step (KeyCode.W);
			Assert.Equal (new[] { 7, 3, 10 }, new[] { GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol, GameStatus.playerMP });
		}
	}

	[Fact]
	public void onTouchASwipeTurnsAndATapSteps ()
	{
		// On a non-Windows host, a swipe from left to right turns west and the reverse swipe turns
		// back. A tap at (0.5, 0.3) then steps from row 7 to row 6.
		using (Play p = new Play (false)) {
			p.toWalk ();
			p.host.swipe (0.3f, 0.5f, 0.7f, 0.5f);
			p.host.wait (1.5f);
			Assert.Equal (GameStatus.faceDirection.west, GameStatus.currentFaceDirection);
			p.host.swipe (0.7f, 0.5f, 0.3f, 0.5f);
			p.host.wait (1.5f);
			p.host.tap (0.5f, 0.3f);
			p.host.wait (1.5f);
			Assert.Equal (new[] { 6, 3 }, new[] { GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol });
		}
	}

	[Fact]
	public void aCellStoryIsToldOnce ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			// Two left turns face south, so the last step returns to row 7, the arrival cell whose
			// story was already told. The state stays walk.
			p.step (KeyCode.A);
			p.step (KeyCode.A);
			p.step (KeyCode.W);
			Assert.Equal (7, GameStatus.currentCoordinateRow);
			Assert.Equal (S.walk, Play.state);
		}
	}

	[Fact]
	public void aFightStoryEndsInItsFight ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			// Story 4, played by hand, ends in fight stage 3.
			ScriptAction.playStory (4);
			p.finishStory (S.fight);
			Assert.Equal (3, GameStatus.currentFightStageId);
		}
	}

	// The round's two seconds run out after the restart without bringing the fight back.
	[Fact]
	public void aRestartDuringARoundStaysOnStoryOne ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			p.step (KeyCode.W);
			// Q opens a round. The click at (0.95, 0.9) opens the pause menu and R restarts, and
			// 2.5 seconds later story 1 is still playing.
			p.host.press (KeyCode.Q);
			Assert.Equal (S.fightround, Play.state);
			p.host.click (0.95f, 0.9f);
			p.host.press (KeyCode.R);
			p.host.wait (2.5f);
			Assert.Equal (S.showstory, Play.state);
			Assert.Equal (1, GameStatus.currentStoryId);
		}
	}

	// Plays to the end, always answering the enemy's choice with the one that beats it.
	[Fact]
	public void aNewGameWalksThroughEveryFightToTheLastStory ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			// Each string is one scene's moves: W steps, A and D turn. After each move the inner
			// loop pages stories with Space and wins fights, until the state is walk or the game
			// quits.
			string[] route = { "WWWWAWW", "WWWWDWW", "WWWWWW", "WWDWWWWAW" };
			int endingMusic = 0;
			for (int scene = 1; scene <= 4; scene++) {
				Assert.Equal (scene, GameStatus.currentSceneId);
				foreach (char move in route [scene - 1]) {
					p.step (move == 'W' ? KeyCode.W : move == 'A' ? KeyCode.A : KeyCode.D);
					while (Play.state != S.walk && !Application.hasQuit) {
						if (Play.state == S.showstory) {
							if (GameStatus.currentStoryId == 40)
								endingMusic = p.host.musicPlaying ();
							p.host.press (KeyCode.Space);
						}
						else if (Play.state == S.fight)
							p.fight (true);
						p.host.wait (0.5f);
					}
				}
			}
			Assert.True (Application.hasQuit);
			Assert.Equal (40, GameStatus.currentStoryId);
			// The win's track and the last story's track are asked for in the same frame.
			Assert.Equal (7, endingMusic);
			// The listed numbers are 1-based and are indexed as removed - 1. Enemies 3, 7, 11 and
			// 15 are not checked.
			foreach (int removed in new[] { 1, 2, 4, 5, 6, 8, 9, 10, 12, 13, 14 })
				Assert.False (GameStatus.enemyExist [removed - 1]);
		}
	}
}
