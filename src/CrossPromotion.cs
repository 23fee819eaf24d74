using UnityEngine;

/// <summary>
/// Scene-persistent cross-promotion of other games, with an interstitial and an icon; only the
/// first instance survives, later copies destroy themselves in Awake.
/// </summary>
public class CrossPromotion : MonoBehaviour
{
	
	public GameObject cpInterstitial;
	
	public GameObject cpIcon;
	
	private static CrossPromotion instance = null; //Static instance of CrossPromotion which allows it to be accessed by any other script.
	
	void Awake ()
	{
		if (instance)
		{
			DestroyImmediate(gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		instance = this;
	}
	
	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
	
	public void showCPInterstatial () {
		cpInterstitial.SetActive(true);
	}
	
	public void showCPIcon () {
		cpIcon.SetActive(true);
	}
}
