/*
 * Drives the title screen: Awake looks up the buttons and opening panel under goMainPanel, and
 * Update watches the opening text's TweenPosition. When that tween is no longer enabled while
 * bOpenningFlg is true, blackOutToTitle starts a coroutine that fades in an overlay, hides the
 * opening panel and turns the title audio back on. Once fOpenningPanelTime seconds pass on the
 * title, the opening panel is shown again and audio is muted every frame until the next
 * transition. Button presses go through pushButton, which plays a one-second scale tween and then
 * loads a scene, and showHelp and closeHelp add and remove a help panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnimationOrTween;


public class TopSceneController : MonoBehaviour {

	//メインBtn
	public	GameObject	goMainPanel;
	private GameObject	goBtnStart;
	private	GameObject	goBtnStageSelect;
	private	GameObject	goBtnGallery;
	private GameObject	goHelpPanel;
	private	GameObject	goOpenningPanel;
	private GameObject 	goOpenningText;

	/// <summary>
	/// True while the opening is showing. It starts true, so the title audio stays muted until the
	/// first transition.
	/// </summary>
	private	bool		bOpenningFlg = true;
	public	float		fOpenningPanelTime	=	38f;
	/// <summary>
	/// Counts up only while bOpenningFlg is false and is reset to zero whenever the opening panel
	/// is shown again.
	/// </summary>
	private float		fTitleTimeCount;

	/// <summary>
	/// Set once a known button starts its press coroutine and never cleared here, because a scene
	/// load always follows.
	/// </summary>
	private	bool		buttonPushFlg	=	false;

	//=========================================================================
	// 初期化
	//=========================================================================
	void Awake()
	{
		GameinfoScript.bGbMngFlg = true;
		// These paths are relative to goMainPanel, which must be assigned before Awake runs.
		goBtnStart			=	goMainPanel.transform.FindChild("Buttons/StartBtn").gameObject;
		goBtnStageSelect	=	goMainPanel.transform.FindChild("Buttons/StageSelectBtn").gameObject;
		goBtnGallery		=	goMainPanel.transform.FindChild("Buttons/GalleryBtn").gameObject;
		goOpenningPanel		=	goMainPanel.transform.FindChild("OpenningPanel").gameObject;
		goOpenningText		=	goOpenningPanel.transform.FindChild("OverRay/Text").gameObject;
	}

	//=========================================================================
	// ゲーム開始処理
	//=========================================================================
	void Start()
	{
		// Calls a static method on an Android plugin class, passing the current Unity activity
		// taken from UnityPlayer.
		AndroidJavaClass	classe		=	new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
		AndroidJavaClass	classPlayer	= 	new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject	activity	= 	classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		bool				isFirstOnToday	=	classe.CallStatic<bool>("isFirstOnToday",activity);
		creatFog();
	}

	//=========================================================================
	// 更新処理
	//=========================================================================
	void Update()
	{
		// The opening ends when its text tween stops, and only if a transition is not already
		// running.
		if(!goOpenningText.GetComponent<TweenPosition>().enabled && bOpenningFlg){
			blackOutToTitle();

		}
		//オープニングコルーチンが終了するとカウントスタート
		if(!bOpenningFlg){
			fTitleTimeCount		+=	Time.deltaTime;
			// With the default of 38, the opening panel comes back after about 38 seconds of
			// frames on the title.
			if(fTitleTimeCount	>	fOpenningPanelTime){
				bOpenningFlg	=	true;
				fTitleTimeCount	=	0;
				goOpenningPanel.SetActive(true);
			}
		}

		//オープニング中はタイトルの音を止める
		if(bOpenningFlg){
			AudioSource[]	CamAudios	=	goMainPanel.GetComponents<AudioSource>();
			foreach(AudioSource audio in CamAudios){
				audio.enabled = false;
			}

		}else{

		}

	}

	//=========================================================================
	// 起動画面からメニューへの処理(少し待つ)
	//=========================================================================
	private	void	blackOutToTitle()
	{
		// Clearing the flag first stops Update from matching again, so only one transition
		// coroutine runs.
		if(!bOpenningFlg)	return;
		bOpenningFlg	=	false;
		StartCoroutine(WaitForViewChange2());
	}

	private IEnumerator WaitForViewChange2()
	{


		// The 2-second tween duration matches the two 2-second waits below.
		GameObject	goBlackInOut			=	Instantiate(Resources.Load("Prefabs/BlackInOut")) as GameObject;
		goBlackInOut.transform.parent		=	goMainPanel.transform;
		goBlackInOut.transform.localPosition=	new Vector3(0,0,0);
		goBlackInOut.transform.localScale	=	new Vector3(1,1,1);
		goBlackInOut.GetComponent<TweenAlpha>().duration	=	2f;
		yield return new WaitForSeconds(2.0f);

		// Resetting and re-enabling the tween replays the text when the panel is next shown, and
		// its end triggers the next transition.
		goOpenningText.GetComponent<TweenPosition>().Reset();
		goOpenningText.GetComponent<TweenPosition>().enabled =	true;

		goOpenningPanel.SetActive(false);
		AudioSource[]	CamAudios	=	goMainPanel.GetComponents<AudioSource>();
		foreach(AudioSource audio in CamAudios){
			audio.enabled = true;
		}

		yield return new WaitForSeconds(2.0f);

		// The overlay is removed only after the second wait, once the title is showing.
		Destroy(goBlackInOut);
		goBlackInOut = null;
	}

	//=========================================================================
	// モヤ生成
	//=========================================================================
	void	creatFog()
	{
		//霧
		GameObject	goFog							=	Instantiate(Resources.Load("Prefabs/Fog/Fog1")) as GameObject;
		// Each fog prefab is parented to the panel at a fixed local position and scale, and the
		// reference is dropped after each one.
		goFog.transform.parent						=	goMainPanel.transform;
		goFog.transform.localPosition				=	new Vector3(-554,-299,0);
		goFog.transform.localScale					=	new Vector3(1,1,1);
		goFog										=	null;

		goFog										=	Instantiate(Resources.Load("Prefabs/Fog/Fog2")) as GameObject;
		goFog.transform.parent						=	goMainPanel.transform;
		goFog.transform.localPosition				=	new Vector3(-483,-283,0);
		goFog.transform.localScale					=	new Vector3(0.7f,0.7f,1);
		goFog										=	null;

		goFog										=	Instantiate(Resources.Load("Prefabs/Fog/Fog3")) as GameObject;
		goFog.transform.parent						=	goMainPanel.transform;
		goFog.transform.localPosition				=	new Vector3(-610,357,0);
		goFog.transform.localScale					=	new Vector3(0.6f,0.6f,1);
		goFog										=	null;

		goFog										=	Instantiate(Resources.Load("Prefabs/Fog/Fog4")) as GameObject;
		goFog.transform.parent						=	goMainPanel.transform;
		goFog.transform.localPosition				=	new Vector3(-570,-46,0);
		goFog.transform.localScale					=	new Vector3(0.65f,0.65f,1);
		goFog										=	null;
	}

	//=========================================================================
	// ボタン押下時処理(同時押下時に実行されない対応)
	//=========================================================================
	private void pushButton(string btnType)
	{
		// Ignores presses after the first, so pressing buttons together starts only one scene
		// change.
		if(buttonPushFlg)	return;
		StartCoroutine(WaitForButton(btnType));
	}

	//=========================================================================
	// ボタン押下時処理(少し待ってからシーン遷移開始)
	//=========================================================================
	private IEnumerator WaitForButton(string btnType)
	{
		// The flag stays false during the one-second press animation and is set true again just
		// before each scene load.
		GameinfoScript.bGbMngFlg	=	false;
		switch(btnType){
			case "Start":
				buttonPushFlg	=	true;
				goBtnStart.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(1);
				goBtnStart.GetComponent<TweenScale>().enabled = false;
				// Restores scale 1 after stopping the tween, so the button is not left
				// mid-animation.
				goBtnStart.transform.localScale				=	new Vector3(1f,1f,1f);
				GameinfoScript.bGbMngFlg	=	true;

				//前回プレイしたステージがある場合
				if(PlayerPrefs.HasKey("NowStageNo")){
					// Resumes the saved stage. For example, NowStageNo 3 loads scene "Stage3", and
					// with no saved key Stage1 is loaded.
					Application.LoadLevel("Stage"+PlayerPrefs.GetInt("NowStageNo").ToString());
				}else{
					Application.LoadLevel("Stage1");
				}
				break;
			case "StageSelect":
				buttonPushFlg	=	true;
				goBtnStageSelect.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(1);
				goBtnStageSelect.GetComponent<TweenScale>().enabled = false;
				goBtnStageSelect.transform.localScale				=	new Vector3(1f,1f,1f);
				GameinfoScript.bGbMngFlg	=	true;
				Application.LoadLevel("StageSelectScene");
				break;
			case"Gallery":
				buttonPushFlg	=	true;
				goBtnGallery.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(1);
				goBtnGallery.GetComponent<TweenScale>().enabled = false;
				goBtnGallery.transform.localScale				=	new Vector3(1f,1f,1f);
				GameinfoScript.bGbMngFlg	=	true;
				Application.LoadLevel("GalleryScene");
				break;
		}
	}


	//=========================================================================
	// モアを表示
	//=========================================================================
	private	void	moreAppMove()
	{
		// Shows a screen from an Android SDK through a JNI static call on the current activity.
		AndroidJavaClass	gameFeat	=	new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass	classPlayer	= 	new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject	activity	= 	classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		gameFeat.CallStatic("show",activity);
	}
	//=========================================================================
	// ヘルプを表示
	//=========================================================================
	public	void	showHelp()
	{
		// Each call creates a new panel and overwrites goHelpPanel, so closeHelp destroys only the
		// latest one.
		goHelpPanel						=	Instantiate(Resources.Load("Prefabs/HelpPanel")) as GameObject;
		goHelpPanel.transform.parent	=	goMainPanel.transform;
		goHelpPanel.transform.localPosition	=	new Vector3(1f,0,0);
		goHelpPanel.transform.localScale	=	new Vector3(0.715f,0.715f,0.715f);
	}

	//=========================================================================
	// ヘルプを閉じる
	//=========================================================================
	public	void	closeHelp()
	{
		Destroy(goHelpPanel);
	}
}
