/*
 * Keeps a single sound player alive across scene loads. A later copy destroys itself in Awake, so
 * playSound always reaches the first instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip soundToPlay;
	static SoundManager instance = null;
	
	void Awake ()
	{
		if (instance) {
			DestroyImmediate (gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clears the static field so a new instance can register later.
	/// </summary>
	void OnDestroy ()
	{
		if (instance == this) {
			instance = null;
		}
	}

	public void playSound(){
		GetComponent<AudioSource>().clip=soundToPlay;
		GetComponent<AudioSource>().Play ();
	}
}
