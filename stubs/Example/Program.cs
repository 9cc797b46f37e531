// The program that starts the game here, in place of Unity and its scene (not Unity's code). It sets
// the game up through Host, plays a plain text script of input from the file named on the command
// line, and prints a line whenever something a player would see changes: the state, an object or a
// drawn label that appears (+name) or goes (-name), a URL opened, the quit. It holds no game logic.
//
// Script lines (a '#' starts a comment; points are fractions of the screen from its bottom left):
//   os windows | os touch        the system to report (before the first action)
//   screen <width> <height>      the screen size (before the first action)
//   prefs <file> [fresh]         the save file; "fresh" starts with none (before the first action)
//   wait <seconds>
//   press <key>                  down one frame, up the next (key names as in KeyCode)
//   hold <key> <seconds>
//   click <x> <y>                a mouse press and release
//   tap <x> <y>                  a touch that begins and ends in place
//   swipe <x1> <y1> <x2> <y2>    a touch, or on Windows a mouse drag, from one point to another
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	static Host host;
	static string lastState = "";
	static HashSet<string> lastVisible = new HashSet<string> ();
	static int lastURLs;

	public static int Main (string[] args)
	{
		if (args.Length != 1) {
			Console.Error.WriteLine ("usage: Example <input script>");
			return 2;
		}
		List<string[]> lines = File.ReadAllLines (args [0])
			.Select (l => (l.Contains ('#') ? l.Substring (0, l.IndexOf ('#')) : l).Trim ())
			.Where (l => l.Length > 0)
			.Select (l => l.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToList ();
		OperatingSystemFamily system = OperatingSystemFamily.Windows;
		string prefs = "playerprefs.txt";
		int width = 1280, height = 720;
		foreach (string[] l in lines) {
			if (l [0] == "os")
				system = l [1] == "windows" ? OperatingSystemFamily.Windows : OperatingSystemFamily.Other;
			else if (l [0] == "screen") {
				width = int.Parse (l [1]);
				height = int.Parse (l [2]);
			} else if (l [0] == "prefs") {
				prefs = l [1];
				if (l.Length > 2 && l [2] == "fresh")
					File.Delete (prefs);
			}
		}
		host = new Host (system, prefs, width, height);
		host.afterFrame = report;
		host.start ();
		// Only changes are printed, so what shows before the first frame is taken as seen.
		lastVisible = new HashSet<string> (host.objects.Where (o => host.visible (o.name)).Select (o => o.name));
		foreach (string[] l in lines) {
			if (Application.hasQuit)
				break;
			switch (l [0]) {
			case "wait":
				host.wait (number (l [1]));
				break;
			case "press":
				host.press (key (l [1]));
				break;
			case "hold":
				host.hold (key (l [1]), number (l [2]));
				break;
			case "click":
				host.click (number (l [1]), number (l [2]));
				break;
			case "tap":
				host.tap (number (l [1]), number (l [2]));
				break;
			case "swipe":
				host.swipe (number (l [1]), number (l [2]), number (l [3]), number (l [4]));
				break;
			case "os":
			case "screen":
			case "prefs":
				break;
			default:
				Console.Error.WriteLine ("unknown script line: " + string.Join (" ", l));
				return 2;
			}
		}
		Console.WriteLine (Application.hasQuit ? "quit" : "end of script");
		return 0;
	}

	static float number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static KeyCode key (string name)
	{
		return (KeyCode)Enum.Parse (typeof(KeyCode), name);
	}

	static void report ()
	{
		string state = string.Format (CultureInfo.InvariantCulture,
			"state={0} scene={1} row={2} col={3} facing={4} HP={5} MP={6} enemyHP={7} stage={8} story={9}/{10} music={11}{12}{13}",
			GameStatus.currentSceneState, GameStatus.currentSceneId, GameStatus.currentCoordinateRow, GameStatus.currentCoordinateCol,
			GameStatus.currentFaceDirection, GameStatus.playerHP, GameStatus.playerMP, GameStatus.enemyHP, GameStatus.currentFightStageId,
			GameStatus.currentStoryId, GameStatus.currentStoryPage, host.musicPlaying (),
			GameStatus.isOnPauseMenu ? " paused" : "", GameStatus.isOnHelpMenu ? " help" : "");
		HashSet<string> visible = new HashSet<string> (host.objects.Where (o => host.visible (o.name)).Select (o => o.name));
		visible.UnionWith (GUI.labels);
		List<string> changes = visible.Except (lastVisible).Select (n => "+" + n)
			.Concat (lastVisible.Except (visible).Select (n => "-" + n)).ToList ();
		for (; lastURLs < Application.openedURLs.Count; lastURLs++)
			changes.Add ("OpenURL " + Application.openedURLs [lastURLs]);
		if (Application.hasQuit)
			changes.Add ("Quit");
		if (state != lastState || changes.Count > 0)
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0,5} {1,7:0.00}s {2} camera={3} {4}",
				Time.frameCount, Time.time, state, host.cameraObject.transform.position, string.Join (" ", changes)).TrimEnd ());
		lastState = state;
		lastVisible = visible;
	}
}
