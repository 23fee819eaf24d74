/*
 * An empty component: its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultNONUI : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
