// The part of the Unity scene that this console program plays (not Unity's code): it creates the game
// objects, puts every MonoBehaviour of src/ on one of them, fills their public fields with blank
// placeholder objects, then calls Start once and Update and OnGUI every frame in a fixed order,
// feeding each frame's input to the engine stand-in. All game behaviour stays in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	public const float frameTime = 1f / 30f;

	public readonly GameObject cameraObject;
	public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	// Every object the host made, by name, in the order made.
	public readonly List<GameObject> objects = new List<GameObject> ();
	// Called after every frame, for the program to look at what changed.
	public Action afterFrame;

	// The shared state as the game first loads it, put back for every new Host as a new process would have it.
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(GameStatus)
		.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => copy (f.GetValue (null)));

	static object copy (object value)
	{
		Array array = value as Array;
		return array == null ? value : array.Clone ();
	}

	// Starts as a freshly loaded game: the shared state is set back to its first values, the
	// save file is the one at prefsPath, and the system reported is the one given.
	public Host (OperatingSystemFamily system, string prefsPath, int screenWidth, int screenHeight)
	{
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
			first.Key.SetValue (null, copy (first.Value));
		MapBank.myMap = new Map ();
		SystemInfo.operatingSystemFamily = system;
		PlayerPrefs.filePath = prefsPath;
		Screen.SetResolution (screenWidth, screenHeight, false);
		Time.deltaTime = 0;
		Time.time = 0;
		Time.frameCount = 0;
		Application.openedURLs.Clear ();
		Application.hasQuit = false;
		GUI.labels.Clear ();
		Input.setFrame (new KeyCode[0], false, new Vector3 (), null);
		Input.setFrame (new KeyCode[0], false, new Vector3 (), null);

		cameraObject = make ("MainCamera");
		cameraObject.AddComponent<Camera> ();
		Type[] types = typeof(Turnandmove).Assembly.GetTypes ()
			.Where (t => t.IsSubclassOf (typeof(MonoBehaviour)))
			.OrderBy (t => t == typeof(Turnandmove) ? "" : t.Name, StringComparer.Ordinal).ToArray ();
		foreach (Type type in types) {
			GameObject owner = type == typeof(Turnandmove) ? cameraObject : make (type.Name);
			MonoBehaviour script = (MonoBehaviour)owner.AddComponent (type);
			scripts.Add (script);
			fill (script);
		}
	}

	GameObject make (string name)
	{
		GameObject made = new GameObject (name);
		made.AddComponent<SpriteRenderer> ();
		made.AddComponent<AudioSource> ();
		objects.Add (made);
		return made;
	}

	// Every public GameObject field gets a placeholder, and every array of them one per slot.
	void fill (MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			string name = script.GetType ().Name + "." + field.Name;
			if (field.FieldType == typeof(GameObject))
				field.SetValue (script, field.Name == "mainCamera" ? cameraObject : make (name));
			else if (field.FieldType == typeof(GameObject[])) {
				GameObject[] list = (GameObject[])field.GetValue (script);
				for (int i = 1; i <= list.Length; i++)
					list [i - 1] = make (name + i);
			}
		}
	}

	public T get<T> () where T : MonoBehaviour
	{
		return scripts.OfType<T> ().First ();
	}

	public GameObject find (string name)
	{
		return objects.First (o => o.name == name);
	}

	static void call (object script, string method)
	{
		MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		if (found != null)
			found.Invoke (script, null);
	}

	public void start ()
	{
		foreach (MonoBehaviour script in scripts)
			call (script, "Start");
	}

	// One frame with what is held down during it; touches and the pointer are in screen pixels.
	// Nothing runs once the game has called Application.Quit.
	public void frame (IEnumerable<KeyCode> keysHeld, bool mouseHeld, Vector3 pointer, Touch[] touches)
	{
		if (Application.hasQuit)
			return;
		Time.advance (frameTime);
		Input.setFrame (keysHeld, mouseHeld, pointer, touches);
		GUI.labels.Clear ();
		foreach (MonoBehaviour script in scripts)
			call (script, "Update");
		foreach (MonoBehaviour script in scripts)
			call (script, "OnGUI");
		if (afterFrame != null)
			afterFrame ();
	}

	public void idle ()
	{
		frame (new KeyCode[0], false, Input.mousePosition, null);
	}

	public void wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / frameTime); i++)
			idle ();
	}

	public void press (KeyCode key)
	{
		frame (new[] { key }, false, Input.mousePosition, null);
		idle ();
	}

	public void hold (KeyCode key, float seconds)
	{
		for (int i = 0; i < Math.Max (1, Math.Round (seconds / frameTime)); i++)
			frame (new[] { key }, false, Input.mousePosition, null);
		idle ();
	}

	public static Vector3 at (float x, float y)
	{
		return new Vector3 (x * Screen.width, y * Screen.height, 0);
	}

	// A press and release of the mouse at a point given as fractions of the screen from its bottom left.
	public void click (float x, float y)
	{
		frame (new KeyCode[0], true, at (x, y), null);
		frame (new KeyCode[0], false, at (x, y), null);
	}

	public void tap (float x, float y)
	{
		swipe (x, y, x, y);
	}

	// A touch from one point to another over three frames; on Windows a mouse drag.
	public void swipe (float x1, float y1, float x2, float y2)
	{
		if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Windows) {
			frame (new KeyCode[0], true, at (x1, y1), null);
			frame (new KeyCode[0], true, at (x2, y2), null);
			frame (new KeyCode[0], false, at (x2, y2), null);
			return;
		}
		frame (new KeyCode[0], false, Input.mousePosition, new[] { touch (x1, y1, TouchPhase.Began) });
		frame (new KeyCode[0], false, Input.mousePosition, new[] { touch (x2, y2, x1 == x2 && y1 == y2 ? TouchPhase.Stationary : TouchPhase.Moved) });
		frame (new KeyCode[0], false, Input.mousePosition, new[] { touch (x2, y2, TouchPhase.Ended) });
	}

	static Touch touch (float x, float y, TouchPhase phase)
	{
		Touch made = new Touch ();
		made.position = at (x, y);
		made.phase = phase;
		return made;
	}

	// Runs frames until the condition holds or the time is up; tells whether it held.
	public bool until (Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds / frameTime; i++) {
			if (condition ())
				return true;
			idle ();
		}
		return condition ();
	}

	public bool visible (string name)
	{
		GameObject o = find (name);
		return o.GetComponent<SpriteRenderer> ().color.a > 0.001f;
	}

	// The music track (1 to 7) whose source is playing, or 0.
	public int musicPlaying ()
	{
		GameObject[] list = get<SoundManager> ().musicList;
		for (int i = 1; i <= list.Length; i++)
			if (list [i - 1].GetComponent<AudioSource> ().isPlaying)
				return i;
		return 0;
	}
}
