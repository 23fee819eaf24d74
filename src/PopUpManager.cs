/*
 * Keeps one persistent popup with two modes: an OK-only message and a quit confirmation with yes
 * and no buttons. Each mode first switches the buttons, then shows the shared canvas; OKPressed
 * hides the canvas again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
	
	public Image okButton;
	
	public GameObject popUpCanvas;
	
	public Text popUpHeadingText;
	
	public Text popUpMessageText;
	
	public Image appQuitYesButton;
	
	public Image appQuitNoButton;
	
	private static PopUpManager instance = null; //Static instance of PopUpManager which allows it to be accessed by any other script.
	
	void Awake ()
    {
		// This follows the same one-instance pattern as AdsInappManager: later copies destroy
		// themselves, and OnDestroy clears the field only on the surviving instance.
		if (instance)
		{
			DestroyImmediate(gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		instance = this;
    }
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(popUpCanvas);
		DontDestroyOnLoad(popUpHeadingText);
		DontDestroyOnLoad(popUpMessageText);
	}
	
	
	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
	
	/// <summary>
	/// This sets no heading or message, so it shows whatever text was last written to the two Text
	/// fields, including the quit prompt if that was shown before.
	/// </summary>
	public void DisplayPopUp () {
		appQuitNoButton.gameObject.SetActive(false);
		appQuitYesButton.gameObject.SetActive(false);
		okButton.gameObject.SetActive(true);
		popUpCanvas.gameObject.SetActive(true);
	}
	
	public void OKPressed () {
		popUpCanvas.gameObject.SetActive(false);
	}
	
	public void displayApplicationQuitPopup () {
		appQuitNoButton.gameObject.SetActive(true);
		appQuitYesButton.gameObject.SetActive(true);
		okButton.gameObject.SetActive(false);
		popUpHeadingText.text = "Alert";
		popUpMessageText.text = "Are you sure you want to quit this game?";
		popUpCanvas.gameObject.SetActive(true);
	}
	
	public void quitGame () {
		// In the Unity editor, Application.Quit is ignored, so this only closes built players.
		Application.Quit();
	}
}
