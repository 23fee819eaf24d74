/****************************************************
 * Stand-in for the Unity player's part, which can't be had here:
 * the scenes by build index, as the host fills them, and the frames
 * that start and update the scripts, resume their coroutines and
 * do the asked-for scene loads.
 ***************************************************/

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// What Unity does with scenes and frames. A scene is a list of named objects with their scripts.
	/// </summary>
	public static class Player
	{
		public static readonly Dictionary<int, (string name, Type[] scripts)[]> scenes = new Dictionary<int, (string name, Type[] scripts)[]>();
		public static bool quitting;
		internal static int pending = -1;
		internal static KeyCode pressed;
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		/// <summary>
		/// The key is down during the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			pressed = key;
		}

		/// <summary>
		/// Sends Start once to new scripts, then Update, resumes the coroutines started before this
		/// frame, then does an asked-for load: every object not kept with DontDestroyOnLoad is
		/// destroyed and the scene's objects are built. True when it loaded a scene.
		/// </summary>
		public static bool Frame ()
		{
			Time.frameCount++;
			KeyValuePair<MonoBehaviour, IEnumerator>[] due = routines.ToArray();
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script && !script.started) {
					script.started = true;
					script.SendMessage("Start");
				}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script)
					script.SendMessage("Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in due)
				if (!routine.Key || !routine.Value.MoveNext())
					routines.Remove(routine);
			pressed = KeyCode.None;
			if (pending < 0)
				return false;
			int index = pending;
			pending = -1;
			foreach (GameObject owner in GameObject.live.ToArray())
				if (!owner.root.persistent)
					owner.destroy();
			Debug.Log("Scene " + index + " loaded");
			foreach ((string name, Type[] scripts) entry in scenes[index]) {
				GameObject built = new GameObject(entry.name);
				foreach (Type script in entry.scripts)
					built.AddComponent(script);
			}
			return true;
		}

		/// <summary>
		/// A fresh start, as on a new device: no objects, coroutines, held ads or saved values.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject owner in GameObject.live.ToArray())
				owner.destroy();
			routines.Clear();
			pending = -1;
			quitting = false;
			HeldAds.held.Clear();
			PlayerPrefs.values = new Dictionary<string, string>();
		}
	}
}
