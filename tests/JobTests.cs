// One test for each job of ../shared/JOBS.md, played through the game as the example joins it.
using System.Linq;
using UnityEngine;
using Xunit;
using S = GameStatus.sceneState;

/// <summary>
/// Each test builds its own Play, whose save file is deleted on Dispose. The game's state lives in
/// static GameStatus fields, and Play's assembly attribute runs the tests one at a time, so they
/// cannot disturb each other.
/// </summary>
public class JobTests
{
	[Fact]
	public void startUpGoesFromInitializationThroughTheLogoToTheTitleWithMusic ()
	{
		using (Play p = new Play ()) {
			// One idle frame is needed before the first check: the game is still in
			// initialization, and only after two more seconds does it reach the logo.
			p.host.idle ();
			Assert.Equal (S.initialization, Play.state);
			p.host.wait (2);
			Assert.Equal (S.logo, Play.state);
			Assert.True (p.host.visible ("Turnandmove.logo"));
			// toTitle waits up to seven seconds for the title, where track 1 is playing.
			p.toTitle ();
			Assert.Equal (1, p.host.musicPlaying ());
		}
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void titleSpinsTheCameraAndShowsItsSpritesWithTipsOnlyOnWindows (bool windows)
	{
		using (Play p = new Play (windows)) {
			// The title is reached within seven seconds. The extra idle frame gives the camera a
			// rotation to compare against half a second later.
			Assert.True (p.host.until (() => Play.state == S.title, 7));
			p.host.idle ();
			Quaternion before = p.host.cameraObject.transform.rotation;
			p.host.wait (0.5f);
			Assert.NotEqual (before, p.host.cameraObject.transform.rotation);
			Assert.True (p.host.visible ("TitleShowing"));
			Assert.True (p.host.visible ("ChangingResolution"));
			// TitleTipsShowing is visible exactly when the host reports Windows, while the other
			// two sprites show on both platforms.
			Assert.Equal (windows, p.host.visible ("TitleTipsShowing"));
		}
	}

	[Fact]
	public void authorInfoOpensItsLinksAndGoesBack ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			// Space on the title opens author info. Q, W and T each open a link, and the three
			// URLs must all differ.
			p.host.press (KeyCode.Space);
			Assert.Equal (S.authorinfo, Play.state);
			p.host.press (KeyCode.Q);
			p.host.press (KeyCode.W);
			p.host.press (KeyCode.T);
			Assert.Equal (3, Application.openedURLs.Distinct ().Count ());
			p.host.press (KeyCode.Backspace);
			Assert.Equal (S.title, Play.state);
			// A click at (0.62, 0.25) on the title opens author info, just as Space does.
			p.host.click (0.62f, 0.25f);
			Assert.Equal (S.authorinfo, Play.state);
		}
	}

	[Fact]
	public void newGameStartsStoryOneAndContinueRestoresTheSave ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			// A click at (0.38, 0.2) is the new-game spot, the same one toWalk taps.
			p.host.click (0.38f, 0.2f);
			Assert.Equal (S.showstory, Play.state);
			Assert.Equal (1, GameStatus.currentStoryId);
			Assert.Equal (1, GameStatus.currentSceneId);
			// Finishing story 1 ends in walk, and one step north saves row 6. The second Play
			// shares p.prefs, so Return on its title continues from that save.
			p.finishStory ();
			p.step (KeyCode.W);
			using (Play again = new Play (true, p.prefs)) {
				again.toTitle ();
				again.host.press (KeyCode.Return);
				again.host.wait (2);
				Assert.Equal (S.walk, Play.state);
				Assert.Equal (new[] { 1, 6, 3 }, new[] { GameStatus.currentSceneId, GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol });
				Assert.Equal (7, again.host.musicPlaying ());
				// The restored camera sits 19.2 units further along z than scene 1's start
				// position, compared to two decimal places.
				Assert.Equal (MapBank.myMap.sceneList [1].startPosition.z + 19.2f, again.host.cameraObject.transform.position.z, 2);
			}
		}
	}

	[Fact]
	public void storyTurnsPagesWithTheirPicturesAndMusic ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			// Within the second in which the title's music fades the other tracks out.
			p.host.wait (0.2f);
			// With a fresh save, Return on the title starts the story. Page 1's picture and track
			// 2 are checked after three and a half seconds.
			p.host.press (KeyCode.Return);
			p.host.wait (3.5f);
			Assert.True (p.host.visible ("StoryManager.storyPicList1"));
			Assert.Equal (2, p.host.musicPlaying ());
			p.host.press (KeyCode.Space);
			// Space moves to page 2 at once, but its picture only takes over from page 1's after a
			// further two and a half seconds.
			Assert.Equal (2, GameStatus.currentStoryPage);
			p.host.wait (2.5f);
			Assert.True (p.host.visible ("StoryManager.storyPicList2"));
			Assert.False (p.host.visible ("StoryManager.storyPicList1"));
		}
	}

	[Fact]
	public void walkingTurnsStepsAndGivesMP ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			// MP is set to 10 so the one-point gain from a step is exact: 10 becomes 11. The new
			// row is also saved under "_row".
			GameStatus.playerMP = 10;
			p.step (KeyCode.W);
			Assert.Equal (6, GameStatus.currentCoordinateRow);
			Assert.Equal (11, GameStatus.playerMP);
			Assert.Equal (6, PlayerPrefs.GetInt ("_row"));
			// A turns to face west without moving, and D then turns back to north.
			p.step (KeyCode.A);
			Assert.Equal (GameStatus.faceDirection.west, GameStatus.currentFaceDirection);
			p.step (KeyCode.D);
			Assert.Equal (GameStatus.faceDirection.north, GameStatus.currentFaceDirection);
		}
	}

	[Fact]
	public void cellClickAndSpacePlayTheCellsEventForTheFacing ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			// From row 6, a click at (0.5, 0.6) plays the event of the cell ahead, which is story
			// 3.
			p.host.click (0.5f, 0.6f);
			Assert.Equal (S.showstory, Play.state);
			Assert.Equal (3, GameStatus.currentStoryId);
			p.finishStory ();
			// The story id is cleared to 0 so the next assertion can only pass if Return plays
			// story 3 again.
			GameStatus.currentStoryId = 0;
			p.host.press (KeyCode.Return);
			Assert.Equal (3, GameStatus.currentStoryId);
		}
	}

	[Fact]
	public void sceneJumpPlacesTheCameraSavesAndFiresTheArrivalCell ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			p.host.press (KeyCode.Return);
			// finishStory stops as soon as the state becomes scenejump. After 1.2 seconds the
			// camera is at the start position, scene 1 is saved, and the arrival cell starts story
			// 2.
			p.finishStory (S.scenejump);
			p.host.wait (1.2f);
			Assert.Equal (MapBank.myMap.sceneList [1].startPosition, p.host.cameraObject.transform.position);
			Assert.Equal (1, PlayerPrefs.GetInt ("_sceneId"));
			Assert.Equal (S.showstory, Play.state);
			Assert.Equal (2, GameStatus.currentStoryId);
		}
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void wonFightRemovesTheEnemyAndSaves (bool withAfterEvent)
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			if (withAfterEvent)
				MapBank.myMap.stageList [0].afterEventFunctionId = 8;
			// Two steps north from the start lead into fight stage 1.
			p.step (KeyCode.W);
			p.step (KeyCode.W);
			Assert.Equal (S.fight, Play.state);
			Assert.Equal (1, GameStatus.currentFightStageId);
			int hp = GameStatus.enemyHP;
			// The pressed key beats the enemy's choice: 3 gets Q (1), 1 gets W (2), and 2 gets E
			// (3). That is why the enemy loses exactly one HP.
			p.host.press (GameStatus.enemyChoice == 3 ? KeyCode.Q : GameStatus.enemyChoice == 1 ? KeyCode.W : KeyCode.E);
			p.host.wait (0.5f);
			Assert.Equal (hp - 1, GameStatus.enemyHP);
			Assert.Contains (p.host.objects, o => o.name.StartsWith ("FightRoundMy") && p.host.visible (o.name));
			Assert.Contains (p.host.objects, o => o.name.StartsWith ("FightRoundEnemy") && p.host.visible (o.name));
			// hp > 1 shows the fight lasted beyond the round won above before fight(true) ended it
			// back in walk.
			p.fight (true);
			Assert.Equal (S.walk, Play.state);
			Assert.True (hp > 1);
			p.host.wait (2);
			Assert.False (GameStatus.enemyExist [0]);
			// Enemy 0 is saved as bit 0 of "_enemyExist". Two seconds after the win, its sprite
			// has faded to alpha 0.
			Assert.Equal (0, PlayerPrefs.GetInt ("_enemyExist") & 1);
			Assert.Equal (0f, p.host.get<EnemyManager> ().enemyList [0].GetComponent<SpriteRenderer> ().color.a);
			Assert.Equal (withAfterEvent ? 13 : 1, p.host.find ("AirwallManager.airwallList9").layer);
		}
	}

	[Fact]
	public void readMindSpendsSixMPToShowHintsAndNeedsSix ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			p.step (KeyCode.W);
			// Reading the mind costs 6 MP: 10 becomes 4. Hints show after 1.6 seconds, and the
			// fight resumes within six seconds.
			p.host.until (() => Play.state == S.fight, 3);
			GameStatus.playerMP = 10;
			p.host.press (KeyCode.R);
			Assert.Equal (S.readmind, Play.state);
			Assert.Equal (4, GameStatus.playerMP);
			p.host.wait (1.6f);
			Assert.Contains (p.host.objects, o => o.name.StartsWith ("ReadMindManager.mindElementList") && p.host.visible (o.name));
			Assert.True (p.host.until (() => Play.state == S.fight, 6));
			// With 4 MP, R does nothing to the state or MP and only shows the MPLack notice.
			p.host.press (KeyCode.R);
			Assert.Equal (S.fight, Play.state);
			Assert.Equal (4, GameStatus.playerMP);
			p.host.wait (0.5f);
			Assert.True (p.host.visible ("MPLack"));
		}
	}

	[Fact]
	public void defeatShowsGameOverAndRetryRestoresHPAndTheScene ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			p.step (KeyCode.W);
			// A lost fight passes through pregameover and reaches gameover within five seconds.
			// Two seconds later the buttons are shown.
			p.fight (false);
			Assert.Equal (S.pregameover, Play.state);
			Assert.True (p.host.until (() => Play.state == S.gameover, 5));
			p.host.wait (2);
			Assert.Contains (p.host.objects, o => o.name.StartsWith ("GameOverUI.btnList") && p.host.visible (o.name));
			// The retry button at (0.42, 0.35) starts a scene jump, with HP back at 3 and enemy 0
			// back in place.
			p.host.click (0.42f, 0.35f);
			Assert.Equal (S.scenejump, Play.state);
			Assert.Equal (3, GameStatus.playerHP);
			Assert.True (GameStatus.enemyExist [0]);
		}
	}

	// No ad service is rebuilt here, so the test plays its part: an unwatched ad, then one that was watched.
	[Fact]
	public void adButtonWithoutAnAdShowsTheNoticeAndAWatchedAdRevivesInPlace ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			p.step (KeyCode.W);
			p.fight (false);
			p.host.until (() => Play.state == S.gameover, 5);
			// With no ad watched, the ad button at (0.6, 0.35) only shows AdvertisementLack.
			GameStatus.haveWatchedAD = false;
			p.host.click (0.6f, 0.35f);
			p.host.wait (0.5f);
			Assert.True (p.host.visible ("AdvertisementLack"));
			// Setting afteradvertisement by hand stands for a finished ad. The click at (0.5, 0.4)
			// then revives in place, back into stage 1's fight with 3 HP.
			GameStatus.currentSceneState = S.afteradvertisement;
			p.host.click (0.5f, 0.4f);
			Assert.Equal (S.reviveatonce, Play.state);
			Assert.True (p.host.until (() => Play.state == S.fight, 10));
			Assert.Equal (3, GameStatus.playerHP);
			Assert.Equal (1, GameStatus.currentFightStageId);
		}
	}

	// Restarts by key, then by the menu's button, each within the second after story 2's last page.
	[Fact]
	public void pauseMenuRestartsAndQuits ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			p.host.press (KeyCode.Return);
			foreach (bool byKey in new[] { true, false }) {
				// Return is pressed every thirtieth frame to turn pages until story 2's last page
				// is reached, within sixty seconds.
				Assert.True (p.host.until (() => {
					if (Time.frameCount % 30 == 0)
						p.host.press (KeyCode.Return);
					return GameStatus.storyEnd && GameStatus.currentStoryId == 2;
				}, 60));
				// Escape opens the pause menu. R, or a click at (0.5, 0.3), restarts and closes
				// it, and after 1.5 seconds story 1 plays again.
				p.host.press (KeyCode.Escape);
				Assert.True (GameStatus.isOnPauseMenu);
				if (byKey)
					p.host.press (KeyCode.R);
				else
					p.host.click (0.5f, 0.3f);
				Assert.False (GameStatus.isOnPauseMenu);
				p.host.wait (1.5f);
				Assert.Equal (S.showstory, Play.state);
				Assert.Equal (1, GameStatus.currentStoryId);
			}
			// A click at (0.95, 0.9) also opens the pause menu, where Q quits the application.
			p.host.click (0.95f, 0.9f);
			Assert.True (GameStatus.isOnPauseMenu);
			p.host.press (KeyCode.Q);
			Assert.True (Application.hasQuit);
		}
	}

	[Fact]
	public void helpMenuShowsItsPictureOpensLinksAndCloses ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			// F1 toggles the help menu. Its picture shows after one second, and T opens exactly
			// one URL.
			p.host.press (KeyCode.F1);
			Assert.True (GameStatus.isOnHelpMenu);
			p.host.wait (1);
			Assert.True (p.host.visible ("HelpMenu.helpmenuList1"));
			p.host.press (KeyCode.T);
			Assert.Single (Application.openedURLs);
			p.host.press (KeyCode.F1);
			Assert.False (GameStatus.isOnHelpMenu);
		}
	}

	[Fact]
	public void muteSilencesTheMusicAndSwapsTheSoundButton ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			// M sets track 6's volume to 0 and swaps the sound button's sprite. A click at (0.84,
			// 0.9) restores the volume to 1 and the first sprite.
			p.host.press (KeyCode.M);
			Assert.Equal (0f, p.host.get<SoundManager> ().musicList [6].GetComponent<AudioSource> ().volume);
			Assert.True (p.host.visible ("SystemBtns.soundBtnList2"));
			Assert.False (p.host.visible ("SystemBtns.soundBtnList1"));
			p.host.click (0.84f, 0.9f);
			p.host.idle ();
			Assert.Equal (1f, p.host.get<SoundManager> ().musicList [6].GetComponent<AudioSource> ().volume);
			Assert.True (p.host.visible ("SystemBtns.soundBtnList1"));
		}
	}

	[Fact]
	public void escapeQuitsFromTheTitleAndGoesBackFromAuthorInfo ()
	{
		using (Play p = new Play ()) {
			p.toTitle ();
			// Escape steps back from author info to the title, and a second Escape on the title
			// quits.
			p.host.press (KeyCode.Space);
			p.host.press (KeyCode.Escape);
			Assert.Equal (S.title, Play.state);
			p.host.press (KeyCode.Escape);
			Assert.True (Application.hasQuit);
		}
	}

	[Fact]
	public void propsFallAndHideAndARestartPutsThemBack ()
	{
		using (Play p = new Play ()) {
			p.toWalk ();
			p.step (KeyCode.W);
			Vector3 mask = p.host.find ("MaskManager.maskList1").transform.localPosition;
			// Actions 8, 9 and 10 hide the wall, drop the signal, move the mask and leave story 39
			// current. The restart through the pause menu puts all three props back after one
			// frame.
			ScriptAction.doScriptAction (8, 0);
			ScriptAction.doScriptAction (9, 0);
			ScriptAction.doScriptAction (10, 0);
			p.host.wait (2.5f);
			Assert.Equal (13, p.host.find ("AirwallManager.airwallList9").layer);
			Assert.NotEqual (Quaternion.identity, p.host.find ("SignalManager").transform.rotation);
			Assert.NotEqual (mask, p.host.find ("MaskManager.maskList1").transform.localPosition);
			Assert.Equal (39, GameStatus.currentStoryId);
			p.host.press (KeyCode.Escape);
			p.host.press (KeyCode.R);
			p.host.idle ();
			Assert.Equal (1, p.host.find ("AirwallManager.airwallList9").layer);
			Assert.Equal (Quaternion.identity, p.host.find ("SignalManager").transform.rotation);
			Assert.Equal (mask, p.host.find ("MaskManager.maskList1").transform.localPosition);
			// Action 10 is restarted half a second in. After two more seconds the mask is still at
			// its start, so the move does not carry on past the restart.
			ScriptAction.doScriptAction (10, 0);
			p.host.wait (0.5f);
			p.host.press (KeyCode.Escape);
			p.host.press (KeyCode.R);
			p.host.wait (2);
			Assert.Equal (mask, p.host.find ("MaskManager.maskList1").transform.localPosition);
		}
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void versionLabelIsDrawnWithTheHelpMenuOnWindowsOnly (bool windows)
	{
		using (Play p = new Play (windows)) {
			p.toTitle ();
			// One idle frame with the help menu open draws exactly one GUI label on Windows, and
			// none elsewhere.
			GameStatus.isOnHelpMenu = true;
			p.host.idle ();
			Assert.Equal (windows, GUI.labels.Count == 1);
		}
	}

	[Fact]
	public void abcfunSetsItsSharedValue ()
	{
		// abc is cleared first, so the assertion shows abcfun set it to 1.
		OutFolderTest.abc = 0;
		OutFolderTest.abcfun ();
		Assert.Equal (1, OutFolderTest.abc);
	}
}
