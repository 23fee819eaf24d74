using UnityEngine;

/// <summary>
/// The player's script on "MainPlayer"; _isWarStarted is set once the fight has begun.
/// </summary>
public class MainGameScript : MonoBehaviour {

	public bool _isWarStarted;
}
