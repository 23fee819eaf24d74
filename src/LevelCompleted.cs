/*
 * Drives the level-complete screen: Awake shows the time saved as "your_time" and marks the next
 * level cleared, Start asks the cross-promotion and ad objects to show something, and the buttons
 * reload the game or go home. Next Level advances "currentLevel" up to 15, stores that level's
 * tuning values in PlayerPrefs, and reloads build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompleted : MonoBehaviour {
	
	public Text yourTimeText;
	
	/// <summary>
	/// A missing "currentLevel" key reads as 0, so the first completion writes "level1Cleared";
	/// with currentLevel 3, it writes "level4Cleared".
	/// </summary>
	void Awake () {
		//Get Saved Time
		string localTime = PlayerPrefs.GetString("your_time");
		
		//Display Saved Time
		yourTimeText.text = localTime;
		
		
		//Get Current Level
		int currentLevel = PlayerPrefs.GetInt("currentLevel");
		
		//Increase Level By One
		currentLevel ++;
		
		//"levelNCleared" is "1" for cleared level N
		PlayerPrefs.SetInt("level" + currentLevel + "Cleared", 1);
		PlayerPrefs.Save();
	}
	
	void Start () {
		// Both objects are found by GameObject name, not by class name, so the scene must hold
		// objects named exactly "CrossPromotion" and "AdsInAppManager", or GetComponent is called
		// on null.
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}
	
	/// <summary>
	/// Example: with currentLevel 3, this writes level4Cleared and currentLevel 4, then stores
	/// level 4's values of 25, 1.2, 30 and 6; at 15, level 15 is written again.
	/// </summary>
	public void nextLevelClicked () {
		//Get Current Level
		int currentLevel = PlayerPrefs.GetInt("currentLevel");
		
		//Increase Level By One
		if (currentLevel < 15) {
			// Levels stop advancing at 15, the last level, so from level 15 the same level repeats.
			currentLevel ++;
		}
		
		//"levelNCleared" is "1" for cleared level N
		PlayerPrefs.SetInt("level" + currentLevel + "Cleared", 1);
		PlayerPrefs.Save();
		
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.Save();
		
		setPrefsForLevels(currentLevel);
		
		//Restart Game
		Application.LoadLevel(2);
	}
	
	public void replayClicked () {
		Application.LoadLevel(2);
	}
	
	public void homeClicked () {
		Application.LoadLevel(0);
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
	}
	
	/// <summary>
	/// A number outside 1 to 15 matches no branch, so zeros are stored for all four values.
	/// enemiesToKill is written as a float and bulletsAllowed as an int, so readers must use
	/// GetFloat and GetInt to match.
	/// </summary>
	void setPrefsForLevels (int number) {
		float enemyHealthLoss = 0;
		float ourHealthLoss = 0;
		int bulletsAllowed = 0;
		float enemiesToKill = 0;
		
		if (number == 1) {
			enemyHealthLoss = 50;
			ourHealthLoss = 0.5f;
			bulletsAllowed = 14;
			enemiesToKill = 4;
		}
		else if (number == 2) {
			enemyHealthLoss = 50;
			ourHealthLoss = 0.75f;
			bulletsAllowed = 16;
			enemiesToKill = 6;
		}
		else if (number == 3) {
			enemyHealthLoss = 50;
			ourHealthLoss = 0.9f;
			bulletsAllowed = 12;
			enemiesToKill = 4;
		}
		else if (number == 4) {
			enemyHealthLoss = 25;
			ourHealthLoss = 1.2f;
			bulletsAllowed = 30;
			enemiesToKill = 6;
		}
		else if (number == 5) {
			enemyHealthLoss = 25;
			ourHealthLoss = 1.6f;
			bulletsAllowed = 28;
			enemiesToKill = 6;
		}
		else if (number == 6) {
			enemyHealthLoss = 25;
			ourHealthLoss = 1.9f;
			bulletsAllowed = 41;
			enemiesToKill = 9;
		}
		else if (number == 7) {
			enemyHealthLoss = 50;
			ourHealthLoss = 2.0f;
			bulletsAllowed = 15;
			enemiesToKill = 6;
		}
		else if (number == 8) {
			enemyHealthLoss = 25;
			ourHealthLoss = 2.4f;
			bulletsAllowed = 26;
			enemiesToKill = 6;
		}
		else if (number == 9) {
			enemyHealthLoss = 100;
			ourHealthLoss = 3;
			bulletsAllowed = 1;
			enemiesToKill = 1;
		}
		else if (number == 10) {
			enemyHealthLoss = 100;
			ourHealthLoss = 4;
			bulletsAllowed = 2;
			enemiesToKill = 2;
		}
		else if (number == 11) {
			enemyHealthLoss = 20;
			ourHealthLoss = 2;
			bulletsAllowed = 35;
			enemiesToKill = 6;
		}
		else if (number == 12) {
			enemyHealthLoss = 25;
			ourHealthLoss = 3;
			bulletsAllowed = 28;
			enemiesToKill = 6;
		}
		else if (number == 13) {
			enemyHealthLoss = 25;
			ourHealthLoss = 3.5f;
			bulletsAllowed = 40;
			enemiesToKill = 9;
		}
		else if (number == 14) {
			enemyHealthLoss = 20;
			ourHealthLoss = 5;
			bulletsAllowed = 35;
			enemiesToKill = 6;
		}
		else if (number == 15) {
			enemyHealthLoss = 20;
			ourHealthLoss = 7;
			bulletsAllowed = 30;
			enemiesToKill = 5;
		}
		
		PlayerPrefs.SetFloat("enemyHealthLoss", enemyHealthLoss);
		PlayerPrefs.SetFloat("ourHealthLoss", ourHealthLoss);
		PlayerPrefs.SetInt("bulletsAllowed", bulletsAllowed);
		PlayerPrefs.SetFloat("enemiesToKill", enemiesToKill);
		PlayerPrefs.Save();
	}
}
