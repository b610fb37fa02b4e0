/*
 * Runs one stage of a Unity scene: it switches among seven view panels, plays a scripted
 * first-play sequence (the Suzu encounter, the first ghost, the Aube zoom after the tansu) and
 * leads to the clear scene. Control moves from step to step mostly by writing a method name of
 * this class, plus a string or int argument, into GameButtonManager fields (functionName,
 * strArgument, intArgument) on the text box, footer buttons and spawned objects, so the next tap
 * leads to that step. Progress is held in shared flags such as bSuzuEncFlg, bFirstGhostEncFlg,
 * bTansuTouchFlg and bIsText, and the PlayerPrefs key "StartGame" marks that view 2 or 6 has been
 * opened. Timed steps run as coroutines that clear GameinfoScript.bGbMngFlg while they play and
 * set it again when they finish.
 */
using UnityEngine;
using System.Collections;

public class View1 : ViewObj1 {

	#region Awake
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake () {
		
		// 共通Awake
		objAwake();
		
	}
	#endregion

	#region Start
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		
		// 共通start
		baseStart();

		// Because the view-1 branch sets bFirstViewChange, this opening call can stay silent,
		// while every later view change plays bgmView.
		footerViewChangeClick(1);

		introTitle(1);

		creatFog();

		// "StartGame" is written only when view 2 or view 6 is first opened, so the help panel
		// appears at each Start until the player reaches one of them.
		if(PlayerPrefs.HasKey("StartGame")){
			return;
		}
		
