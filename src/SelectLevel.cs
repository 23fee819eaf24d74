/*
 * Drives the level-select screen, with PlayerPrefs as the state shared with other scenes. On start
 * it marks level 1 cleared, swaps the sprite of every button past the first uncleared level, and
 * asks the ad manager for an interstitial. A click on an unlocked level stores "currentLevel" and
 * four tuning values for that level, then loads scene 6. A click on a level whose cleared key is
 * missing shows a popup instead. Escape or the back button returns to scene 0. The manager objects
 * are found by name, so each must exist in the scene, or the call after Find throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectLevel : MonoBehaviour
{
	/// <summary>
	/// Sprite that checkLocks puts on locked buttons; this class never changes level1Button, so it
	/// keeps its own sprite.
	/// </summary>
	public Sprite lockedImage;
	public Image level1Button,level2Button,level3Button,level4Button,level5Button,level6Button,level7Button,level8Button,level9Button,level10Button,level11Button,level12Button,level13Button,level14Button,level15Button;


	// Use this for initialization
	void Start ()
	{
		// Runs before checkLocks so level 1 always counts as cleared, both for the lock display
		// and for levelClicked(1).
		PlayerPrefs.SetInt ("level1Cleared", 1);
		PlayerPrefs.Save ();
		checkLocks ();
		 // Needs a live object named "AdsInAppManager"; GameObject.Find returns null otherwise and
		 // the GetComponent call throws.
		 GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();

	}

	
	// Update is called once per frame
	void Update ()
	{
		// Escape (also the Android back key) leaves for scene 0 from any state of this screen.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(0);		
		}
	
	}

	/// <summary>
	/// Called with a level number from 1 to 15. Playability depends only on the saved
	/// "levelNCleared" flag, not on the button sprite.
	/// </summary>
	public void levelClicked (int number)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// The popup appears only when the key is absent. A key that exists with a value other than
		// 1 takes neither branch, so only the click sound plays.
		if (PlayerPrefs.HasKey ("level" + number + "Cleared")) {
			if (PlayerPrefs.GetInt ("level" + number + "Cleared") == 1) {

				// Example: levelClicked(3) with "level3Cleared" = 1 saves currentLevel 3 and level
				// 3's tuning values, then loads scene 6.
				PlayerPrefs.SetInt ("currentLevel", number);
				PlayerPrefs.Save ();
				setPrefsForLevel (number);
				Application.LoadLevel (6);
			}
		} else {
			// DisplayPopUp runs before the heading and message texts are set. All three lines look
			// up the same PopupManager object again by name.
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpHeadingText.text = "Sorry";
			GameObject.Find ("PopupManager").GetComponent<PopUpManager> ().popUpMessageText.text = "Please unlock this level first by playing the previous levels";
		}
	}

	public void backClicked ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (0);
		// This runs right after scene 0 is requested, so the object named "CrossPromotion" must be
		// findable at that moment.
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
	}

	/// <summary>
	/// Writes the per-level tuning read by the gameplay scene: enemy health loss, player health
	/// loss, bullet count and kills required.
	/// </summary>
	void setPrefsForLevel (int number)
	{
		// A number outside 1 to 15 matches no branch, so all four values are saved as 0.
		float targetHealthLoss=0,myHealthLoss=0,enemiesToKill=0;
		int bullets= 0;
		if (number == 1) {
			targetHealthLoss = 50;
			myHealthLoss = 0.50f;
			bullets = 14;
			enemiesToKill = 4;
		} else if (number == 2) {
			targetHealthLoss = 50;
			myHealthLoss = 0.75f;
			bullets = 16;
			enemiesToKill = 6;
		} else if (number == 3) {
			targetHealthLoss = 50;
			myHealthLoss = 0.9f;
			bullets = 12;
			enemiesToKill = 4;
		}else if (number == 4) {
			// Example: level 4 saves enemyHealthLoss 25, ourHealthLoss 1.2, bulletsAllowed 30 and
			// enemiesToKill 6.
			targetHealthLoss = 25;
			myHealthLoss = 1.2f;
			bullets = 30;
			enemiesToKill = 6;
		}else if (number == 5) {
			targetHealthLoss = 25;
			myHealthLoss = 1.6f;
			bullets = 28;
			enemiesToKill = 6;
		}else if (number == 6) {
			targetHealthLoss = 25;
			myHealthLoss = 1.9f;
			bullets = 41;
			enemiesToKill = 9;
		}
		else if (number == 7) {
			targetHealthLoss = 50;
			myHealthLoss = 2f;
			bullets = 15;
			enemiesToKill = 6;
		}
		else if (number == 8) {
			targetHealthLoss = 25;
			myHealthLoss = 2.4f;
			bullets = 26;
			enemiesToKill = 6;
		}
		else if (number == 9) {
			targetHealthLoss = 100;
			myHealthLoss = 3f;
			bullets = 1;
			enemiesToKill = 1;
		}
		else if (number == 10) {
			targetHealthLoss = 100;
			myHealthLoss = 4f;
			bullets = 2;
			enemiesToKill = 2;
		}
		else if (number == 11) {
			targetHealthLoss = 20;
			myHealthLoss = 2f;
			bullets = 35;
			enemiesToKill = 6;
		}
		else if (number == 12) {
			targetHealthLoss = 25;
			myHealthLoss = 3f;
			bullets = 28;
			enemiesToKill = 6;
		}
		else if (number == 13) {
			targetHealthLoss = 25;
			myHealthLoss = 3.5f;
			bullets = 40;
			enemiesToKill = 9;
		}else if (number == 14) {
			targetHealthLoss = 20;
			myHealthLoss = 5f;
			bullets = 35;
			enemiesToKill = 6;
		}else if (number == 15) {
			targetHealthLoss = 20;
			myHealthLoss = 7f;
			bullets = 30;
			enemiesToKill = 5;
		}
		// Save Target Values.
		PlayerPrefs.SetFloat("enemyHealthLoss",targetHealthLoss);
		PlayerPrefs.SetFloat("ourHealthLoss",myHealthLoss);
		// bulletsAllowed is saved as an int, but the other three are floats (enemiesToKill too),
		// so readers must use the matching getter.
		PlayerPrefs.SetInt("bulletsAllowed",bullets);
		PlayerPrefs.SetFloat("enemiesToKill",enemiesToKill);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Finds the first level from 2 to 15 whose cleared flag is not 1, then locks that button and
	/// every higher one. Flags set after that gap are ignored. Example: levels 2 and 3 cleared and
	/// 4 not cleared means buttons 4 to 15 get lockedImage.
	/// </summary>
	void checkLocks ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level that was never cleared counts
		// as locked.
		if (PlayerPrefs.GetInt ("level2Cleared") !=1) {
			
			level2Button.sprite = lockedImage;
			level3Button.sprite = lockedImage;
			level4Button.sprite = lockedImage;
			level5Button.sprite = lockedImage;
			level6Button.sprite = lockedImage;
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level3Cleared") !=1){
			level3Button.sprite = lockedImage;
			level4Button.sprite = lockedImage;
			level5Button.sprite = lockedImage;
			level6Button.sprite = lockedImage;
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level4Cleared") !=1){
			
			level4Button.sprite = lockedImage;
			level5Button.sprite = lockedImage;
			level6Button.sprite = lockedImage;
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level5Cleared") !=1){
			
			level5Button.sprite = lockedImage;
			level6Button.sprite = lockedImage;
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level6Cleared") !=1){
			
			level6Button.sprite = lockedImage;
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level7Cleared") !=1){
			
			level7Button.sprite = lockedImage;
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level8Cleared") !=1){
			
			level8Button.sprite = lockedImage;
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level9Cleared") !=1){
			
			level9Button.sprite = lockedImage;
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level10Cleared") !=1){
			
			level10Button.sprite = lockedImage;
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level11Cleared") !=1){
			
			level11Button.sprite = lockedImage;
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level12Cleared") !=1){
			
			level12Button.sprite = lockedImage;
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level13Cleared") !=1){
			
			level13Button.sprite = lockedImage;
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level14Cleared") !=1){
			
			level14Button.sprite = lockedImage;
			level15Button.sprite = lockedImage;
		}else if (PlayerPrefs.GetInt ("level15Cleared") !=1){
			
			// If every flag from 2 to 15 equals 1, no branch runs and all buttons keep their own
			// sprites.
			level15Button.sprite = lockedImage;
		}	
	}

}
