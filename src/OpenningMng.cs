/*
 * Awake caches the Illust, Text, TextTap and Black children of goPanelBase with their sprites and
 * alpha tweens, and Start shows page one. WaitForScene fades in the black cover and the
 * illustration, then the text after 0.7 s, then the tap prompt 1.5 s later. nextTap advances
 * iTapNo, clears the page with resetObj and swaps both sprite names.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Tap-through intro of five illustrations. The fifth tap loads Stage1.
/// </summary>
public class OpenningMng : MonoBehaviour
{

	public GameObject goPanelBase;
	private GameObject goIllust;
	private GameObject goText;
	private GameObject goBlack;
	
	private GameObject goTextTapButton;
	
	private UISprite uisIllust;
	private UISprite uisText;

	private TweenAlpha twaIllust;
	private TweenAlpha twaText;
	
	private int iTapNo = 0;


	//SE
	public AudioClip bgmFall;
	public AudioClip bgmHit;
	
	void Awake() {
		GameinfoScript.bGbMngFlg = true;
		goIllust = goPanelBase.transform.FindChild("Illust").gameObject;
		goText = goPanelBase.transform.FindChild("Text").gameObject;
		goTextTapButton = goPanelBase.transform.FindChild("TextTap").gameObject;
		goBlack = goPanelBase.transform.FindChild("Black").gameObject;
		
		uisIllust = goIllust.GetComponent<UISprite>();
		uisText = goText.GetComponent<UISprite>();
		
		twaIllust = goIllust.GetComponent<TweenAlpha>();
		twaText = goText.GetComponent<TweenAlpha>();
	}

	void Start() {
		goBlack.SetActive(true);
		uisIllust.spriteName = "common_OP1illust";
		uisText.spriteName = "common_OP1";
		StartCoroutine(WaitForScene());
		// Hiding TextTap after StartCoroutine still works, because the coroutine only ran up to
		// its first yield; the prompt reappears about 2.2 s later (0.7 + 1.5).
		goTextTapButton.SetActive(false);
	}

	void Update() {
	
	}
	private IEnumerator WaitForScene() {
		
		goBlack.SetActive(true);
		goBlack.GetComponent<TweenAlpha>().enabled = true;
		goIllust.SetActive(true);
		twaIllust.enabled = true;
		yield return new WaitForSeconds(0.7f);
		goText.SetActive(true);
		twaText.enabled = true;
		yield return new WaitForSeconds(1.5f);
		goTextTapButton.SetActive(true);
	}
	
	private void nextTap() {
		// Incremented before the switch, so the first call shows the second page (case 1); a call
		// after case 5 matches no case and only resets.
		iTapNo++;
		resetObj();
		switch( iTapNo ) {
		case 1:
			uisIllust.spriteName = "common_OP2illust";
			uisText.spriteName = "common_OP2";
			StartCoroutine(WaitForScene());
			break;
		case 2:
			uisIllust.spriteName = "common_OP3illust";
			uisText.spriteName = "common_OP3";
			StartCoroutine(WaitForScene());
			break;
		case 3:
			audio.PlayOneShot(bgmFall);
			uisIllust.spriteName = "common_OP4illust";
			uisText.spriteName = "common_OP4";
			StartCoroutine(WaitForScene());
			break;
		case 4:
			audio.PlayOneShot(bgmHit);
			uisIllust.spriteName = "common_OP5illust";
			uisText.spriteName = "common_OP5";
			StartCoroutine(WaitForScene());
			break;
		case 5:
			Application.LoadLevel("Stage1");
			break;
		}
	}
	
	private void resetObj() {
		goTextTapButton.SetActive(false);
		goIllust.SetActive(false);
		goText.SetActive(false);
		twaIllust.enabled = false;
		twaText.enabled = false;
		// Resetting the tweens lets the next WaitForScene replay each fade from its start rather
		// than from where it stopped.
		twaIllust.Reset();
		twaText.Reset();
		goBlack.GetComponent<TweenAlpha>().Reset();
	}
}
