/*
 * Shows one of ten tip sprites at random, then polls until build index 3 can be loaded and
 * switches to it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public Text loadingText;
	public Slider progress;
	public Image quickTip;
	public Sprite text1, text2, text3, text4, text5, text6, text7, text8, text9, text10;

	void Start () {
		// The integer Range excludes its upper bound, so randomTip is 1 to 10 and one of the
		// branches below always matches.
		int randomTip = Random.Range(1, 11);
		
		if (randomTip == 1) {
			quickTip.sprite = text1;
		}
		else if (randomTip == 2) {
			quickTip.sprite = text2;
		}
		else if (randomTip == 3) {
			quickTip.sprite = text3;
		}
		else if (randomTip == 4) {
			quickTip.sprite = text4;
		}
		else if (randomTip == 5) {
			quickTip.sprite = text5;
		}
		else if (randomTip == 6) {
			quickTip.sprite = text6;
		}
		else if (randomTip == 7) {
			quickTip.sprite = text7;
		}
		else if (randomTip == 8) {
			quickTip.sprite = text8;
		}
		else if (randomTip == 9) {
			quickTip.sprite = text9;
		}
		else if (randomTip == 10) {
			quickTip.sprite = text10;
		}
	}

	void Update () {
		if (Application.GetStreamProgressForLevel(3) == 1) {
			// The time scale is set back to 1 before the load, so the next scene starts at normal
			// speed even if an earlier scene changed it.
			Time.timeScale = 1;
			Application.LoadLevel(3);
		}
	}
}
