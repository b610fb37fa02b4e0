/*
 * Runs one stage scene in Unity. It switches among seven panel views, replays face animations
 * after random pauses, shows dialogue lines, and opens zoom views in up to three layers. It also
 * handles item pickup and a puzzle with two fox figures. Each fox has two ears, an eye and an
 * offering slot. The puzzle is solved when one slot holds Age02 and the other Age04 (either way
 * round), all four ear flags are true and both eye-open flags are false. That opens the Aube zoom.
 * Tapping it starts a timed sequence whose dialogue chain ends in clearScene, which saves progress
 * and loads ClearScene. Most state lives in inherited flags and GameObject fields. Several steps
 * set the functionName and strArgument of a GameButtonManager to a method name of this class,
 * which chains one step to the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every field used here is inherited from ViewObj7, since none is declared in this class. That
/// base state is shared by all the methods below.
/// </summary>
public class View7 : ViewObj7 {

	public View7 () {
	}
	
	// ゲーム起動用
	void Awake () {
		// Unity calls Awake before Start, so objAwake's setup is in place before baseStart and the
		// first view switch run.
		objAwake ();
	}

	// 初期処理
	void Start () {
		baseStart ();
		// The scene opens on view 1. If bFirstViewChange is still false here, this first switch
		// plays no view sound and turns ghost encounters off, then sets bFirstViewChange so later
		// switches behave normally.
		footerViewChangeClick (1);

		introTitle (7);

		creatFog ();
	}

	void Update () {
		baseUpdate ();

		// fBlinkTime adds up frame time. Once it passes fClearBlinkTime, a blink coroutine starts.
		fBlinkTime = fBlinkTime + Time.deltaTime;
		if(fClearBlinkTime < fBlinkTime){
			// WaitForBlink zeroes fBlinkTime before its first yield, and StartCoroutine runs that
			// part at once, so one crossing starts one coroutine. The timer keeps running while
			// the coroutine waits, so a new one can start every fClearBlinkTime seconds while
			// earlier ones are still pending.
			StartCoroutine(WaitForBlink());
		}
	}

	private IEnumerator WaitForBlink(){
		// Stops both face animators (only those whose object is active) and resets them. After the
		// random pause, Blink enables them again and the animation plays from the start.
		fBlinkTime = 0.0f;
		
		if(goFaceSmallAnim.activeInHierarchy == true){
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		
		if(goFaceLargeAnim.activeInHierarchy == true){
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();
		
		// Unity's float Random.Range includes both ends, so the pause is anywhere from 5 to 15
		// seconds.
		yield return new WaitForSeconds(Random.Range(5.0f,15.0f));
		
		Blink();
	}
	
	private void Blink(){
		
		// An animator whose object is inactive at this moment stays disabled until a later cycle
		// finds it active.
		if(goFaceSmallAnim.activeInHierarchy == true){
			uisaFaceSmallAnim.enabled = true;
		}
		
		if(goFaceLargeAnim.activeInHierarchy == true){
			uisaFaceLargeAnim.enabled = true;
		}
	}

	private void commentCler(){
		// Clears the dialogue text and shows both footer buttons again. Zoom and view changes call
		// this to undo what comment() and the zoom setups hide.
		charTextReset();
		goFooterBtnLeft.SetActive (true);
		goFooterBtnRight.SetActive (true);
	}

	// viewの切り替え
	private void footerViewChangeClick (int paramViewNumber) {

		// The view sound plays only after the first switch. All seven panels and the zoom panel
		// are then hidden, and the number is passed to baseFooterViewChangeClick. A number outside
		// 1–7 leaves every panel hidden and does nothing more.
		if(bFirstViewChange){
			this.audio.PlayOneShot(bgmView);
		}

		// viewを全て消す
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);

		if (paramViewNumber == 1) {
			// For view 1, ghost encounters are enabled only once a first switch has happened. On
			// the call from Start the flag ends up false, yet ghostEncount still runs.
			bGhostEncountInSceneFlg = true;
			if(!bFirstViewChange){
				bGhostEncountInSceneFlg = false;
			}
			// Views 1 and 6 stop the particle effect. Views 2–5 leave it as it was, and view 7
			// starts it.
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
			bFirstViewChange = true;
		} else {
			if (paramViewNumber == 2) {
				bGhostEncountInSceneFlg = true;
				baseFooterViewChangeClick(paramViewNumber);	
				commentCler();
				ghostEncount();
			} else {
				if (paramViewNumber == 3) {
					bGhostEncountInSceneFlg = true;
					baseFooterViewChangeClick(paramViewNumber);	
					commentCler();
					ghostEncount();
				} else {
					if (paramViewNumber == 4) {
						bGhostEncountInSceneFlg = true;
						baseFooterViewChangeClick(paramViewNumber);	
						commentCler();
						ghostEncount();
					} else {
						if (paramViewNumber == 5) {
							bGhostEncountInSceneFlg = true;
							baseFooterViewChangeClick(paramViewNumber);	
							commentCler();
							ghostEncount();
						} else {
							if (paramViewNumber == 6) {
								bGhostEncountInSceneFlg = true;
								pV7Particle.Stop();
								baseFooterViewChangeClick(paramViewNumber);
								commentCler();
								ghostEncount();
							} else {
								if (paramViewNumber == 7) {
									// View 7 is the only view that skips ghostEncount and keeps
									// ghost encounters off.
									bGhostEncountInSceneFlg = false;
									pV7Particle.Play();
									baseFooterViewChangeClick(paramViewNumber);
									commentCler();
								}
							}
						}
					}
				}
			}
		}
	}

	// コメントウィンドウのオン・オフ
	private void comment (string[] argumentArr) {
		// argumentArr must hold a numeric string first and a text type second. int.Parse throws on
		// a non-numeric first entry. A first value of 0 plays the item-select sound.
		int iTextNum 		= int.Parse (argumentArr [0]);
		string sTextType	= argumentArr [1];

		// The footer buttons are hidden before the double-click check, so a repeat call made while
		// bIsText is true still hides them.
		goFooterBtnLeft.SetActive (false);
		goFooterBtnRight.SetActive (false);
		if (iTextNum == 0) {
			this.audio.PlayOneShot(bgmItemselect);
		}

		if (bIsText == true) {	// 二重クリック防止用
			return;
		}

		if (bIsText == false) {
			bIsText = true;
			// Only stage06_serif01 has a case here. Any other type, such as ToriiComment from
			// touchToriiEmaAction, gets only baseComment, and bIsText stays true after this call.
			baseComment (sTextType);

			switch (sTextType) {
				case "stage06_serif01":
					
					bcTextBase.enabled = true;
					faceChange(4,1,"Oogi");
					uisText.spriteName = "stage06_serif01";
					// The text box is chained to longComment with stage06_serif02. bIsText is
					// cleared in this case so the next comment is not blocked.
					gbmTextBase.functionName="longComment";
					gbmTextBase.strArgument="stage06_serif02";
					bIsText = false;

					bcFooterSuzu.enabled = false;
					iconColliderOff();
					break;
			}
		}
	}

	private void longComment(string textype){
		// The item-select sound plays for any type, including types with no case below.
		this.audio.PlayOneShot(bgmItemselect);
		switch(textype){
			case "stage07_serif07":
				bcTextBase.enabled = true;
				largefaceChange(1,1,"Suzu");
				uisText.spriteName = "stage07_serif07";
				// stage07_serif07 is the last line of the Aube sequence. Chaining to clearScene
				// makes the next tap on the text box end the stage.
				gbmTextBase.functionName="clearScene";
				break;
			case "def_serif15":
				// Reset then enable makes the large character's slide-in replay from its start on
				// each call.
				goCharaLarge.GetComponent<TweenPosition>().Reset();
				goCharaLarge.GetComponent<TweenPosition>().enabled = true;
				bcTextBase.enabled = true;
				largefaceChange(2,0,"Suzu");
				uisTextDefo.spriteName = "def_serif15";
				gbmTextBase.functionName="zoomStartClick";
				// intArgument 1 and strArgument Ema match the {zoom type, object} pair that
				// zoomStartClick parses. arrFlg is set true here, and waitForSuzuAube sets it
				// false for its own chain.
				gbmTextBase.intArgument=1;
				gbmTextBase.strArgument="Ema";
				gbmTextBase.arrFlg=true;
				break;
		}
	}

	protected void clearScene(){
		pV7Particle.Stop ();

		// The particles stop at once. The fade and the scene change follow in WaitForClear.
		StartCoroutine (WaitForClear ());
	}

	private IEnumerator WaitForClear(){
		
		// bGbMngFlg is cleared here and is not set back, since the level is replaced 0.5 seconds
		// later.
		GameinfoScript.bGbMngFlg = false;
		
		// The blackout prefab is parented to goPanel and given the local position and scale below.
		// The 0.5-second wait lets it show before the save and the load.
		GameObject goBlockOut =  Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3 (1.0f, 0.0f, 0.0f);
		goBlockOut.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(0.5f);
		
		
		// Saving before LoadLevel stores the clear before this scene is torn down.
		clearStageSave ();
		
		Application.LoadLevel ("ClearScene");
	}

	private void commentClerFooterChange(string footerBtn){
		// This shows only the footer button named here. Any other value changes no button; the
		// text is cleared either way.
		if (footerBtn == "Left") {
			goFooterBtnLeft.SetActive (true);
		} else {
			if (footerBtn == "Right") {
				goFooterBtnRight.SetActive (true);
			} else {
				if (footerBtn == "Both") {
					goFooterBtnLeft.SetActive (true);
					goFooterBtnRight.SetActive (true);
				} else {
					if (footerBtn == "BothNone") {
						goFooterBtnLeft.SetActive (false);
						goFooterBtnRight.SetActive (false);
					}
				}
			}
		}
		charTextReset ();
	}

	private void touchEar (string[] argumentArr) {
		
		
		// Once the puzzle is solved (bFoxCompFlg), ear touches do nothing, not even play a sound.
		if(bFoxCompFlg == true) {
			return;
		}
		
		// The sound plays before the arguments are checked. A call with an unknown fox number or
		// ear direction still plays it, then returns.
		this.audio.PlayOneShot(bgmFox);
		
		int    foxNum  = int.Parse(argumentArr[0]);
		string earDir  = argumentArr[1];
		
		if(foxNum == 1){
			
			if(earDir == "Left"){
				
				// Each ear cycles through three states: 0 to 1 sets its flag true, 1 to 2 and 2 to
				// 0 set it false. For example, the first touch makes the ear correct, the second
				// and third clear it, and the fourth makes it correct again.
				switch(LeftFoxEarLeftTouchNo){
					case 0:
						LeftFoxEarLeftTouchNo++;
						uisLeftFoxEarLeft.spriteName = "stg00_zoom_foxleft3";
						bLeftFoxEarLeftFlg = true;
						// correctFox runs only on the step that makes an ear correct, since that
						// is the only ear change that can complete the puzzle.
						correctFox();
						break;
					case 1:
						LeftFoxEarLeftTouchNo++;
						uisLeftFoxEarLeft.spriteName = "stg00_zoom_foxleft4";
						bLeftFoxEarLeftFlg = false;
						break;
					case 2:
						LeftFoxEarLeftTouchNo = 0;
						uisLeftFoxEarLeft.spriteName = "stg00_zoom_foxleft2";
						bLeftFoxEarLeftFlg = false;
						break;
				}
				
			}else if(earDir == "Right"){
				
				switch(LeftFoxEarRightTouchNo){
					case 0:
						LeftFoxEarRightTouchNo++;
						uisLeftFoxEarRight.spriteName = "stg00_zoom_foxleft6";
						bLeftFoxEarRightFlg = true;
						correctFox();
						break;
					case 1:
						LeftFoxEarRightTouchNo++;
						uisLeftFoxEarRight.spriteName = "stg00_zoom_foxleft7";
						bLeftFoxEarRightFlg = false;
						break;
					case 2:
						LeftFoxEarRightTouchNo = 0;
						uisLeftFoxEarRight.spriteName = "stg00_zoom_foxleft5";
						bLeftFoxEarRightFlg = false;
						break;
				}
				
			}else{
				return;
			}
			
			
		}
		else if(foxNum == 2){
			
			// Fox 2 uses the same three-state cycle with its own counters, flags and sprites.
			if(earDir == "Left"){
				
				switch(RightFoxEarLeftTouchNo){
					case 0:
						RightFoxEarLeftTouchNo++;
						uisRightFoxEarLeft.spriteName = "stg00_zoom_foxrite6";
						bRightFoxEarLeftFlg = true;
						correctFox();
						break;
					case 1:
						RightFoxEarLeftTouchNo++;
						uisRightFoxEarLeft.spriteName = "stg00_zoom_foxrite7";
						bRightFoxEarLeftFlg = false;
						break;
					case 2:
						RightFoxEarLeftTouchNo = 0;
						uisRightFoxEarLeft.spriteName = "stg00_zoom_foxrite5";
						bRightFoxEarLeftFlg = false;
						break;
				}
				
			} else if(earDir == "Right"){
				
				switch(RightFoxEarRightTouchNo){
					case 0:
						RightFoxEarRightTouchNo++;
						uisRightFoxEarRight.spriteName = "stg00_zoom_foxrite3";
						bRightFoxEarRightFlg = true;
						correctFox();
						break;
					case 1:
						RightFoxEarRightTouchNo++;
						uisRightFoxEarRight.spriteName = "stg00_zoom_foxrite4";
						bRightFoxEarRightFlg = false;
						break;
					case 2:
						RightFoxEarRightTouchNo = 0;
						uisRightFoxEarRight.spriteName = "stg00_zoom_foxrite2";
						bRightFoxEarRightFlg = false;
						break;
				}
				
			}else{
				return;
			}
			
		}
		else{
			return;
		}
	}
	
	private void touchEye(string foxDir){
		
		
		if(bFoxCompFlg == true) {
			return;
		}
		
		this.audio.PlayOneShot(bgmFox);
		
		// Each touch toggles the open flag. The eye object is active while the flag is false, and
		// the puzzle needs the flag false on both foxes.
		if(foxDir == "Left"){
			
			if(bLeftFoxEyeOpenFlg == true){
				bLeftFoxEyeOpenFlg = false;
				goLeftFoxEye.SetActive(true);
			}else{
				bLeftFoxEyeOpenFlg = true;
				goLeftFoxEye.SetActive(false);
			}
			
		}else if(foxDir == "Right"){
			
			if(bRightFoxEyeOpenFlg == true){
				bRightFoxEyeOpenFlg = false;
				goRightFoxEye.SetActive(true);
			}else{
				bRightFoxEyeOpenFlg = true;
				goRightFoxEye.SetActive(false);
			}
			
		}
		// The puzzle check runs after any touch, including one with a direction other than Left or
		// Right.
		correctFox();
	}

	private void touchAgePoint(string ageDir){
		
		if(bFoxCompFlg == true) {
			return;
		}
		
		this.audio.PlayOneShot(bgmFox);
		
		// An item is placed only if one of the Age items is currently chosen, and only on an empty
		// slot. Touching a filled slot returns without the puzzle check, while a touch with no
		// item chosen still reaches it.
		if(bItemChoiceAge2Flg == true || bItemChoiceAge3Flg == true || bItemChoiceAge4Flg == true || bItemChoiceAge5Flg == true){
			if(ageDir == "Left"){
				if(sLeftOsonaeAgeName == null){
					goLeftAge.SetActive(true);
					ageOsonae("Left");
				}else{
					return;
				}
			}
			
			if(ageDir == "Right"){
				if(sRightOsonaeAgeName == null){
					goRightAge.SetActive(true);
					ageOsonae("Right");
				}else{
					return;
				}
			}
		}
		correctFox ();
	}
	
	private void ageOsonae(string foxDir){
		
		// The four chosen flags are checked in order 2, 3, 4, 5. If more than one were set, each
		// would be consumed and the last one's name would be left in the slot.
		if(bItemChoiceAge2Flg == true){
			
			if(foxDir == "Left"){
				sLeftOsonaeAgeName = "Age02";
			}else if(foxDir == "Right"){
				sRightOsonaeAgeName = "Age02";
			}
			
			bItemChoiceAge2Flg = false;
			// Clearing the got flag makes the item collectable again from its zoom on the fox.
			// itemGet then takes it back and empties the slot.
			bItemGetAge2Flg = false;
			costItemIcon (goIconAge2, gbmIconAge2);
		}
		
		if(bItemChoiceAge3Flg == true){
			
			if(foxDir == "Left"){
				sLeftOsonaeAgeName = "Age03";
			}else if(foxDir == "Right"){
				sRightOsonaeAgeName = "Age03";
			}
			
			bItemGetAge3Flg = false;
			bItemChoiceAge3Flg = false;
			costItemIcon (goIconAge3, gbmIconAge3);
		}
		
		if(bItemChoiceAge4Flg == true){
			
			if(foxDir == "Left"){
				sLeftOsonaeAgeName = "Age04";
			}else if(foxDir == "Right"){
				sRightOsonaeAgeName = "Age04";
			}
			
			bItemGetAge4Flg = false;
			bItemChoiceAge4Flg = false;
			costItemIcon (goIconAge4, gbmIconAge4);
		}
		
		if(bItemChoiceAge5Flg == true){
			
			if(foxDir == "Left"){
				sLeftOsonaeAgeName = "Age05";
			}else if(foxDir == "Right"){
				sRightOsonaeAgeName = "Age05";
			}
			
			bItemGetAge5Flg = false;
			bItemChoiceAge5Flg = false;
			costItemIcon (goIconAge5, gbmIconAge5);
		}
	}
	
	private void getAgeZoom(string foxDir){
		
		if(bFoxCompFlg == true) {
			return;
		}
		
		// Opens the zoom for whichever Age item sits in that side's slot, with zoom type 1 so the
		// zoom sound plays. An empty (null) slot or any other name opens nothing.
		if(foxDir == "Left"){
			switch(sLeftOsonaeAgeName){
				case "Age02":
					zoomStartClick(new string[]{"1","Age02"});
					break;
				case "Age03":
					zoomStartClick(new string[]{"1","Age03"});
					break;
				case "Age04":
					zoomStartClick(new string[]{"1","Age04"});
					break;
				case "Age05":
					zoomStartClick(new string[]{"1","Age05"});
					break;
			}
		}
		
		if(foxDir == "Right"){
			switch(sRightOsonaeAgeName){
				case "Age02":
					zoomStartClick(new string[]{"1","Age02"});
					break;
				case "Age03":
					zoomStartClick(new string[]{"1","Age03"});
					break;
				case "Age04":
					zoomStartClick(new string[]{"1","Age04"});
					break;
				case "Age05":
					zoomStartClick(new string[]{"1","Age05"});
					break;
			}
		}
	}
	
	private void correctFox(){
		// For example, left Age04 and right Age02 passes this test. Both ears on each fox must
		// also be in state 1 and both eyes closed, that is, both open flags false.
		if((sLeftOsonaeAgeName == "Age02" && sRightOsonaeAgeName == "Age04") || (sLeftOsonaeAgeName == "Age04" && sRightOsonaeAgeName == "Age02")){
			if(bLeftFoxEarLeftFlg == true && bLeftFoxEarRightFlg == true && bLeftFoxEyeOpenFlg == false &&
			   bRightFoxEarLeftFlg == true && bRightFoxEarRightFlg == true && bRightFoxEyeOpenFlg == false){
				
				bFoxCompFlg = true;
				// bFoxCompFlg is set before the zoom, so every later ear, eye, offering or
				// fox-zoom touch returns early.
				zoomStartClick(new string[]{"1","Aube"});
			}
		}
	}


	// Zoom展開
	private void zoomStartClick (string[] argumentArr) {

		// A running ghost event blocks all zooms. While the bell item is chosen, a tap goes to
		// suzuChoiceTouch instead of zooming.
		if (bGhostEveActiveFlg == true) {
			return;
		}

		if (bItemChoiceSuzuFlg == true) {
			suzuChoiceTouch();
			return;
		}

		int iZoomType			= int.Parse (argumentArr [0]);
		string sZoomObjType		= argumentArr [1];
		
		// Zoom type 0 opens silently. Code uses it to return to a view after an action, for
		// example {"0","ZmLeftFox"}.
		if (sZoomObjType == "Aube" && iZoomType != 0) {
			this.audio.PlayOneShot(bgmAube);
		} else {
			if (iZoomType != 0) {
				this.audio.PlayOneShot(bgmZoom);
			}
		}

		commentCler ();
		// Earlier zoom objects are cleared and destroyed first, so every zoom starts with only its
		// own item instance.
		zmObjAllNoneActive ();
		baseZoomStartClick ( sZoomObjType ,iZoomType);

		switch (sZoomObjType) {
		case "Ema":
			ParentZmItemObj.SetActive (true);
			goZmItemEma = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmEma")) as GameObject;
			instantZmItemStateChange (goZmItemEma);
			
			goZmItemEma.GetComponent<BoxCollider> ().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 0, "Suzu");
			uisTextDefo.spriteName = "def_serif13";
			bcFooterSuzu.enabled = false;
			footerOff();
			break;
		case "Aube":
			
			StartCoroutine(waitForPlayFlashBg());
			
			ParentZmItemObj.SetActive (true);
			goZmItemAube = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAube07")) as GameObject;
			instantZmItemStateChange (goZmItemAube);
			
			goZmItemAube.GetComponent<BoxCollider> ().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage07_serif05";
			goFooterBtnLeft.SetActive (false);
			goFooterBtnRight.SetActive (false);
			
			bcFooterSuzu.enabled = false;
			iconColliderOff();
			break;
		case "Memo":
			ParentZmItemObj.SetActive (true);
			goZmItemMemo = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmMemo")) as GameObject;
			instantZmItemStateChange (goZmItemMemo);
			
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage07_serif04";
			      
			// The memo stays tappable, and routed to itemGet, only until it has been collected.
			// After that its collider is off.
			if(!bItemGetMemoFlg){
				goZmItemMemo.GetComponent<BoxCollider>().enabled = true;
				goZmItemMemo.GetComponent<GameButtonManager>().functionName="itemGet";
				goZmItemMemo.GetComponent<GameButtonManager>().strArgument = "Memo";
			}else{
				goZmItemMemo.GetComponent<BoxCollider>().enabled = false;
			}
			
			
			break;
		case "Age02":
			
			zmAgeChange();
			
			goZmItemAge2 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge02")) as GameObject;
			instantZmItemStateChange (goZmItemAge2);
			// bItemGetAgeN is true while the item is held, so its collider is off and it cannot be
			// taken twice. Placing it on a fox clears the flag, which makes it collectable again
			// from here.
			if(bItemGetAge2Flg){
				goZmItemAge2.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goZmItemAge2.GetComponent<BoxCollider> ().enabled = true;
			}
			
			break;
		case "Age03":
			
			zmAgeChange();

			goZmItemAge3 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge03")) as GameObject;
			instantZmItemStateChange (goZmItemAge3);
			if(bItemGetAge3Flg){
				goZmItemAge3.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goZmItemAge3.GetComponent<BoxCollider> ().enabled = true;
			}
			
			break;
		case "Age04":
			
			zmAgeChange();

			goZmItemAge4 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge04")) as GameObject;
			instantZmItemStateChange (goZmItemAge4);
			if(bItemGetAge4Flg){
				goZmItemAge4.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goZmItemAge4.GetComponent<BoxCollider> ().enabled = true;
			}
			
			break;
		case "Age05":
			
			zmAgeChange();
			
			goZmItemAge5 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge05")) as GameObject;
			instantZmItemStateChange (goZmItemAge5);
			if(bItemGetAge5Flg){
				goZmItemAge5.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goZmItemAge5.GetComponent<BoxCollider> ().enabled = true;
			}

			break;
		}
	}

	private void zmAgeChange(){
		// Shared setup for the single-layer Age zooms: shows the item layer and sets Suzu's face
		// and the stage07_serif02 line.
		ParentZmItemObj.SetActive (true);
		charTextReset();		
		bcTextBase.enabled = false;
		faceChange(1, 1, "Suzu");
		uisText.spriteName = "stage07_serif02";

	}

	private void zoomDoubleStartClick (string[] argumentArr) {
		// Unlike zoomStartClick, this does not clear the current zoom. It adds a second layer
		// (goZmBg2) on top of it.
		int iZoomType			= int.Parse (argumentArr [0]);
		string sZoomObjType		= argumentArr [1];
		
		if (sZoomObjType == "Aube" && iZoomType != 0) {
			this.audio.PlayOneShot(bgmAube);
		} else {
			if (iZoomType != 0) {
				this.audio.PlayOneShot(bgmZoom);
			}
		}

		switch (sZoomObjType) {
		case "Aube":
			goZmBg2.SetActive (true);
			
			ParentZmItemObj.SetActive (true);
			
			StartCoroutine(waitForPlayFlashBg());
			
			ParentZmItemObj.SetActive (true);
			goZmItemAube = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAube04")) as GameObject;
			instantZmItemStateChange (goZmItemAube);
			
			goZmItemAube.GetComponent<BoxCollider> ().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage07_serif05";
			goFooterBtnLeft.SetActive (false);
			goFooterBtnRight.SetActive (false);
			bcFooterSuzu.enabled = false;
			break;
		case "Omikuji":
			goZmBg2.SetActive (true);
			
			ParentZmItemObj.SetActive (true);
			goZmItemOmikuji = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
			instantZmItemStateChange (goZmItemOmikuji);
			
			goZmItemOmikuji.GetComponent<BoxCollider> ().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 0, "Suzu");
			uisTextDefo.spriteName = "def_serif10";
			// The footer buttons now go to zoomDoubleEndClick with this object's name, and their
			// icons change to cancel, so they step back one layer instead of leaving the zoom.
			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";
			gbmFooterBtnLeft.strArgument = "Omikuji";
			gbmFooterBtnRight.strArgument = "Omikuji";
			break;
		case "Osonae":
			goZmBg2.SetActive (true);
			goZmOsonaeHaiden.SetActive (true);
			
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage07_serif01";
			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";
			gbmFooterBtnLeft.strArgument = "Osonae";
			gbmFooterBtnRight.strArgument = "Osonae";
			break;
		}
	}

	private void zoomTripleStartClick (string[] argumentArr) {
		// The zoom sound plays on every call here, whatever the zoom type.
		this.audio.PlayOneShot(bgmZoom);

		int iZoomType			= int.Parse (argumentArr [0]);
		string sZoomObjType		= argumentArr [1];
		
		switch (sZoomObjType) {
		
		case "Age02":
			
			zmTripleAgeChange();
			
			goZmItemAge2 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge02")) as GameObject;
			instantZmItemStateChange (goZmItemAge2);
			goZmItemAge2.GetComponent<BoxCollider> ().enabled = true;
			// ageGetNo counts Age items taken from the offering box and not returned. For example,
			// starting from 0, after three such pickups it is 3. A fourth item's tap is then
			// routed to noItemGet, which shows stage07_serif03 instead of granting it.
			if(ageGetNo > 2){
				goZmItemAge2.GetComponent<GameButtonManager> ().functionName = "noItemGet";
			}
			
			break;
		case "Age03":
			
			zmTripleAgeChange();
			
			goZmItemAge3 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge03")) as GameObject;
			instantZmItemStateChange (goZmItemAge3);
			goZmItemAge3.GetComponent<BoxCollider> ().enabled = true;
			if(ageGetNo > 2){
				goZmItemAge3.GetComponent<GameButtonManager> ().functionName = "noItemGet";
			}
			
			break;
		case "Age04":
			
			zmTripleAgeChange();
			
			goZmItemAge4 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge04")) as GameObject;
			instantZmItemStateChange (goZmItemAge4);
			goZmItemAge4.GetComponent<BoxCollider> ().enabled = true;
			if(ageGetNo > 2){
				goZmItemAge4.GetComponent<GameButtonManager> ().functionName = "noItemGet";
			}
			
			break;
		case "Age05":
			
			zmTripleAgeChange();
			
			goZmItemAge5 = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAge05")) as GameObject;
			instantZmItemStateChange (goZmItemAge5);
			goZmItemAge5.GetComponent<BoxCollider> ().enabled = true;
			if(ageGetNo > 2){
				goZmItemAge5.GetComponent<GameButtonManager> ().functionName = "noItemGet";
			}
			
			break;
		}
	}
	
	private void zmTripleAgeChange(){
		// Third layer setup: shows goZmBg3 and points the footer buttons at zoomTripleEndClick
		// with Age, so cancel returns to the offering layer.
		goZmBg3.SetActive (true);
		ParentZmItemObj.SetActive (true);
		charTextReset();
		bcTextBase.enabled = false;
		faceChange(1, 1, "Suzu");
		uisText.spriteName = "stage07_serif02";
		gbmFooterBtnLeft.functionName = "zoomTripleEndClick";
		gbmFooterBtnRight.functionName = "zoomTripleEndClick";
		uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
		uisFooterBtnRightImg.spriteName = "play_camera_cancel";
		gbmFooterBtnLeft.strArgument = "Age";
		gbmFooterBtnRight.strArgument = "Age";
	}
	
	private void returnAge(){
		// This undoes the offering-box branch of itemGet for each chosen Age item. It lowers
		// ageGetNo, calls costItemIcon, clears the choice and shows the item again in the offering
		// zoom.
		if(bItemChoiceAge2Flg == true){
			ageGetNo--;
			costItemIcon (goIconAge2, gbmIconAge2);
			bItemChoiceAge2Flg = false;
			goZmAge2.SetActive(true);
		}
		if(bItemChoiceAge3Flg == true){
			ageGetNo--;
			costItemIcon (goIconAge3, gbmIconAge3);
			bItemChoiceAge3Flg = false;
			goZmAge3.SetActive(true);
		}
		if(bItemChoiceAge4Flg == true){
			ageGetNo--;
			costItemIcon (goIconAge4, gbmIconAge4);
			bItemChoiceAge4Flg = false;
			goZmAge4.SetActive(true);
		}
		if(bItemChoiceAge5Flg == true){
			ageGetNo--;
			costItemIcon (goIconAge5, gbmIconAge5);
			bItemChoiceAge5Flg = false;
			goZmAge5.SetActive(true);
		}
		
	}

	private void aubeTouch(){
		// Plays the bell sound and starts the Aube sequence, which ends with the text box chained
		// toward clearScene.
		this.audio.PlayOneShot(bgmTin);
		StartCoroutine(waitForSuzuAube());
	}

	private IEnumerator waitForSuzuAube(){
		// bGbMngFlg stays false for the whole sequence, about 1.6 seconds of waits, and is set
		// true again only at its end.
		GameinfoScript.bGbMngFlg = false;
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds(0.3f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		// Zoom type 0 closes the Aube zoom and opens the left-fox zoom without zoom sounds.
		zoomEndClick(new string[]{"0","Aube"});
		yield return new WaitForSeconds(0.3f);
		suzuChoiceOff ();
		bcFooterSuzu.enabled = false;
		zoomStartClick(new string[]{"0","ZmLeftFox"});
		charTextReset();
		bcTextBase.enabled           = true;
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		largefaceChange(1,1,"Suzu");
		uisText.spriteName = "stage07_serif06";
		// Tapping the text box goes to longComment with stage07_serif07, which chains to
		// clearScene. The int and arrFlg values from the def_serif15 chain are reset here.
		gbmTextBase.functionName="longComment";
		gbmTextBase.strArgument="stage07_serif07";
		gbmTextBase.intArgument=0;
		gbmTextBase.arrFlg=false;
		goFooterBtnLeft.SetActive (false);
		goFooterBtnRight.SetActive (false);
		GameinfoScript.bGbMngFlg = true;
	}

	private void zoomTripleEndClick(string[] argumentArr){
		this.audio.PlayOneShot(bgmCancel);
		int iZoomType			= int.Parse (argumentArr [0]);
		string sZoomObjType		= argumentArr [1];
		// Only Age has a case. It drops the third layer and its item, restores the offering text,
		// and points the footer buttons back at zoomDoubleEndClick with Osonae. The cancel sound
		// plays for any value.
		switch(sZoomObjType){
			
			case "Age":
				ParentZmItemObj.SetActive (false);
				goZmBg3.SetActive(false);
				checkDestroyObj();
				charTextReset();
				bcTextBase.enabled = false;
				faceChange(1, 1, "Suzu");
				uisText.spriteName = "stage07_serif01";
				gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
				gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
				gbmFooterBtnLeft.strArgument = "Osonae";
				gbmFooterBtnRight.strArgument = "Osonae";
				break;
		}
	}

	private void zoomDoubleEndClick (string[] argumentArr) {
		int iZoomType 			= int.Parse (argumentArr [0]);
		string sZoomObjType		= argumentArr [1];

		switch (sZoomObjType) {
		case "Omikuji":
			this.audio.PlayOneShot(bgmCancel);
			// Dropping the Omikuji layer leaves the zoom underneath. The footer buttons then close
			// that zoom through zoomEndClick.
			ParentZmItemObj.SetActive (false);
			goZmBg2.SetActive(false);
			checkDestroyObj();
			
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			gbmFooterBtnLeft.strArgument = "ZmOmikuji";
			gbmFooterBtnRight.strArgument = "ZmOmikuji";
			break;
		case "Osonae":
			this.audio.PlayOneShot(bgmCancel);
			goZmBg2.SetActive (false);
			goZmOsonaeHaiden.SetActive(false);
			charTextReset();
			
			// ZmHaiden is reopened silently, which clears every zoom object first. The footer
			// values are set after this call returns, so they are the ones left in place.
			zoomStartClick(new string[]{"0","ZmHaiden"});
			
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			gbmFooterBtnLeft.strArgument = "ZmOmikuji";
			gbmFooterBtnRight.strArgument = "ZmOmikuji";
			break;
		}
	}

	// Zoom終了
	private void zoomEndClick (string[] argumentArr) {
		int iZoomType 		= int.Parse (argumentArr [0]);
		string sZoomObjType	= argumentArr [1];

		// The base teardown runs first. The zoom objects are then cleared, the footer restored and
		// the item-choice background turned off for this zoom type.
		baseZoomEndClick (sZoomObjType, iZoomType);
		
		zmObjAllNoneActive ();
		commentCler ();
		chgItemChoiceBg (false, iZoomType);

		switch (sZoomObjType) {
		case "Aube":
			goZmBg2.SetActive (false);
			// Aube and Memo also destroy their own zoom instance and hide the second-layer
			// background.
			Destroy (goZmItemAube);
			charTextReset();
			break;
		case "Memo":
			goZmBg2.SetActive (false);
			Destroy (goZmItemMemo);
			charTextReset();
			break;
		}
	}

	private void noItemGet () {
		bcTextBase.enabled = false;
		faceChange(3, 1, "Suzu");
		uisText.spriteName = "stage07_serif03";
	}
	private void itemGet (string itemType) {

		// Ema always uses icon slot 0 and its own sound. Every other item plays the item sound and
		// takes the slot that itemGetNo returns.
		charTextReset();
		baseZoomEndItemGet ();

		int itemNo;
		if(itemType == "Ema"){
			this.audio.PlayOneShot(bgmEma);
			itemNo = 0;
		}else{
			this.audio.PlayOneShot(bgmItem);
			itemNo = itemGetNo ();
		}

		switch (itemType) {
		case "Ema":
			
			// PlayerPrefs keeps this gallery flag across sessions. touchToriiEmaAction reads it,
			// so the bell sequence at the torii does not run again once the Ema is held.
			PlayerPrefs.SetInt("iGalleryNo04", 1);
			
			goZmBg2.SetActive (false);
			
			ParentZmItemObj.SetActive (false);
			checkDestroyObj();
			gallareyCommpAsk();
			emaGetAction ();
			
			// Turns the footer, item icons, hints and the bell collider back on, which undoes the
			// lockdown in waitForSuzuUse.
			footerOn ();
			Destroy(goIconColliderOff);
			
			hintOn ();
			bcFooterSuzu.enabled = true;
			break;
		case "Age02":
			
			bItemGetAge2Flg = true;
			
			goIconAge2 = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconAge2")) as GameObject;
			goIconAge2.transform.parent = ParentItemIconObj.transform;
			
			gbmIconAge2 = goIconAge2.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconAge2,itemNo);
			itemIconGbmChange (gbmIconAge2, itemNo, itemType , "itemChoiceOn");

			// Where the item came from decides where the view returns. From the left fox it goes
			// back to that fox's zoom. From the right fox it goes back to that zoom. Otherwise it
			// came from the offering box: ageGetNo rises, and the offering layer over ZmHaiden is
			// rebuilt.
			if(sLeftOsonaeAgeName=="Age02"){
				ParentZmItemObj.SetActive (false);
				zoomStartClick(new string[]{"0","ZmLeftFox"});
				goLeftAge.SetActive(false);
			}else{
				if(sRightOsonaeAgeName=="Age02"){
					ParentZmItemObj.SetActive (false);
					zoomStartClick(new string[]{"0","ZmRightFox"});
					goRightAge.SetActive(false);
				}else{
					ageGetNo++;
					
					goZmBg3.SetActive (false);
					
					ParentZmItemObj.SetActive (false);
					
					zoomStartClick(new string[]{"0","ZmHaiden"});
					
					zoomDoubleStartClick(new string[]{"0","Osonae"});
					goZmAge2.SetActive(false);
				}
			}
			checkDestroyObj();
			// Only one slot is cleared, the right one first. This is the slot the item was taken
			// from, which lets touchAgePoint place an item there again.
			if(sRightOsonaeAgeName=="Age02"){
				sRightOsonaeAgeName=null;
			}else{
				if(sLeftOsonaeAgeName=="Age02"){
					sLeftOsonaeAgeName=null;
				}
			}
			
			break;
		case "Age03":
			
			bItemGetAge3Flg = true;
			
			goIconAge3 = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconAge3")) as GameObject;
			goIconAge3.transform.parent = ParentItemIconObj.transform;
			
			gbmIconAge3 = goIconAge3.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconAge3,itemNo);
			itemIconGbmChange (gbmIconAge3, itemNo, itemType , "itemChoiceOn");
			
			if(sLeftOsonaeAgeName=="Age03"){
				ParentZmItemObj.SetActive (false);
				zoomStartClick(new string[]{"0","ZmLeftFox"});
				goLeftAge.SetActive(false);
			}else{
				if(sRightOsonaeAgeName=="Age03"){
					ParentZmItemObj.SetActive (false);
					zoomStartClick(new string[]{"0","ZmRightFox"});
					goRightAge.SetActive(false);
				}else{
					ageGetNo++;
					goZmBg3.SetActive (false);
					
					ParentZmItemObj.SetActive (false);
					
					zoomStartClick(new string[]{"0","ZmHaiden"});
					
					zoomDoubleStartClick(new string[]{"0","Osonae"});
					goZmAge3.SetActive(false);
				}
			}
			checkDestroyObj();
			if(sRightOsonaeAgeName=="Age03"){
				sRightOsonaeAgeName=null;
			}else{
				if(sLeftOsonaeAgeName=="Age03"){
					sLeftOsonaeAgeName=null;
				}
			}
			
			break;
		case "Age04":
			
			bItemGetAge4Flg = true;
			
			goIconAge4 = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconAge4")) as GameObject;
			goIconAge4.transform.parent = ParentItemIconObj.transform;
			
			gbmIconAge4 = goIconAge4.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconAge4,itemNo);
			itemIconGbmChange (gbmIconAge4, itemNo, itemType , "itemChoiceOn");
			
			if(sLeftOsonaeAgeName=="Age04"){
				ParentZmItemObj.SetActive (false);
				zoomStartClick(new string[]{"0","ZmLeftFox"});
				goLeftAge.SetActive(false);
			}else{
				if(sRightOsonaeAgeName=="Age04"){
					ParentZmItemObj.SetActive (false);
					zoomStartClick(new string[]{"0","ZmRightFox"});
					goRightAge.SetActive(false);
				}else{
					ageGetNo++;
					goZmBg3.SetActive (false);
					
					ParentZmItemObj.SetActive (false);
					
					zoomStartClick(new string[]{"0","ZmHaiden"});
					
					zoomDoubleStartClick(new string[]{"0","Osonae"});
					goZmAge4.SetActive(false);
				}
			}
			checkDestroyObj();
			if(sRightOsonaeAgeName=="Age04"){
				sRightOsonaeAgeName=null;
			}else{
				if(sLeftOsonaeAgeName=="Age04"){
					sLeftOsonaeAgeName=null;
				}
			}
			break;
		case "Age05":
			
			bItemGetAge5Flg = true;
			
			goIconAge5 = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconAge5")) as GameObject;
			goIconAge5.transform.parent = ParentItemIconObj.transform;
			
			gbmIconAge5 = goIconAge5.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconAge5,itemNo);
			itemIconGbmChange (gbmIconAge5, itemNo, itemType , "itemChoiceOn");
			
			if(sLeftOsonaeAgeName=="Age05"){
				ParentZmItemObj.SetActive (false);
				zoomStartClick(new string[]{"0","ZmLeftFox"});
				goLeftAge.SetActive(false);
			}else{
				if(sRightOsonaeAgeName=="Age05"){
					ParentZmItemObj.SetActive (false);
					zoomStartClick(new string[]{"0","ZmRightFox"});
					goRightAge.SetActive(false);
				}else{
					ageGetNo++;
					goZmBg3.SetActive (false);
					
					ParentZmItemObj.SetActive (false);
					
					zoomStartClick(new string[]{"0","ZmHaiden"});
					
					zoomDoubleStartClick(new string[]{"0","Osonae"});
					goZmAge5.SetActive(false);
				}
			}
			checkDestroyObj();
			if(sRightOsonaeAgeName=="Age05"){
				sRightOsonaeAgeName=null;
			}else{
				if(sLeftOsonaeAgeName=="Age05"){
					sLeftOsonaeAgeName=null;
				}
			}
			break;
		case "Omikuji":
			
			bItemGetOmikujiFlg = true;
			
			goIconOmikuji = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconOmikuji")) as GameObject;
			goIconOmikuji.transform.parent = ParentItemIconObj.transform;
			
			gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconOmikuji,itemNo);
			itemIconGbmChange (gbmIconOmikuji, itemNo, itemType , "itemChoiceOn");
			goZmBg2.SetActive (false);
			
			ParentZmItemObj.SetActive (false);
			
			// Returns silently to the Omikuji zoom and hides the omikuji there so it cannot be
			// taken twice.
			zoomStartClick (new string[]{"0","ZmOmikuji"});
			checkDestroyObj();
			
			goOmikujiInZmOmikuji.SetActive(false);
			break;
		case "Memo":
			
			bItemGetMemoFlg = true;
			
			goIconMemo = Instantiate (Resources.Load ("Prefabs/ItemIcon/IconMemo")) as GameObject;
			goIconMemo.transform.parent = ParentItemIconObj.transform;
			
			gbmIconMemo = goIconMemo.GetComponent<GameButtonManager> ();
			itemIconPosition (goIconMemo,itemNo);
			itemIconGbmChange (gbmIconMemo, itemNo, itemType , "itemChoiceOn");
			checkDestroyObj();
			// The memo needs no zoom change after pickup. Hiding it in view 6 stops it from being
			// tapped again.
			goMemoInView6.SetActive(false);
			break;
		}
	}
	

	private void zmObjAllNoneActive(){
		// Hides every zoom layer and destroys instantiated zoom items. zoomStartClick and
		// zoomEndClick both call it first, so layers from different zooms never stack.
		bIsZoom 			= false;
		goPanelZoom.SetActive(false);
		zmScenePanelAllOff ();
		goZmOsonaeHaiden.SetActive(false);
		goZmBg2.SetActive(false);
		goZmBg3.SetActive(false);
		destroyAllZmItem ();
	}
	
	private void touchToriiEmaAction(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so the bell sequence runs while the bell
		// is chosen and the Ema has never been collected. Otherwise the torii comment shows, with
		// the item-select sound.
		if (bItemChoiceSuzuFlg == true && PlayerPrefs.GetInt("iGalleryNo04") != 1) {
			StartCoroutine(waitForSuzuUse());
		} else {
			comment(new string[]{"0","ToriiComment"});
		}
	}

	private IEnumerator waitForSuzuUse(){
		// The bell-use effect stays up for one second and is then destroyed.
		goSuzuUse = Instantiate (Resources.Load ("Prefabs/SuzuUse/SuzuUse")) as GameObject;
		goSuzuUse.transform.parent = goPanel.transform;
		goSuzuUse.transform.localPosition = new Vector3 (0, 0, 0);
		goSuzuUse.transform.localScale = new Vector3 (1, 1, 1);
		yield return new WaitForSeconds(1.0f);
		Destroy (goSuzuUse);
		goSuzuUse = null;
		suzuChoiceOff ();
		// Footer, item icons, hints and the bell are locked before the dialogue. def_serif15 then
		// chains to the Ema zoom, and itemGet for Ema unlocks them.
		footerOff();
		iconColliderOff();
		hintOff();
		bcFooterSuzu.enabled = false;
		longComment("def_serif15");
	}
}
