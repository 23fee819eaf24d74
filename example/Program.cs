using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the Unity player for the scripts: fills the scenes by build index, loads the main menu and
/// takes a player's clicks as typed lines until input ends or the game quits.
/// </summary>
public class Program
{
	public static void Main ()
	{
		fillScenes();
		Application.bundleIdentifier = "com.example.shooter";
		play("load 0");
		string line;
		while (!Player.quitting && (line = Console.ReadLine()) != null)
			play(line);
	}

	/// <summary>
	/// The scenes by the build indexes that the scripts use; the main menu holds the persistent
	/// objects.
	/// </summary>
	public static void fillScenes ()
	{
		Player.scenes[0] = new[] { (name: "AdsInAppManager", scripts: new[] { typeof(AdsInappManager) }), ("CrossPromotion", new[] { typeof(CrossPromotion) }), ("SoundManager", new[] { typeof(AudioSource), typeof(SoundManager) }), ("PopupManager", new[] { typeof(PopUpManager) }) };
		Player.scenes[1] = new[] { (name: "SelectLevel", scripts: new[] { typeof(SelectLevel) }) };
		Player.scenes[2] = new[] { (name: "Loading", scripts: new[] { typeof(Loading) }) };
		Player.scenes[3] = new[] { (name: "MainPlayer", scripts: new[] { typeof(MainGameScript) }), ("Hostage", new[] { typeof(Hostage) }), ("Main Camera", new[] { typeof(Camera) }) };
		Player.scenes[4] = new[] { (name: "LevelCompleted", scripts: new[] { typeof(LevelCompleted) }) };
		Player.scenes[5] = new[] { (name: "LevelFailed", scripts: new[] { typeof(LevelFailed) }) };
		Player.scenes[6] = new[] { (name: "SelectWeapon", scripts: new[] { typeof(SelectWeapon) }) };
		Player.scenes[7] = new[] { (name: "TutorialUIManager", scripts: new[] { typeof(TutorialUIManager) }) };
	}

	/// <summary>
	/// One typed line: "handler [number]" presses a button, "set field value" sets an inspector
	/// value, "escape" presses Escape, "load index" loads a scene, and an empty line waits. Then
	/// frames run until no scene load is pending.
	/// </summary>
	public static void play (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
		}
		else if (words[0] == "escape") {
			Player.Press(KeyCode.Escape);
		}
		else if (words[0] == "load") {
			SceneManager.LoadScene(int.Parse(words[1]));
		}
		else if (words[0] == "set") {
			MonoBehaviour script = scriptWith(s => s.GetType().GetField(words[1]) != null, words[1]);
			if (script) {
				FieldInfo field = script.GetType().GetField(words[1]);
				field.SetValue(script, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
			}
		}
		else {
			MonoBehaviour script = scriptWith(s => s.GetType().GetMethod(words[0]) != null, words[0]);
			if (script)
				script.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
		}
		while (Player.Frame()) {
		}
	}

	static MonoBehaviour scriptWith (Func<MonoBehaviour, bool> has, string member)
	{
		MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(has);
		if (!script)
			Console.WriteLine("No live script has " + member);
		return script;
	}
}
