/*
 * Clear-scene controller. Awake shows an interstitial ad, and Start shows a reload background and
 * fades it out with a coroutine. Start then plays the clear sound unless the most recent clear was
 * stage 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * ゲームの結果シーンを表示する。
 */

public class ClearSceneController : GameManager
{
	public GameObject bgObj;
	public GameObject messageObj;
	private UISprite bgSprite;
	private UISprite messageSprite;
	private int recentClearStage;
	public GameObject goReloadBg;
	private UIWidget UIWReloadBg;
	public GameObject nexStageObj;
	//広告
	private AdfurikunUtility au;
	private GameObject Adfurikun;
	
	void Awake(){
		
		GameObject Adfurikun = GameObject.Find("AdfurikunUtility");
		au = (AdfurikunUtility)Adfurikun.GetComponent("AdfurikunUtility");
		au.showIntersAd(Adfurikun, 0);
	}
	
	private float bgAlphavalue = 1.0f;
	private float waitTime = 0.5f;

	/*
	 *	クリアシーン黒背景フェード
	 */
	private IEnumerator fadeOut(){
		UIWReloadBg=(UIWidget)goReloadBg.GetComponent("UIWidget");
		UIWReloadBg.color = new Color (1f, 1f, 1f, 1f);
	
		double waited = 0;
		// Alpha drops by 0.01 each frame from 1.0, so the loop takes about 101 frames, roughly 1.7
		// seconds at 60 fps, before the background is deactivated.
		while ( 0 <= bgAlphavalue )
		{
			waited += Time.deltaTime;
			
			bgAlphavalue -= 0.01f;
			UIWReloadBg.color = new Color(1f,1f,1f,bgAlphavalue);
			
			yield return 0;
		}
		goReloadBg.SetActive(false);

	}
	
	// Use this for initialization
	void Start ()
	{
		//ゲーム開始前の黒板表示
		goReloadBg.SetActive(true);
		// The coroutine is started by name, so this string must match fadeOut exactly.
		StartCoroutine("fadeOut");
		recentClearStage=GameinfoScript.getRecentClearStage();
		if(recentClearStage==10){
		
		}else{
		AudioManager.instance.Clear.Play();

		}
		

        
	}
	
	// Update is called once per frame
	void Update ()
	{
	

	}
	
}
