/*
 * Makes this object face the main camera every frame once MainPlayer's war flag is set.
 */
using UnityEngine;

public class Hostage : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
		if (GameObject.Find ("MainPlayer").GetComponent<MainGameScript>()._isWarStarted) {
			transform.LookAt(Camera.main.transform);
		}
	}
}
