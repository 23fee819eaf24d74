/*
 * Tutorial screen: requests an interstitial ad on start. Back loads scene 6 and start loads scene
 * 2, each after the click sound.
 */
using UnityEngine;

public class TutorialUIManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	
	}

	public void backClicked(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (6);
	}

	public void startClicked(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (2);
	}

}
