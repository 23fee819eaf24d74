/****************************************************
 * Stand-in for the Unity engine, which can't be had here:
 * UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement,
 * with only the members that the scripts and the player call.
 * What a player would see (texts, sprites, shown and hidden
 * objects, sounds, opened addresses) is printed.
 * Player.cs plays the player's part: scenes and frames.
 ***************************************************/

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of all that a scene holds; converts to false once destroyed.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object exists)
		{
			return exists != null && !exists.destroyed;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject owner = target as GameObject ?? ((Component)target).gameObject;
			owner.persistent = true;
		}

		/// <summary>
		/// Sends OnDisable and OnDestroy to the object's scripts, then destroys it with its parts.
		/// </summary>
		public static void DestroyImmediate (Object obj)
		{
			((GameObject)obj).destroy();
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.live.Where(owner => owner.active).SelectMany(owner => owner.components).OfType<T>().ToArray();
		}
	}

	/// <summary>
	/// A named scene object with its components; every live one is kept here.
	/// </summary>
	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal GameObject parent;
		internal bool persistent;
		internal bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			live.Add(this);
			AddComponent(typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return GetComponent<Transform>(); } }

		internal GameObject root { get { return parent == null ? this : parent.root; } }

		public static GameObject Find (string name)
		{
			return live.FirstOrDefault(found => found.active && found.name == name);
		}

		public void SetActive (bool value)
		{
			active = value;
			Debug.Log(name + (value ? " shown" : " hidden"));
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A script first gets its unset object references filled, then Awake, then OnEnable unless
		/// Awake destroyed it.
		/// </summary>
		public Component AddComponent (Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) {
				fill(script);
				script.SendMessage("Awake");
				if (script) {
					script.enabled = true;
					script.SendMessage("OnEnable");
				}
			}
			return component;
		}

		/// <summary>
		/// As a scene does, gives each unset object reference a part named after the field, which
		/// lives and dies with this object.
		/// </summary>
		void fill (MonoBehaviour script)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.GetValue(script) != null || !field.FieldType.IsSubclassOf(typeof(Object)))
					continue;
				Object part;
				if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component))) {
					GameObject child = new GameObject(field.Name);
					child.parent = this;
					part = field.FieldType == typeof(GameObject) ? child : child.AddComponent(field.FieldType);
				}
				else {
					part = (Object)Activator.CreateInstance(field.FieldType);
					part.name = field.Name;
				}
				field.SetValue(script, part);
			}
		}

		internal void destroy ()
		{
			if (destroyed)
				return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>()) {
				if (script.enabled)
					script.SendMessage("OnDisable");
				script.SendMessage("OnDestroy");
			}
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			live.Remove(this);
			foreach (GameObject child in live.Where(found => found.parent == this).ToArray())
				child.destroy();
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Base of the scripts. Messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) reach the
	/// methods of those names; as in Unity, a script's exception is logged and the frame goes on.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool enabled, started;

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext())
				Player.routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}

		public void SendMessage (string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (method != null)
					method.Invoke(this, value == null ? null : new[] { value });
			}
			catch (TargetInvocationException error) {
				Debug.Log(error.InnerException.GetType().Name + " in " + GetType().Name + "." + methodName + ": " + error.InnerException.Message);
			}
		}
	}

	/// <summary>
	/// Where an object faces.
	/// </summary>
	public class Transform : Component
	{
		public void LookAt (Transform target)
		{
			Debug.Log(name + " turns to face " + target.name);
		}
	}

	/// <summary>
	/// A camera; the first live one stands for the main camera.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }
	}

	/// <summary>
	/// Plays a clip; playing says which.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play ()
		{
			Debug.Log(name + " plays " + clip.name);
		}
	}

	/// <summary>
	/// A sound, known by its name.
	/// </summary>
	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A picture, known by its name.
	/// </summary>
	public class Sprite : Object
	{
	}

	/// <summary>
	/// Names an inspector group.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	/// <summary>
	/// A coroutine's wait; the player resumes the coroutine in the next frame.
	/// </summary>
	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	/// <summary>
	/// Prints log lines.
	/// </summary>
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Random numbers.
	/// </summary>
	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		/// <summary>
		/// From min up to, not including, max.
		/// </summary>
		public static int Range (int min, int max)
		{
			return numbers.Next(min, max);
		}
	}

	/// <summary>
	/// Game time.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;

		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	/// <summary>
	/// Keys; a key is down in the frame the player pressed it.
	/// </summary>
	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return key == Player.pressed;
		}
	}

	/// <summary>
	/// The app on its device.
	/// </summary>
	public static class Application
	{
		public static string bundleIdentifier;

		public static void LoadLevel (int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}

		public static void OpenURL (string url)
		{
			Debug.Log("Opening " + url);
		}

		/// <summary>
		/// The player ends after this frame.
		/// </summary>
		public static void Quit ()
		{
			Debug.Log("Quitting");
			Player.quitting = true;
		}

		/// <summary>
		/// Every scene is on the device.
		/// </summary>
		public static float GetStreamProgressForLevel (int levelIndex)
		{
			return 1;
		}
	}

	/// <summary>
	/// Saved values, kept in memory; Save writes them as key=value lines to PlayerPrefs.txt in the
	/// working directory, which is read at first use.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> saved {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
							if (line.Contains('='))
								values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		public static void SetInt (string key, int value)
		{
			saved[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value)
		{
			saved[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetString (string key, string value)
		{
			saved[key] = value;
		}

		/// <summary>
		/// 0 for a missing key.
		/// </summary>
		public static int GetInt (string key)
		{
			int value;
			int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat (string key)
		{
			float value;
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static string GetString (string key)
		{
			string value;
			return saved.TryGetValue(key, out value) ? value : "";
		}

		public static bool HasKey (string key)
		{
			return saved.ContainsKey(key);
		}

		public static void Save ()
		{
			File.WriteAllLines(file, saved.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Scene loads, done by the player at the end of the frame.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex)
		{
			Player.pending = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// A label; setting its text prints it.
	/// </summary>
	public class Text : Component
	{
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Debug.Log(name + ": " + value);
			}
		}
	}

	/// <summary>
	/// A picture on screen; setting its sprite prints the sprite's name.
	/// </summary>
	public class Image : Component
	{
		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				shown = value;
				Debug.Log(name + " shows " + value.name);
			}
		}
	}

	/// <summary>
	/// A progress bar.
	/// </summary>
	public class Slider : Component
	{
	}
}
