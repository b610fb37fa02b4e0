/*
 * Runs one panorama stage: Start opens view 1 and the intro, and Update drives two timers that
 * pause and restart the face animations. Footer clicks switch among seven panel views plus a zoom
 * panel. The story runs as a chain: touchOogiTalk → comment → longComment steps →
 * zoomStartClick("Aube") → aubeTouch → waitForSuzuAube (view 7) → more longComment steps →
 * clearScene. Each step stores the next method name and argument in gbmTextBase, and the flags
 * bIsText and bAubeGetFlg make later calls return early. Coroutines set GameinfoScript.bGbMngFlg
 * to false while they run and back to true when done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// パノラマ制御メインスクリプト（6.迷い込んだ屋敷）
/// </summary>
public class View6 : ViewObj6
{
	/// <summary>
	/// メインメソッド（インスタンス生成時に呼ばれる）
	/// </summary>
	public View6()
	{
	}
	
	/// <summary>
	/// Awake（インスタンス生成後、最初に呼ばれる）
	/// </summary>
	void Awake ()
	{
		// Unity calls Awake before Start on this component, so whatever objAwake sets up exists
		// before baseStart runs.
		objAwake();
	}
	
	/// <summary>
	/// 初期表示メソッド（初回の処理は必ずこのメソッド）
	/// </summary>
	void Start ()
	{
		baseStart();
		// footerViewChangeClick plays bgmView only when bFirstViewChange is set, and its view-1
		// branch sets that flag at the end. Later returns to view 1 therefore play the sound,
		// while this first call from Start does not.
		footerViewChangeClick(1);
		introTitle(6);
		creatFog();
	}
	
	/// <summary>
	/// Update
	/// </summary>
	void Update ()
	{
		baseUpdate();
		
		// スズ　表情の時間間隔を取る
		fBlinkTime = fBlinkTime + Time.deltaTime;
		// WaitForBlink sets fBlinkTime to zero before its first yield, and that part runs inside
		// StartCoroutine. So each time the threshold is crossed, only one coroutine starts.
		if (fClearBlinkTime < fBlinkTime) {
			StartCoroutine(WaitForBlink());
		}
		
		// スズ表情を時間間隔を取る
		fSisterAnmTime = fSisterAnmTime + Time.deltaTime;
		// The same pattern applies here: WaitForSisterAnm zeroes fSisterAnmTime synchronously, so
		// the next frame does not start another one.
		if (fSisterAnmLimitTime < fSisterAnmTime) {
			StartCoroutine(WaitForSisterAnm());
		}
	}
	
	/// <summary>
	/// スズ　表情のセット
	/// </summary>
	IEnumerator WaitForBlink ()
	{
		fBlinkTime = 0f; // スズ　表情の時間間隔を初期化

		// スズ小さい表情
		if (goFaceSmallAnim.activeInHierarchy) {
			// The animation is disabled only while its object is active in the hierarchy, but
			// Reset runs either way.
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		
		// スズ大きい表情
		if (goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();

		// Float Random.Range includes both ends, so the faces stay stopped for 5 to 15 seconds
		// before Blink re-enables them.
		yield return new WaitForSeconds(Random.Range(5f, 15f));

		// Blink re-enables only the animations whose objects are still active when the wait ends.
		Blink();
	}

	/// <summary>
	/// スズ　表情の実行
	/// </summary>
	void Blink ()
	{
		// スズ小さい表情
		if (goFaceSmallAnim.activeInHierarchy) {
			uisaFaceSmallAnim.enabled = true;
		}
		
		// スズ大きい表情
		if (goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = true;
		}
	}
	
	/// <summary>
	/// スズ　ランダム表情のセット
	/// </summary>
	IEnumerator WaitForSisterAnm ()
	{
		fSisterAnmTime = 0f; // スズ　表情の時間間隔を初期化
		
		// The random face animation is paused and reset, then re-enabled after roughly 1 to 1.1
		// seconds, but only if goSisterInView1 is still active.
		if (goSisterInView1.activeInHierarchy) {
			uisaSisterInView1.enabled = false;
		}
		uisaSisterInView1.Reset(); // スズ　ランダム表情をリセット

		yield return new WaitForSeconds(Random.Range(1f, 1.1f));

		if (goSisterInView1.activeInHierarchy) {
			uisaSisterInView1.enabled = true;
		}
	}

	/// <summary>
	/// スズ舞い起動
	/// </summary>
	void touchSister ()
	{
		// The dance runs only when bItemChoiceSuzuFlg is set; otherwise a touch does nothing.
		if (bItemChoiceSuzuFlg){
			suzuDance();
			StartCoroutine(WaitForSisterTween());
		}
	}
	
	/// <summary>
	/// スズ舞い実行
	/// </summary>
	IEnumerator WaitForSisterTween ()
	{
		// bGbMngFlg stays false for the whole 6.2-second sequence: a 1.2 s wait, then the tween,
		// then 5 s, then the sound and hiding.
		GameinfoScript.bGbMngFlg = false;
		
		yield return new WaitForSeconds(1.2f);
		
		twaSisterInView1.enabled = true;

		yield return new WaitForSeconds(5f);
		
		audio.PlayOneShot(bgmStatusdown);
		// Once goSisterInView1 is inactive, WaitForSisterAnm stops disabling and enabling its
		// animation.
		goSisterInView1.SetActive(false);
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Footerエフェクトオフ
	/// </summary>
	void commentCler ()
	{
		charTextReset();
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}
	
	/// <summary>
	/// フッタークリック後の画面処理
	/// </summary>
	void footerViewChangeClick (int paramViewNumber)
	{
		// BGM -----
		if (bFirstViewChange) {
			// This is false on the call from Start, so the first view opens silently.
			audio.PlayOneShot(bgmView);
		}
		
		// パネルを格納しているオブジェクトのActiveをオフにする
		goPanelView1.SetActive(false);
		// Every view panel and the zoom panel are switched off first, so only what the chosen
		// branch turns on remains visible.
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		// In view 1 the ghost flag follows bSisterEvFlg, which touchOogiTalk sets. Before that
		// event the random face timer is also restarted.
		if (paramViewNumber == 1) {
			// 幽霊出現
			if (bSisterEvFlg == false) {
				bGhostEncountInSceneFlg = false;
				// スズランダム表情初期化
				fSisterAnmTime = 0f;
			} else {
				bGhostEncountInSceneFlg = true;
			}
			
			// 幽霊出現Flg確認用(初回のファンクション実行時は強制的にfalse化)
			if(!bFirstViewChange){
				// On the first call, from Start, the flag is false whatever bSisterEvFlg holds.
				bGhostEncountInSceneFlg = false;
			}
			
			// パーティクル off
			pV7Particle.Stop();
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
			
			// This is set after the view-1 work, so the check above and the bgmView sound both see
			// the earlier value.
			bFirstViewChange = true;
		}
		
		// Views 2 to 6 always set the ghost flag and call ghostEncount; view 6 also stops the
		// particle effect.
		if (paramViewNumber == 2) {
			// 幽霊出現
			bGhostEncountInSceneFlg = true;
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
		}
		
		if (paramViewNumber == 3) {
			// 幽霊出現
			bGhostEncountInSceneFlg = true;
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
		
		}
		
		if (paramViewNumber == 4) {
			// 幽霊出現
			bGhostEncountInSceneFlg = true;
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
		}
		
		if (paramViewNumber == 5) {
			// 幽霊出現
			bGhostEncountInSceneFlg = true;
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
		}
		
		if (paramViewNumber == 6) {
			// 幽霊出現
			bGhostEncountInSceneFlg = true;
			
			// パーティクル off
			pV7Particle.Stop();

			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
			
			// 幽霊エンカウントクリック
			ghostEncount();
		}
		
		// View 7 is the only view that plays the particle effect and skips ghostEncount.
		// waitForSuzuAube switches here.
		if (paramViewNumber == 7) {
			// 幽霊出現
			bGhostEncountInSceneFlg = false;
			
			// パーティクル on
			pV7Particle.Play();
			
			// 基本メソッド
			baseFooterViewChangeClick(paramViewNumber);
			
			// チャットコメント削除
			commentCler();
		}
	}
	
	
	/// <summary>
	/// スズ当たり判定
	/// </summary>
	void touchOogiTalk ()
	{
		// Clearing bIsText lets comment get past its guard. Setting bSisterEvFlg makes later
		// visits to view 1 set the ghost flag.
		bIsText = false;
		bSisterEvFlg = true;
		// 青年のセリフ == stage06_serif01
		comment(new[]{"0","stage06_serif01"});
	}
	
	
	/// <summary>
	/// チャットコメント
	/// </summary>
	void comment (string[] argumentArr)
	{
		// After waitForSuzuAube sets bAubeGetFlg, this returns before the footer buttons are
		// hidden or any sound plays.
		if (bAubeGetFlg) {
			return;
		}
		
		// A first element of "0" selects the bgmItemselect sound. int.Parse throws FormatException
		// if the text is not numeric.
		int paramArrFlg = int.Parse(argumentArr[0]);
		string paramText = argumentArr[1];
		
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		if (paramArrFlg == 0) {
			audio.PlayOneShot(bgmItemselect);
		}

		// When text is already showing, the buttons are still hidden and the sound still plays
		// before this return.
		if (bIsText) {
			return;
		}
		
		if (!bIsText) {
			bIsText = true;
			
			baseComment(paramText);
			
			switch (paramText) {

				// Only "stage06_serif01" has a case. For any other key bIsText stays true, so
				// later comment calls stop at the guard unless other code clears it.
				case "stage06_serif01":
					bcTextBase.enabled = true;
					faceChange(4, 1, "Oogi");
					uisText.spriteName = paramText;
					// This starts the longComment chain; the next tap on the text base leads to
					// "stage06_serif02".
					gbmTextBase.functionName = "longComment";
					gbmTextBase.strArgument = "stage06_serif02";
					// bIsText is reset here so this key does not block later comment calls.
					bIsText = false;
					
					bcFooterSuzu.enabled = false;
					iconColliderOff();
					break;
			} // switch
		}
	}
		
		
	/// <summary>
	/// 台詞末端
	/// </summary>
	void longComment (string textype)
	{
		// The sound plays on every call, even for keys with no case.
		audio.PlayOneShot(bgmItemselect);
		
		switch (textype) {
			
			case "stage06_serif02":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(1, 1, "Suzu");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif03";
				break;
				
			case "stage06_serif03":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(7, 1, "Suzu");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif04";
				break;
				
			// serif04 resets and replays goCharaLarge's TweenPosition, and from here on the
			// speaker's face is set with largefaceChange.
			case "stage06_serif04":
				charTextReset();
				hintOff();
				goCharaLarge.GetComponent<TweenPosition>().Reset();
				goCharaLarge.GetComponent<TweenPosition>().enabled = true;
				bcTextBase.enabled = true;
				
				// 藍青年の表情
				largefaceChange(1, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif05";
				break;
				
			// The small face is set back to the default before the large one, so the two
			// characters do not conflict.
			case "stage06_serif05":
				// スズとコンフリクトを避けるため
				faceChange(1, 1, "Suzu");
				
				hintOff();
				bcTextBase.enabled = true;
				
				// 藍青年の表情
				largefaceChange(1, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif06";
				break;
				
			// serif06 ends the first chain. The next tap goes to zoomStartClick with "Aube", with
			// intArgument 1 and arrFlg true, unlike the other steps.
			case "stage06_serif06":
				noSmallChar();
				hintOff();
				bcTextBase.enabled = true;
				
				// 藍青年の表情
				largefaceChange(3, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "zoomStartClick";
				// boxCollider データ格納
				gbmTextBase.strArgument = "Aube";
				gbmTextBase.intArgument = 1;
				gbmTextBase.arrFlg = true;
				break;
				
			// waitForSuzuAube stores "stage06_serif09" as the argument, so the chain resumes here
			// after view 7 opens.
			case "stage06_serif09":
				hintOff();
				bcTextBase.enabled = true;
				largefaceChange(3, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif10";
				break;
				
			case "stage06_serif10":
				hintOff();
				bcTextBase.enabled = true;
				largefaceChange(3, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "longComment";
				// boxCollider データ格納
				gbmTextBase.strArgument = "stage06_serif11";
				break;
				
			// The last step points the text base at clearScene with an empty argument.
			case "stage06_serif11":
				hintOff();
				bcTextBase.enabled = true;
				largefaceChange(2, 1, "Oogi");
			
				// text
				uisText.spriteName = textype;
				// boxCollider 台詞中処理
				gbmTextBase.functionName = "clearScene";
				// boxCollider データ格納
				gbmTextBase.strArgument = string.Empty;
				break;
		}
	}
	
	
	/// <summary>
	/// clearScene
	/// </summary>
	protected void clearScene ()
	{
		// The view-7 particles are stopped before the fade and scene change.
		pV7Particle.Stop();
		StartCoroutine(WaitForClear());
	}
	
	/// <summary>
	/// ClearシーンWaitForClear
	/// </summary>
	IEnumerator WaitForClear ()
	{
		// bGbMngFlg is not set back to true here, because the level is replaced after the fade.
		GameinfoScript.bGbMngFlg = false;
		
		// The BlackOut prefab is placed under goPanel at local (1,0,0) with scale 1.2, the same
		// placement waitForSuzuAube uses.
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
		goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		yield return new WaitForSeconds(0.5f);

		// Progress is saved before the load call, so the clear is recorded when ClearScene opens.
		clearStageSave();
		Application.LoadLevel("ClearScene");
	}
	
	
	/// <summary>
	/// 台詞の履歴を判断しFooterエフェクトを適合する
	/// </summary>
	void commentClerFooterChange (string footerBtn)
	{
		// An unrecognised value changes neither button but still resets the text.
		if (footerBtn == "Left") {
			goFooterBtnLeft.SetActive(true);
		}
		else if (footerBtn == "Right") {
			goFooterBtnRight.SetActive(true);
		}
		else if (footerBtn == "Both") {
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		}
		else if (footerBtn == "BothNone") {
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
		}
		
		charTextReset();
	}
	
	
	/// <summary>
	/// ズームスタートクリック
	/// </summary>
	void zoomStartClick (string[] argumentArr)
	{
		// During a ghost event or after the young man is caught, no zoom opens and no sound plays.
		if (bGhostEveActiveFlg || bAubeGetFlg) {
			return;
		}
		
		// スズを選択済み
		if (bItemChoiceSuzuFlg) {
			// With Suzu chosen as the item, a zoom tap goes to suzuChoiceTouch instead of opening
			// the zoom.
			suzuChoiceTouch();
			return;
		}
		
		// 文字数にて分岐
		int paramArrFlg = int.Parse(argumentArr[0]);
		string paramZoomImgName = argumentArr[1];
		
		// Sound depends on the flag. For example, {"0","ZmOmikuji"} from itemGet plays nothing,
		// and a nonzero flag plays bgmAube only for "Aube".
		if (paramZoomImgName == "Aube" && paramArrFlg != 0) {
			audio.PlayOneShot(bgmAube);
		}
		else if (paramArrFlg != 0) {
			audio.PlayOneShot(bgmZoom);
		}
		
		// Footerエフェクトオフ
		commentCler();

		// すべてのズーム画面オブジェクトを格納してるGameobjectを非アクティブ
		zmObjAllNoneActive();
		
		// 基本モーション
		baseZoomStartClick(paramZoomImgName, paramArrFlg);
		
		// Only "Aube" gets extra setup; any other name gets just the shared base zoom.
		switch (paramZoomImgName) {
			
			case "Aube":
				StartCoroutine(waitForPlayFlashBg());
				ParentZmItemObj.SetActive(true);
				// The instance is kept in goZmItemAube so that zoomEndClick and waitForSuzuAube
				// can reach and destroy it.
				goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube06")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				// The text base collider is turned off, so taps on the text do not advance the
				// dialogue while this zoom is open.
				bcTextBase.enabled = false;
				
				// 少女の表情
				faceChange(1, 1, "Suzu");
				// Stage6 セリフ青年を捕まえて
				uisText.spriteName = "stage06_serif07";
				
				// footer制御
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				// スズエフェクト制御
				bcFooterSuzu.enabled = false;
				iconColliderOff();
				break;
		}
	}
	
	
	/// <summary>
	/// ズームスタートクリック
	/// </summary>
	void zoomDoubleStartClick (string[] argumentArr)
	{
		// bgmZoom plays on every call, before the name is checked.
		audio.PlayOneShot(bgmZoom);
		// 文字数にて分岐
		int paramArrFlg = int.Parse(argumentArr[0]);
		string paramZoomImgName = argumentArr[1];
		
		switch (paramZoomImgName) {

			case "Aube":
				goZmBg2.SetActive(true);
				ParentZmItemObj.SetActive(true);
				StartCoroutine(waitForPlayFlashBg());
				ParentZmItemObj.SetActive(true);
				// This branch uses the Item_ZmAube04 prefab and a stage-4 line, not the
				// Item_ZmAube06 prefab and the stage-6 line used by zoomStartClick.
				goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube04")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				bcTextBase.enabled = false;
				
				// 少女の表情
				faceChange(1, 1, "Suzu");
				// Stage4 セリフ
				uisText.spriteName = "stage04_serif23";

				// footer制御
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				// スズエフェクト制御
				bcFooterSuzu.enabled = false;
				break;

			case "Omikuji":
				goZmBg2.SetActive(true);
				ParentZmItemObj.SetActive(true);
				goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
				instantZmItemStateChange(goZmItemOmikuji);
				goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
				bcTextBase.enabled = false;
				
				// 少女の表情
				faceChange(1, 0, "Suzu");
				// Default セリフ 戻ることができる
				uisTextDefo.spriteName = "def_serif10";
				// footer制御
				gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
				// Both footer buttons now show a cancel sprite and call zoomDoubleEndClick with
				// "Omikuji"; that method points them back at zoomEndClick.
				gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
				uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
				uisFooterBtnRightImg.spriteName = "play_camera_cancel";
				gbmFooterBtnLeft.strArgument = "Omikuji";
				gbmFooterBtnRight.strArgument = "Omikuji";
				break;
		}
	}
	
	
	/// <summary>
	/// 青年起動
	/// </summary>
	void aubeTouch ()
	{
		// bgmTin plays at once, and the catch sequence runs as a coroutine.
		audio.PlayOneShot(bgmTin);
		StartCoroutine(waitForSuzuAube());
	}
	
	/// <summary>
	/// スズ青年
	/// </summary>
	IEnumerator waitForSuzuAube ()
	{
		// すべての基本機能が使えなくなる
		bAubeGetFlg = true;
		
		// bAubeGetFlg is set just before this line, and from then on comment and zoomStartClick
		// return early.
		GameinfoScript.bGbMngFlg = false;
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		
		// Flash
		StartCoroutine(waitForPlayFlashBg());

		yield return new WaitForSeconds(0.3f);
		
		// The next call, zoomEndClick with {"0","Aube"}, destroys goZmItemAube and hides goZmBg2,
		// passing flag 0 to the base close and chgItemChoiceBg.
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;

		// ズーム画面を閉じる
		zoomEndClick(new[]{"0","Aube"});
		
		yield return new WaitForSeconds(0.3f);
		
		suzuChoiceOff();
		bcFooterSuzu.enabled = false;
		
		// The screen goes dark for 0.5 s and view 7 is switched in while dark. A BlackIn prefab
		// then plays for another 0.5 s.
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
		goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		yield return new WaitForSeconds(0.5f);
		
		Destroy (goBlockOut);
		goBlockOut = null;
		
		// V7へ
		footerViewChangeClick(7);
		
		// BlackIn uses the same parent, position and scale as BlackOut, so the two fades line up.
		GameObject goBlockIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
		goBlockIn.transform.parent = goPanel.transform;
		goBlockIn.transform.localPosition = new Vector3(1f, 0f, 0f);
		goBlockIn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		yield return new WaitForSeconds(0.5f);
		
		Destroy (goBlockIn);
		goBlockIn = null;
		
		// セリフ
		hintOff();
		// The dialogue resumes at serif08 with serif09 next. intArgument 0 and arrFlg false
		// overwrite the values left by the serif06 step.
		bcTextBase.enabled = true;
		// 藍青年の表情
		largefaceChange(3, 1, "Oogi");
		// text
		uisText.spriteName = "stage06_serif08";
		// boxCollider 台詞中処理
		gbmTextBase.functionName = "longComment";
		// boxCollider データ格納
		gbmTextBase.strArgument = "stage06_serif09";
		gbmTextBase.intArgument = 0;
		gbmTextBase.arrFlg = false;
		
		// The footer buttons stay hidden during this dialogue, even after view 7 has been set up.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);

		// Input managed by bGbMngFlg is restored only after the fade and the dialogue setup are
		// done.
		GameinfoScript.bGbMngFlg = true;
	}
	
	
	/// <summary>
	/// 空白タッチ
	/// </summary>
	void zoomDoubleEndClick (string[] argumentArr)
	{
		// 文字数にて分岐
		int paramArrFlg = int.Parse(argumentArr[0]);
		// Only "Omikuji" is handled; other names change nothing.
		string paramZoomImgName = argumentArr[1];
		
		switch (paramZoomImgName) {
			
			case "Omikuji":
				audio.PlayOneShot(bgmCancel);
				ParentZmItemObj.SetActive(false);
				goZmBg2.SetActive(false);
				checkDestroyObj();
				
				// footer制御
				gbmFooterBtnLeft.functionName = "zoomEndClick";
				// The footer is pointed back at zoomEndClick with "ZmOmikuji", undoing the
				// rewiring done in zoomDoubleStartClick.
				gbmFooterBtnRight.functionName = "zoomEndClick";
				gbmFooterBtnLeft.strArgument = "ZmOmikuji";
				gbmFooterBtnRight.strArgument = "ZmOmikuji";
				break;
		}
	}
	
	
	/// <summary>
	/// ズームを閉じる
	/// </summary>
	void zoomEndClick (string[] argumentArr)
	{
		// Order of steps: base close, hide all zoom objects, reset the footer, stop the
		// item-choice background flash, then per-item cleanup.
		int paramArrFlg = int.Parse(argumentArr[0]);
		string paramZoomImgName = argumentArr[1];

		// 基本モーション
		baseZoomEndClick(paramZoomImgName, paramArrFlg);
		
		// Zoom画面を非アクティブ化
		zmObjAllNoneActive();
		
		// Footerエフェクトオフ
		commentCler();
		
		// ズーム終了時にアイテムセレクトの背景の点滅をクローズ
		chgItemChoiceBg(false, paramArrFlg);
		
		switch (paramZoomImgName) {

			// For "Aube" the instance made in zoomStartClick is destroyed and the text is cleared
			// again.
			case "Aube":
				goZmBg2.SetActive(false);
				Destroy (goZmItemAube);
				charTextReset();
				break;
		}
	}
	
	
	/// <summary>
	/// アイテムゲット
	/// </summary>
	void itemGet (string itemType)
	{
		// 台詞クリアー
		charTextReset();
		
		// ギャラリーボタンのアクティブ化
		baseZoomEndItemGet();
		
		// "Ema" always uses slot 0 and bgmEma; every other item takes its slot from itemGetNo.
		int itemGetNumber;
		if (itemType == "Ema") {
			audio.PlayOneShot(bgmEma);
			itemGetNumber = 0;
		}
		else {
			audio.PlayOneShot(bgmItem);
			itemGetNumber = itemGetNo();
		}
		
		switch (itemType) {
			
			// The icon is created under ParentItemIconObj, placed by slot, and its click is set to
			// itemChoiceOn before the zoom is reopened.
			case "Omikuji":
				// ゲット済みの場合
				bItemGetOmikujiFlg = true;
				
				goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji")) as GameObject;
				goIconOmikuji.transform.parent = ParentItemIconObj.transform;
				gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
				
				itemIconPosition(goIconOmikuji, itemGetNumber);
				
				// 画像クリック時の処理を変更
				itemIconGbmChange(gbmIconOmikuji, itemGetNumber, itemType, "itemChoiceOn");

				goZmBg2.SetActive(false);
				ParentZmItemObj.SetActive(false);
				// The zoom is reopened with flag "0", so no zoom sound plays. zoomStartClick's own
				// guards can still stop it.
				zoomStartClick(new[]{"0","ZmOmikuji"});
				checkDestroyObj();
				goOmikujiInZmOmikuji.SetActive(false);
				break;
		}
	}

	//////////////////////////////////////////////////////
	//ここからはView内部での処理に使われる関数群です。 //
	/////////////////////////////////////////////////////
	
	
	/// <summary>
	/// zmObj全非表示
	/// </summary>
	void zmObjAllNoneActive ()
	{
		// zoomStartClick and zoomEndClick both run this: it clears bIsZoom, hides the zoom panel
		// and its scene panels, and destroys every zoom item.
		bIsZoom = false;
		goPanelZoom.SetActive(false);
		// ズームオブジェクトを効率的に非アクティブ化するスクリプト
		zmScenePanelAllOff();
		
		destroyAllZmItem();
	}
	
}
