/*
 * Shows the saved time and the reason the level was lost. Each reason is a float flag that equals
 * 1 when set; they are checked in the order hostage, ammo, health, and only the first one found is
 * shown and reset to 0. If none is set, the message text is left as the scene has it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour {
	
	public Text yourTimeText;
	public Text message;
	
	void Awake () {
		//Get Saved Time
		string localTime = PlayerPrefs.GetString("your_time");
		
		//Display Saved Time
		yourTimeText.text = localTime;
		
		
		// A missing key reads as 0, so no message is chosen unless some other script has stored
		// exactly 1.
		if (PlayerPrefs.GetFloat("reasonWasHostage") == 1) {
			PlayerPrefs.SetFloat("reasonWasHostage", 0);
			PlayerPrefs.Save();
			message.text = "OPS! YOU KILLED THE HOSTAGE, BEWARE NEXT TIME";
		}
		else if (PlayerPrefs.GetFloat("reasonWasAmmo") == 1) {
			PlayerPrefs.SetFloat("reasonWasAmmo", 0);
			PlayerPrefs.Save();
			message.text = "OPS! YOU'RE OUT OF AMMO, BETTER LUCK NEXT TIME";
		}
		else if (PlayerPrefs.GetFloat("reasonWasHealth") == 1) {
			PlayerPrefs.SetFloat("reasonWasHealth", 0);
			PlayerPrefs.Save();
			message.text = "OPS! YOU'RE OUT OF HEALTH SHIELD, BETTER LUCK NEXT TIME";
		}
	}
	
	void Start () {
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}
	
	public void replayClicked () {
		Application.LoadLevel(2);
	}
	
	public void homeClicked () {
		Application.LoadLevel(0);
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
	}
}
