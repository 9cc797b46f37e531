// Stand-in for the Unity engine (not Unity's code): game objects and the components that src/ asks for.
// Nothing is drawn or heard; each component only keeps its state so that it can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject
	{
		public string name;
		public int layer;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
		}

		public Transform transform { get { return GetComponent<Transform> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Moves along the object's own axes.
		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		// Turns about the object's own axes by the given Euler angles in degrees.
		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Camera : Component
	{
		public int cullingMask = -1;
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public bool isPlaying;
		public bool isPaused;

		public void Play ()
		{
			isPlaying = true;
			isPaused = false;
		}

		public void Stop ()
		{
			isPlaying = false;
			isPaused = false;
		}

		public void Pause ()
		{
			if (isPlaying) {
				isPlaying = false;
				isPaused = true;
			}
		}

		public void UnPause ()
		{
			if (isPaused) {
				isPlaying = true;
				isPaused = false;
			}
		}
	}
}
