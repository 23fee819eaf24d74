/*
 * Handles the weapon-choice screen. Sniper saves "currentWeapon" as 1 and pistol saves it as 2,
 * then each loads scene 7; back loads scene 1. A more-games click opens a Play Store listing
 * chosen by number.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectWeapon : MonoBehaviour
{
	public Sprite iOSGameImage;

	public Image secondGameButton;
	// Use this for initialization
	void Start ()
	{
	
	}


	public void backClicked ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (1);
	}

	public void sniperClicked ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Saved as a float, so readers must use GetFloat to get 1 or 2.
		PlayerPrefs.SetFloat ("currentWeapon", 1);
		PlayerPrefs.Save ();
		Application.LoadLevel (7);
	}

	public void pistolClicked ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		PlayerPrefs.SetFloat ("currentWeapon", 2);
		PlayerPrefs.Save ();
		Application.LoadLevel (7);
	}

	public void moreGameClicked (int gameNumber)
	{
		gameWasAndroid (gameNumber);
	}

	/// <summary>
	/// Numbers 1 to 6 select an id. Any other number keeps the "game_id" default, and that default
	/// is still appended to the store URL.
	/// </summary>
	void gameWasAndroid (int number)
	{
		string game_id = "game_id";
		if (number == 1) {
			game_id = "YOUR_ANDROID_GAME_ID_1";
		}else if (number == 2) {
			game_id = "YOUR_ANDROID_GAME_ID_2";
		}else if (number == 3) {
			game_id = "YOUR_ANDROID_GAME_ID_3";
		}else if (number == 4) {
			game_id = "YOUR_ANDROID_GAME_ID_4";
		}else if (number == 5) {
			game_id = "YOUR_ANDROID_GAME_ID_5";
		}else if (number == 6) {
			game_id = "YOUR_ANDROID_GAME_ID_6";
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + game_id);

	}

	/// <summary>
	/// Same mapping as gameWasAndroid, but it builds an itms-apps App Store link.
	/// </summary>
	void gameWasIOS (int number)
	{
		string game_id = "game_id";
		if (number == 1) {
			game_id = "YOUR_IOS_APP_ID_1";
		}else if (number == 2) {
			game_id = "YOUR_IOS_APP_ID_2";
		}else if (number == 3) {
			game_id = "YOUR_IOS_APP_ID_3";
		}else if (number == 4) {
			game_id = "YOUR_IOS_APP_ID_4";
		}else if (number == 5) {
			game_id = "YOUR_IOS_APP_ID_5";
		}else if (number == 6) {
			game_id = "YOUR_IOS_APP_ID_6";
		}
		Application.OpenURL ("itms-apps://itunes.apple.com/app/id" + game_id);

	}
}
