// Test helper: one game set up as the example sets it up (through Host), with its own save file.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly Host host;
	public readonly string prefs;

	public Play (bool windows = true, string prefsPath = null)
	{
		prefs = prefsPath ?? Path.Combine (Path.GetTempPath (), "rps-test-" + Guid.NewGuid () + ".txt");
		host = new Host (windows ? OperatingSystemFamily.Windows : OperatingSystemFamily.Other, prefs, 1280, 720);
		host.start ();
	}

	public static GameStatus.sceneState state { get { return GameStatus.currentSceneState; } }

	public void toTitle ()
	{
		Assert.True (host.until (() => state == GameStatus.sceneState.title, 7));
	}

	// Turns pages with a tap (a click on Windows) until the story is over and the game is in the given state.
	public void finishStory (GameStatus.sceneState next = GameStatus.sceneState.walk)
	{
		Assert.True (host.until (() => {
			if (state == GameStatus.sceneState.showstory && Time.frameCount % 30 == 0)
				host.tap (0.5f, 0.5f);
			return state == next;
		}, 60));
	}

	// A new game, through story 1 and story 2, standing at row 7, column 3 of scene 1.
	public void toWalk ()
	{
		toTitle ();
		host.tap (0.38f, 0.2f);
		finishStory ();
		host.wait (0.5f);
	}

	public void step (KeyCode key)
	{
		host.hold (key, 0.1f);
		host.wait (1.5f);
	}

	// Plays rounds, choosing the winning or the losing answer to the enemy's choice, until the fight ends.
	public void fight (bool win)
	{
		Assert.True (host.until (() => {
			if (state == GameStatus.sceneState.fight) {
				int choice = win ? GameStatus.enemyChoice % 3 + 1 : (GameStatus.enemyChoice + 1) % 3 + 1;
				host.press (choice == 1 ? KeyCode.Q : choice == 2 ? KeyCode.W : KeyCode.E);
			}
			return state != GameStatus.sceneState.fight && state != GameStatus.sceneState.fightround
				&& state != GameStatus.sceneState.prefight && state != GameStatus.sceneState.preprefight;
		}, 120));
	}

	public void Dispose ()
	{
		File.Delete (prefs);
	}
}
