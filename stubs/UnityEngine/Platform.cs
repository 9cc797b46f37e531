// Stand-in for the Unity engine (not Unity's code): application calls, saved settings, the system, and on-screen labels.
// There is no browser or window here: OpenURL, Quit and GUI.Label are recorded so that they can be seen.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string> ();
		public static bool hasQuit;

		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
		}

		public static void Quit ()
		{
			hasQuit = true;
		}
	}

	// Kept as "key=value" lines in the file at filePath, written on every change.
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string filePath {
			get { return path; }
			set {
				path = value;
				values = null;
			}
		}

		static Dictionary<string, int> load ()
		{
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (File.Exists (path)) {
					foreach (string line in File.ReadAllLines (path)) {
						int split = line.IndexOf ('=');
						if (split > 0)
							values [line.Substring (0, split)] = int.Parse (line.Substring (split + 1), CultureInfo.InvariantCulture);
					}
				}
			}
			return values;
		}

		public static void SetInt (string key, int value)
		{
			load () [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add (pair.Key + "=" + pair.Value.ToString (CultureInfo.InvariantCulture));
			File.WriteAllLines (path, lines);
		}

		public static int GetInt (string key)
		{
			int value;
			return load ().TryGetValue (key, out value) ? value : 0;
		}

		public static bool HasKey (string key)
		{
			return load ().ContainsKey (key);
		}
	}

	public enum OperatingSystemFamily
	{
		Other, MacOSX, Windows, Linux
	}

	public static class SystemInfo
	{
		public static OperatingSystemFamily operatingSystemFamily = OperatingSystemFamily.Windows;
	}

	public class Texture2D
	{
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}

	public static class GUI
	{
		// The labels drawn since the host last cleared the list.
		public static readonly List<string> labels = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			labels.Add (text);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Map.cs imports this namespace and uses none of its members.
	public static class SceneManager
	{
	}
}
