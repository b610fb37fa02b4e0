/*
 * Shows an interstitial ad through the AdfurikunUtility object whenever Escape, Home or Menu is
 * pressed, and again on pause or quit.
 */
using UnityEngine;

public class AndroidBackBtn : MonoBehaviour {
	private AdfurikunUtility au;
	private GameObject Adfurikun;

	void Awake() {

	}
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)||Input.GetKeyDown (KeyCode.Home)||Input.GetKeyDown(KeyCode.Menu)) {

			Adfurikun = GameObject.Find("AdfurikunUtility");
			au = (AdfurikunUtility)Adfurikun.GetComponent("AdfurikunUtility");
			au.showIntersAd(Adfurikun, 0);

		}
	}
	void OnApplicationPause(bool pause)
	{
		// au is set only by a key press, so a pause or quit before any press shows no ad.
		if (pause && au != null) {
			au.showIntersAd(Adfurikun, 0);

		}
	}
	void OnApplicationQuit()
	{
		if (au != null) {
			au.showIntersAd(Adfurikun, 0);
		}
	}
}