		goPanel.GetComponent<BtnActController>().showHelp();
		
	}
	#endregion
	
	#region Update
	/// 
	/// Update this instance.
	/// 
	private void Update () {
		
		//共通メソッド
		baseUpdate();
		
		// fBlinkTime adds up frame time; when it passes fClearBlinkTime a blink coroutine starts,
		// and that coroutine zeroes the counter before its first yield, so only one coroutine
		// starts per crossing rather than one per frame.
		fBlinkTime = fBlinkTime + Time.deltaTime;
		
		if(fClearBlinkTime < fBlinkTime){
			// Starts are spaced by fClearBlinkTime no matter how long the random wait inside the
			// previous coroutine runs.
			StartCoroutine(WaitForBlink());
		}
		
	}
	#endregion
	
	#region WaitForBlink
	/// 
	/// WaitForBlink.
	/// 
	private IEnumerator WaitForBlink() {
		fBlinkTime = 0.0f;

		// The sprite animations are disabled only while their objects are active in the hierarchy,
		// but Reset is called on both every time, which holds the faces still until Blink runs.
		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();

		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();

		// Random.Range with floats returns a value from 5 to 15, so the faces stay still for that
		// many seconds before Blink enables the animations again.
		yield return new WaitForSeconds(Random.Range(5f,15f));
		
		Blink();
	}
	#endregion
	#region Blink
	/// 
	/// Blink.
	/// 
	private void Blink() {

		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled =true;
		}

		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled =true;
		}

	}
	#endregion
	// Original--------------------------------------------------------------------------------

	#region commentCler
	/// <summary>
	/// commentCler.
	/// </summary>
	private void commentCler(){
		
		// Used directly and as a text-box tap target to close a line: it resets the character text
		// and brings back both footer arrows.
		charTextReset();

		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}
	#endregion

	#region フッター_ビュー切り替え_クリック予約
	/// <summary>
	/// フッター_ビュー切り替え_クリック予約_.
	/// </summary>
	/// <param name="paramViewNumber">Param view number.</param>
	private void footerViewChangeClick(int paramViewNumber){
		
		// Skipped only before the first switch to view 1, so Start's own call makes no sound.
		if(bFirstViewChange){
			audio.PlayOneShot(bgmView);
		}
				
		// All view panels and the zoom panel are hidden first, so nothing from the previous view
		// stays visible before the chosen number is passed to baseFooterViewChangeClick.
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);

		// ビュー１=================================================
		if(paramViewNumber == 1){
			bFirstViewChange = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}

		// ビュー２=================================================
		if(paramViewNumber == 2){
			// First visit to view 2 records "StartGame", which stops Start from showing help on
			// later runs.
			if(!PlayerPrefs.HasKey("StartGame")){
				PlayerPrefs.SetInt("StartGame",1);
			}
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}

		// ビュー３=================================================
		if(paramViewNumber == 3){
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}
		
		// ビュー４=================================================
		if(paramViewNumber == 4){
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();

			// Because suzuEncScene sets bSuzuEncFlg, the Suzu encounter plays on the first visit
			// to view 4 only.
			if(!bSuzuEncFlg){
				suzuEncScene();
			}

		}

		// ビュー５=================================================
		if(paramViewNumber == 5){
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}

		// ビュー６=================================================
		if(paramViewNumber == 6){
			if(!PlayerPrefs.HasKey("StartGame")){
				PlayerPrefs.SetInt("StartGame",1);
			}
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();

			// The first ghost needs the Suzu encounter first: opening view 6 before view 4 plays
			// nothing special here.
			if(!bFirstGhostEncFlg && bSuzuEncFlg){
				firstGhostEncScene();
			}

		}

		// ビュー７=================================================
		if(paramViewNumber == 7){
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}
		
		// おばけ出現チェック
		ghostEncount();
	}
	#endregion

	#region suzuEncScene
	/// <summary>
	/// suzuEncScene.
	/// </summary>
	private void suzuEncScene(){
		
		audio.PlayOneShot(bgmItemselect);

		bSuzuEncFlg = true;
		
		// The footer arrows are hidden so the player can only move on through the dialogue; they
		// come back when the serif03 line leads to commentClerFooterChange("Both").
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		largefaceChange(3,1,"Suzu");
		
		// The large character's position tween is stopped here and the next text tap goes to
		// suzuTwnOn, which enables twpCharaLarge and starts the longComment chain serif02 then
		// serif03.
		goCharaLarge.GetComponent<TweenPosition>().enabled = false;
		
		uisText.spriteName = "stage01_serif01";
		
		gbmTextBase.functionName = "suzuTwnOn";
	}	
	#endregion
	
	#region suzuTwnOn
	/// <summary>
	/// suzuTwnOn.
	/// </summary>
	private void suzuTwnOn(){
		
		audio.PlayOneShot(bgmItemselect);

		twpCharaLarge.enabled = true;
		
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage01_serif02";
	}
	#endregion

	#region firstGhostEncScene
	/// <summary>
	/// firstGhostEncScene.
	/// </summary>
	private void firstGhostEncScene(){
		
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		// The ghost prefab is placed under goPanel at a fixed local position and scale, and its
		// button is aimed at ghostFirstTouch, which does nothing until Suzu is selected.
		goGhostEnc = Instantiate(Resources.Load("Prefabs/Ghost/Ghost")) as GameObject;
		goGhostEnc.transform.parent = goPanel.transform;
		goGhostEnc.transform.localPosition = new Vector3(-52,-69,0);
		goGhostEnc.transform.localScale = new Vector3(0.71f,0.71f,0.71f);

		gbmGhostEnc = goGhostEnc.GetComponent<GameButtonManager>();
		gbmGhostEnc.functionName = "ghostFirstTouch";
		
		// The next text tap leads to offTextAndActiveSuzuButton, which clears the text and enables
		// the footer Suzu button.
		bcTextBase.enabled = true;

		faceChange(4,1,"Suzu");

		uisText.spriteName = "stage01_serif04";
		
		gbmTextBase.functionName = "offTextAndActiveSuzuButton";
	}	
	#endregion

	#region offTextAndActiveSuzuButton
	/// <summary>
	/// offTextAndActiveSuzuButton.
	/// </summary>
	private void offTextAndActiveSuzuButton(){
		
		commentCler();
		
		// commentCler has just shown the arrows again, so they are hidden once more to keep the
		// player on the tutorial path.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		bcFooterSuzu.enabled = true;
		
		gbmFooterSuzu.functionName = "firstSuzuTouch";
		
		// Tutorial arrow 1 is parented to the footer so it points at the Suzu button, which now
		// leads to firstSuzuTouch.
		goTutorialArrow1 = Instantiate(Resources.Load("Prefabs/Tutorial/TutorialArrow1")) as GameObject;
		goTutorialArrow1.transform.parent = goFooter.transform;
		goTutorialArrow1.transform.localPosition = new Vector3(11,101,0);
		goTutorialArrow1.transform.localScale = new Vector3(1,1,1);
		
	}
	#endregion

	#region firstSuzuTouch
	/// <summary>
	/// firstSuzuTouch.
	/// </summary>
	private void firstSuzuTouch(){
		// Tutorial arrow 1 is replaced by arrow 2 on the panel once Suzu is tapped, guiding the
		// next tap to the ghost.
		Destroy(goTutorialArrow1);
		
		suzuChoiceOn();
		goTutorialArrow2 = Instantiate(Resources.Load("Prefabs/Tutorial/TutorialArrow2")) as GameObject;
		goTutorialArrow2.transform.parent = goPanel.transform;
		goTutorialArrow2.transform.localPosition = new Vector3(-39,88,0);
		goTutorialArrow2.transform.localScale = new Vector3(1,1,1);
	}	
	#endregion
	
	#region ghostFirstTouch
	/// <summary>
	/// ghostFirstTouch.
	/// </summary>
	private void ghostFirstTouch(){
		
		// A ghost tap only counts while Suzu is selected; otherwise it is ignored.
		if(bItemChoiceSuzuFlg){
			
			audio.PlayOneShot(bgmSuzunooto);
			
			goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
			goSuzuUse.transform.parent = goPanel.transform;
			goSuzuUse.transform.localPosition = new Vector3(0,0,0);
			goSuzuUse.transform.localScale = new Vector3(1,1,1);
			
			suzuChoiceOff();
			
			StartCoroutine(waitForFirstSuzuUse());
		}else{
			return;
		}
		
	}
	#endregion
	
	#region waitForFirstSuzuUse
	/// <summary>
	/// waitForFirstSuzuUse.
	/// </summary>
	private IEnumerator waitForFirstSuzuUse() {
		
		// bGbMngFlg stays false for the whole 2.5 seconds (1 + 1 + 0.5) of this sequence and is
		// set true only on the last line.
		GameinfoScript.bGbMngFlg = false;
		
		yield return new WaitForSeconds(1f);
		
		if(goSuzuUse.activeInHierarchy){
			Destroy(goSuzuUse);
		}
		if(goTutorialArrow2.activeInHierarchy){
			Destroy(goTutorialArrow2);
		}
		
		// The ghost fades through its TweenAlpha and shakes by 0.01 on x for about one second
		// before it is destroyed.
		goGhostEnc.GetComponent<TweenAlpha>().enabled = true;
		
		iTween.ShakePosition(goGhostEnc, iTween.Hash("x", 0.01));
		
		yield return new WaitForSeconds(1f);
		
		if(goGhostEnc.activeInHierarchy){
			Destroy(goGhostEnc);
		}
		
		yield return new WaitForSeconds(0.5f);
		
		bcTextBase.enabled = true;
		
		faceChange(3,1,"Suzu");
		
		uisText.spriteName = "stage01_serif05";
		
		// After this line a text tap closes it; the hint is enabled and bFirstGhostEncFlg is set,
		// which opens zoomStartClick and the tansu event.
		gbmTextBase.functionName = "commentCler";

		hintOn();
		bHintOkFlg = true;

		bFirstGhostEncFlg = true;
		
		GameinfoScript.bGbMngFlg = true;
	}
	#endregion

	#region comment
	/// <summary>
	/// comment.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void comment(string[] argumentArr){
		// Comments are silent until Suzu has been met.
		if(!bSuzuEncFlg){
			return;
		}

		// argumentArr[0] must be integer text, or int.Parse throws a FormatException.
		int iMesageNo = int.Parse(argumentArr[0]);//文章・改行
		string strTextType = argumentArr[1];
		
		// The arrows are hidden and the sound plays even when the bIsText check below returns
		// early; only the serif06 case shows the arrows again.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);

		audio.PlayOneShot(bgmItemselect);
		
		// bIsText allows one comment at a time; touchTansu clears it before calling here so its
		// line can show again.
		if(bIsText){
			return;
		}
		
		if(!bIsText){
			bIsText = true;
			
			baseComment (strTextType);
			
			switch(strTextType){
			case "stage01_serif06":
				// The text-base collider is turned off, so a tap on this line does not go to any
				// text-box target.
				bcTextBase.enabled = false;
				
				faceChange(2,1,"Suzu");
				
				uisText.spriteName = "stage01_serif06";

				goFooterBtnLeft.SetActive(true);
				goFooterBtnRight.SetActive(true);
				
				break;
			}
		}
	}
	#endregion
	
	#region longComment
	/// <summary>
	/// longComment.
	/// </summary>
	/// <param name="textype">Textype.</param>
	private void longComment(string textype){
		
		audio.PlayOneShot(bgmItemselect);
		
		// A small chain keyed by sprite name: serif02 leads to serif03, then to
		// commentClerFooterChange("Both"); serif09 leads to serif10, then to clearScene. Any other
		// name only plays the sound.
		switch(textype){
		case "stage01_serif02":
			
			uisText.spriteName = "stage01_serif02";
			
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage01_serif03";
			break;

		case "stage01_serif03":
			
			uisText.spriteName = "stage01_serif03";
			
			gbmTextBase.functionName = "commentClerFooterChange";
			gbmTextBase.strArgument = "Both";
			break;

		case "stage01_serif09":

			// The footer Suzu button is disabled for the closing lines so it cannot be chosen
			// again.
			bcFooterSuzu.enabled = false;

			largefaceChange(2,1,"Suzu");
			
			uisText.spriteName = "stage01_serif09";
			
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage01_serif10";
			break;

		case "stage01_serif10":

			largefaceChange(1,1,"Suzu");
			
			uisText.spriteName = "stage01_serif10";
			
			gbmTextBase.functionName = "clearScene";
			break;
		}
	}
	#endregion

	// Original--------------------------------------------------------------------------------

	#region scene遷移クリア
	/// 
	/// scene遷移クリア.
	/// 
	protected void clearScene() {
		// Reached through the text box after the serif10 line; the work is done in the coroutine.
		StartCoroutine(WaitForClear());	
	}
	
	#region WaitForClear
	/// 
	/// WaitForClear.
	/// 
	private IEnumerator WaitForClear() {
		
		// bGbMngFlg is not set back here because the scene is replaced after the 0.5 second
		// black-out.
		GameinfoScript.bGbMngFlg = false;
		
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1,0,0);
		goBlockOut.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		
		yield return new WaitForSeconds(0.5f);
		
		// Progress is saved before LoadLevel so the clear is stored when "ClearScene" loads.
		clearStageSave();

		Application.LoadLevel("ClearScene");
	}
	#endregion
	#endregion

	#region commentClerFooterChange
	/// <summary>
	/// commentClerFooterChange.
	/// </summary>
	/// <param name="footerBtn">Footer button.</param>
	private void commentClerFooterChange(string footerBtn){
		
		// Accepts "Left", "Right", "Both" or "BothNone"; any other string leaves the arrows as
		// they are, but the text is still reset.
		if(footerBtn == "Left"){
			goFooterBtnLeft.SetActive(true);
		}else if(footerBtn == "Right"){
			goFooterBtnRight.SetActive(true);
		}else if(footerBtn == "Both"){
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		}else if(footerBtn == "BothNone"){
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
		}
		
		charTextReset();
	}
	#endregion
	
	#region ズームビュースタートクリック予約
	/// <summary>
	/// ズームビュースタートクリック予_約.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomStartClick(string[] argumentArr){
		
		// The checks run in order: during a ghost event the tap is ignored; with Suzu selected the
		// tap goes to suzuChoiceTouch; before the Suzu and first-ghost steps are done, zooming is
		// refused.
		if(bGhostEveActiveFlg){
			return;
		}
		
		//すずチェック
		if(bItemChoiceSuzuFlg){
			suzuChoiceTouch();
			return;
		}
		
		if(!bSuzuEncFlg || !bFirstGhostEncFlg){
			return;
		}
		
		int iPanelNo = int.Parse(argumentArr[0]); //Scene切り替え
		string strObjName =  argumentArr[1];
		
		// Internal callers pass "0" as the panel number, so going back into a zoom that way makes
		// no sound; only "Aube" gets its own sound.
		if(strObjName == "Aube" && iPanelNo != 0){
			audio.PlayOneShot(bgmAube);
		}else if(iPanelNo != 0){
			audio.PlayOneShot(bgmZoom);
		}

		commentCler();
		
		// All zoom objects are cleared and bIsZoom reset before the base method and the case below
		// build the new zoom.
		zmObjAllNoneActive();
		baseZoomStartClick(strObjName, iPanelNo);
		
		switch(strObjName){
		// Only "ZmEma" has its own setup here; other names get only the shared steps above.
		case "ZmEma":
			goZmEma.SetActive(true);
			
			// iGalleryNo01 is set to 1 by itemGet when the Ema is taken, so a later visit hides
			// the Ema inside this zoom.
			if(PlayerPrefs.GetInt("iGalleryNo01") != 1){
				goEmaInZmEma.SetActive(true);
			}else{
				goEmaInZmEma.SetActive(false);
			}
			
			faceChange(1,0,"Suzu");
			
			uisTextDefo.spriteName = "def_serif11";
			
			bcTextBase.enabled = false;
			break;
		}	 
	}	
	#endregion
	
	#region ズームダブルビュースタートクリック予約
	/// <summary>
	/// ズームビュースタートクリック予_約.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomDoubleStartClick(string[] argumentArr){
		
		// Unlike zoomStartClick this has no guard flags, so callers must check state themselves.
		int iPanelNo = int.Parse(argumentArr[0]); //Scene切り替え
		string strObjName =  argumentArr[1];
		
		if(strObjName == "Aube" && iPanelNo != 0){
			audio.PlayOneShot(bgmAube);
		}else if(iPanelNo != 0){
			audio.PlayOneShot(bgmZoom);
		}

		switch(strObjName){
		case "Ema":
			
			goZmBg2.SetActive(true);
			ParentZmItemObj.SetActive(true);
			
			goZmItemEma = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmEma")) as GameObject;
			instantZmItemStateChange(goZmItemEma);
			goZmItemEma.GetComponent<BoxCollider>().enabled = true;

			bcTextBase.enabled = false;
			
			faceChange(1,0,"Suzu");
			
			uisTextDefo.spriteName = "def_serif13";

			// While the item zoom is open, both footer buttons become cancel buttons that call
			// zoomDoubleEndClick.
			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";

			break;
			
		case "Omikuji":
			
			goZmBg2.SetActive(true);
			ParentZmItemObj.SetActive(true);
			
			goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
			instantZmItemStateChange(goZmItemOmikuji);
			goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;

			bcTextBase.enabled = false;
			
			faceChange(1,0,"Suzu");
			
			uisTextDefo.spriteName = "def_serif10";

			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";

			break;
			
		case "Aube":
			
			// The Aube case hides the arrows and disables the Suzu and icon colliders, so of these
			// controls none can be used while the zoom is open.
			StartCoroutine(waitForPlayFlashBg());
			
			goZmBg2.SetActive(true);
			ParentZmItemObj.SetActive(true);
			
			goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube01")) as GameObject;
			instantZmItemStateChange(goZmItemAube);
			goZmItemAube.GetComponent<BoxCollider>().enabled = true;
			
			bcTextBase.enabled = false;
			
			faceChange(1,1,"Suzu");
			
			uisText.spriteName = "stage01_serif07";

			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);

			bcFooterSuzu.enabled = false;
			
			iconColliderOff();
			
			break;
		}	 
	}	
	#endregion

	#region touchTansu
	/// <summary>
	/// touchTansu.
	/// </summary>
	private void touchTansu(){
		
		//おばけ出現後以外は通常テキスト表示
		if(bItemChoiceSuzuFlg 
		   && bFirstGhostEncFlg
		   && !bTansuTouchFlg){
			
			bTansuTouchFlg = true;

			suzuDance();
			
			StartCoroutine(waitFortouchTansu());
			
		}else{
			
			if(bTansuTouchFlg) {
				return;
			}
			
			// In every other case bIsText is cleared so the serif06 line can be shown again.
			bIsText = false;

			comment(new string[]{"0","stage01_serif06"});
		}
		
		
		
	}
	#endregion

	#region waitFortouchTansu
	/// <summary>
	/// waitFortouchTansu.
	/// </summary>
	private IEnumerator waitFortouchTansu() {
		
		GameinfoScript.bGbMngFlg = false;

		yield return new WaitForSeconds(1f);
		

		// Panel number "1" is non-zero, so the Aube sound plays when the zoom opens.
		zoomDoubleStartClick(new string[]{"1","Aube"});
		
		GameinfoScript.bGbMngFlg = true;
	}
	#endregion
	
	#region aubeTouch
	/// <summary>
	/// aubeTouch.
	/// </summary>
	private void aubeTouch(){
		
		audio.PlayOneShot(bgmTin);
		
		// Timeline of the coroutine: at 0 s the Aube item tweens, at 1 s the footer Suzu scales
		// and the background flashes, at 1.3 s Suzu is deselected and the zoom is closed, at 1.6 s
		// serif08 shows.
		StartCoroutine(waitForSuzuAube());
	}	
	#endregion
	
	#region waitForSuzuAube
	/// <summary>
	/// waitForSuzuAube.
	/// </summary>
	private IEnumerator waitForSuzuAube() {
		
		GameinfoScript.bGbMngFlg = false;
		
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds(0.3f);
		
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		
		suzuChoiceOff();
		
		// Passing "0" closes the Aube zoom silently; its case destroys the item and reopens ZmEma
		// through zoomStartClick.
		zoomDoubleEndClick(new string[]{"0","Aube"});
		
		yield return new WaitForSeconds(0.3f);
		
		charTextReset();
		bcTextBase.enabled = true;
		largefaceChange(3,1,"Suzu");
		
		uisText.spriteName = "stage01_serif08";
		
		// The next text tap continues with serif09, which leads to serif10 and then clearScene.
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage01_serif09";

		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		GameinfoScript.bGbMngFlg = true;
	}
	#endregion

	#region ズームダブルビュー終了クリック予約
	/// <summary>
	/// ズームビュー終了クリック予_約.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomDoubleEndClick(string[] argumentArr){
		
		int iPanelNo = int.Parse(argumentArr[0]); //Scene切り替え
		string strObjName =  argumentArr[1];
		
		switch(strObjName){
		case "Ema":
			
			// For Ema and Omikuji the item is destroyed, the first-level zoom is reopened
			// silently, and the footer buttons go back to zoomEndClick with the zoom's name.
			goZmBg2.SetActive(false);
			Destroy(goZmItemEma);
			charTextReset();
			
			zoomStartClick(new string[]{"0","ZmEma"});
			
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			
			gbmFooterBtnLeft.strArgument = "ZmEma";
			gbmFooterBtnRight.strArgument = "ZmEma";
			
			break;
			
		case "Omikuji":
			
			goZmBg2.SetActive(false);
			Destroy(goZmItemOmikuji);
			charTextReset();
			
			zoomStartClick(new string[]{"0","Omikuji"});
			
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			
			gbmFooterBtnLeft.strArgument = "Omikuji";
			gbmFooterBtnRight.strArgument = "Omikuji";
			
			break;
			
		case "Aube":
			
			goZmBg2.SetActive(false);
			Destroy(goZmItemAube);
			charTextReset();

			zoomStartClick(new string[]{"0","ZmEma"});
			break;
		}	 

	}
	#endregion
	
	#region ズームビュー終了クリック予約
	/// <summary>
	/// ズームビュー終了クリック予_約.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomEndClick(string[] argumentArr){
		
		int iPanelNo = int.Parse(argumentArr[0]); //Scene切り替え
		string strObjName =  argumentArr[1];
		
		// After the base call, panelViewNumber chooses which view panel returns.
		baseZoomEndClick(strObjName,iPanelNo);

		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		// Footer targets form a ring over views 1 to 6: from view 3 right goes to 4 and left to 2,
		// from view 6 right wraps to 1, from view 1 left wraps to 6. View 7 has no case, so every
		// panel stays hidden.
		switch(panelViewNumber){
		case 1:
			goPanelView1.SetActive(true);
			gbmFooterBtnRight.intArgument = 2;
			gbmFooterBtnLeft.intArgument = 6;
			break;
			
		case 2:
			
			goPanelView2.SetActive(true);
			gbmFooterBtnRight.intArgument = 3;
			gbmFooterBtnLeft.intArgument = 1;
			
			break;
			
		case 3:
			
			goPanelView3.SetActive(true);
			
			gbmFooterBtnRight.intArgument = 4;
			gbmFooterBtnLeft.intArgument = 2;
			
			break;
			
		case 4:
			
			goPanelView4.SetActive(true);
			gbmFooterBtnRight.intArgument = 5;
			gbmFooterBtnLeft.intArgument = 3;
			
			break;
			
		case 5:
			
			goPanelView5.SetActive(true);
			gbmFooterBtnRight.intArgument = 6;
			gbmFooterBtnLeft.intArgument = 4;
			
			break;
			
		case 6:
			goPanelView6.SetActive(true); 
			gbmFooterBtnRight.intArgument = 1;
			gbmFooterBtnLeft.intArgument = 5;
			
			break;	
		}
		
		zmObjAllNoneActive();
		commentCler();

		// The item-choice background is switched off for the panel number given.
		chgItemChoiceBg(false, iPanelNo);
	}
	#endregion

	#region ITEM取得
	/// <summary>
	/// ITEM取得.
	/// </summary>
	/// <param name="itemType">Item type.</param>
	private void itemGet(string itemType){

		charTextReset();

		baseZoomEndItemGet ();

		// Ema always uses slot 0; other items take the slot number from itemGetNo.
		int iPanelPosNo = 0;

		if(itemType == "Ema"){
			audio.PlayOneShot(bgmEma);
			iPanelPosNo = 0;
		}else{
			audio.PlayOneShot(bgmItem);
			iPanelPosNo = itemGetNo();
		}
		
		switch (itemType){
		case "Ema":
			
			// Recording iGalleryNo01 as 1 makes later ZmEma zooms hide the Ema.
			PlayerPrefs.SetInt("iGalleryNo01",1);

			gallareyCommpAsk();
			
			emaGetAction();
			
			zoomStartClick(new string[]{"0","ZmEma"});
			Destroy(goZmItemEma);
			goEmaInZmEma.SetActive(false);
			break;
		case "Omikuji":
			
			bItemGetOmikujiFlg = true;
			
			// The Omikuji icon is created under ParentItemIconObj, moved to its slot and given a
			// button that leads to itemChoiceOn with the item type.
			goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji")) as GameObject;
			goIconOmikuji.transform.parent = ParentItemIconObj.transform;
			gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
			
			itemIconPosition(goIconOmikuji,iPanelPosNo);
			itemIconGbmChange(gbmIconOmikuji,iPanelPosNo,itemType,"itemChoiceOn");
			
			goZmBg2.SetActive(false);
			ParentZmItemObj.SetActive(false);

			zoomStartClick(new string[]{"0","ZmOmikuji"});

			checkDestroyObj();
			goOmikujiInZmOmikuji.SetActive(false);

			break;
		}
		
		
	}
	#endregion

	#region zmObjAllNoneActive
	/// <summary>
	/// zmObjAllNoneActive.
	/// </summary>
	private void zmObjAllNoneActive(){
		
		// Shared reset for zoom changes: it hides the zoom panel, turns off every zoom scene
		// panel, clears bIsZoom and destroys the zoom items.
		goPanelZoom.SetActive(false);
		
		zmScenePanelAllOff();
		
		bIsZoom = false;
		
		destroyAllZmItem();
		
	}
	#endregion
}
