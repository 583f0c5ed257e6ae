/*
 * Rating prompt buttons: RateUs also opens the store page, RateUs and Never store -1 under "Rate",
 * and every choice hides the prompt.
 */
using UnityEngine;

public class RatingScript: MonoBehaviour {

	public void RateUs() {
		Application.OpenURL("market://details?id=com.example.ghostapp");
		PlayerPrefs.SetInt("Rate", -1);
		this.gameObject.SetActive(false);

	}

	public void Never() {
		PlayerPrefs.SetInt("Rate", -1);
		this.gameObject.SetActive(false);
	}

	public void Later() {
		this.gameObject.SetActive(false);
	}

}
