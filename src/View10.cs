/*
 * Runs one scene of a Unity game. The scene has seven switchable view panels, a six-flame colour
 * puzzle, a four-digit lock, zoomed item pickups, and a long scripted dialogue. That dialogue ends
 * in a game-over sequence or an ending sequence. Control moves by name: most steps write a method
 * name of this class and an argument into the functionName and strArgument of a GameButtonManager
 * (text box, Yes/No buttons, footer), which sets up what the next tap continues with. Timed parts
 * run as coroutines that clear GameinfoScript.bGbMngFlg at their start and set it again at their
 * end. All state lives in fields inherited from ViewObj10.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene controller. Nearly every field it touches (flags such as bIsText, bItemChoiceSuzuFlg and
/// bChangeSuzuFlg, panel and button references) is inherited, so the methods here coordinate only
/// through that shared state.
/// </summary>
public class View10 : ViewObj10 {
	
	public View10() {
	}
	
	private void Awake() {
		// Runs the base class setup in Awake, so it completes before Start on this object.
		objAwake();
	}

	private void Start() {
		// baseStart runs first so the base state exists before the first view switch, which
		// already uses base helpers such as baseFooterViewChangeClick and ghostEncount.
		baseStart();
		// Opens on view 1. The view-change sound is played only when bFirstViewChange is already
		// true, and view 1 is what sets it, so this first call is silent unless the flag starts
		// out true.
		footerViewChangeClick(1);
		introTitle(10);
		
		creatFog();
	}
	
	/// <summary>
	/// Per-frame work: drives the idle face blink timer, watches the progress bar during the final
	/// ghost attack, then hands over to baseUpdate.
	/// </summary>
	private void Update() {
		fBlinkTime = fBlinkTime + Time.deltaTime;
		// WaitForBlink zeroes fBlinkTime before its first yield, and StartCoroutine runs a
		// coroutine up to that first yield immediately. The test is therefore false again on the
		// next frame, and each crossing of fClearBlinkTime starts exactly one coroutine.
		if(fClearBlinkTime < fBlinkTime) {
			StartCoroutine(WaitForBlink());
		}
		
		// Fires once, during the last ghost attack (set by waitForLastGhostAttack), when the bar
		// has fallen to 0.3 or below; for example 0.31 does nothing and 0.3 triggers. bSerif40Flg
		// stops it from re-running every frame afterwards. The dialogue then continues at
		// longComment's stage10_serif41 case.
		if(bLastGhostAttackFlg && !bSerif40Flg && uislProgressBar.value <= 0.3f) {
			// Stops the progress bar while the dialogue runs; reStartProgressBar turns it back on
			// later in the chain.
			bProgressBarActiveFlg = false;
			if(!GameinfoScript.bGbMngFlg) {
				GameinfoScript.bGbMngFlg = true;
			}
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif40";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif41";
			bSerif40Flg = true;
		}
		
		// Base per-frame logic runs after this class's checks, in the same frame.
		baseUpdate();
	}
	
	/// <summary>
	/// Freezes the small and large face animations, waits a random 5 to 15 seconds, then lets Blink
	/// re-enable them.
	/// </summary>
	IEnumerator WaitForBlink() {
		fBlinkTime = 0.0f;
		// Only animators on active objects are disabled, but both are reset to their first frame
		// either way, so a hidden face shows its start frame when it reappears.
		if(goFaceSmallAnim.activeInHierarchy) {
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		if(goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();
		// The float overload of Random.Range includes both ends, so the pause can be exactly 5 or
		// 15 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 15f));
		Blink();
	}
	
	/// <summary>
	/// Re-enables only the face animations whose objects are active now. A face that became
	/// inactive during the wait stays disabled until the next blink cycle finds it active.
	/// </summary>
	private void Blink() {
		if(goFaceSmallAnim.activeInHierarchy) {
			uisaFaceSmallAnim.enabled = true;
		}
		if(goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = true;
		}
	}
	
	/// <summary>
	/// Closes the current dialogue. With a target marker on screen (bMatoFlg) it also removes the
	/// marker and the attack arrow and turns off panel input. Otherwise it brings back both footer
	/// navigation buttons.
	/// </summary>
	private void commentCler() {
		charTextReset();
		if(bMatoFlg) {
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			// FindChild looks only at direct children of goPanel, so this finds the marker
			// instances that the arrowTouch methods parent there.
			Destroy(goPanel.transform.FindChild("Mato(Clone)").gameObject);
			Destroy(goAttackArrow);
		}
		else {
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		}
	}
	
	/// <summary>
	/// Switches views: hides every view panel and the zoom panel, then shows the requested view
	/// through baseFooterViewChangeClick and applies that view's special cases. A number outside 1
	/// to 7 leaves all of them hidden.
	/// </summary>
	private void footerViewChangeClick(int paramViewNumber) {
		if(bFirstViewChange) {
			audio.PlayOneShot(bgmView);
		}
		// Hiding all panels first means the base call only has to show one. The zoom panel is
		// included so any open zoom is closed by a view change.
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		if(paramViewNumber == 1) {
			bFirstViewChange = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 2) {
			// Entering view 2: once the flame puzzle is solved and the item has not been taken,
			// the pickable object is shown. Otherwise the flames are reset, which offFire does
			// only while the puzzle is unsolved.
			if(bCorrectAllFireFlg && !bItemGetKatashiroBreakFlg) {
				goKatashiroBreakInView2.SetActive(true);
			}
			else {
				offFire();
			}
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 3) {
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 4) {
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 5) {
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 6) {
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 7) {
			// Entering view 7 while holding the item from view 2 starts the final sequence. It
			// plays a sound, swaps the standing figures for their fallen version, rewires the
			// stone and the background taps, and starts WaitForSisterDown.
			if(bItemGetKatashiroBreakFlg) {
				
				audio.PlayOneShot(bgmMystery);
				Destroy(goSister1InView7);
				Destroy(goSister2InView7);
				Destroy(goSister3InView7);
				Destroy(goSister4InView7);
				goDownSistersInView7.SetActive(true);
				
				// The stone no longer behaves like an arrow hotspot. Its tap now goes to
				// arrowTouchStone with an empty argument, and arrFlg is cleared.
				goStoneComment.GetComponent<GameButtonManager>().functionName = "arrowTouchStone";
				goStoneComment.GetComponent<GameButtonManager>().strArgument = string.Empty;
				goStoneComment.GetComponent<GameButtonManager>().arrFlg = false;
				goBg.GetComponent<GameButtonManager>().functionName = "suzuChoiceTouchLast";
				StartCoroutine(WaitForSisterDown());
			}
			// Unlike views 1 to 6, view 7 does not call ghostEncount.
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}
	}
	
	/// <summary>
	/// Short locked cut-in for the final sequence: hides the footer controls and icons, shows the
	/// line effect for 0.8 seconds, then opens dialogue stage10_serif13 through comment.
	/// </summary>
	IEnumerator WaitForSisterDown() {
		GameinfoScript.bGbMngFlg = false;
		// Once this is true, arrowTouchSuzu routes its cancel to noBtnTouch instead of
		// suzuSelfAttackCancel.
		bLastEveStartFlg = true;
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		bcFooterSuzu.enabled = false;
		iconColliderOff();
		
		goLineEfect = (GameObject) Instantiate(Resources.Load("Prefabs/LineEfect"));
		goLineEfect.transform.parent = goPanel.transform;
		goLineEfect.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goLineEfect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);				
		
		yield return new WaitForSeconds(0.8f);
		Destroy(goLineEfect);
		// comment returns without showing anything while bIsText is true, so the flag is cleared
		// just before the call that must display serif13.
		bIsText = false;
		comment(new string[]{	"0", "stage10_serif13"	});
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Background tap in view 7 after the final sequence starts. With the item chosen and no
	/// dialogue open, it removes any target markers and locks panel input. It then shows a
	/// default-style line whose tap runs noBtnTouch, which puts input back.
	/// </summary>
	private void suzuChoiceTouchLast() {

		if(bItemChoiceSuzuFlg && !bIsText) {
			GameObject[] matoObjs = GameObject.FindGameObjectsWithTag("Mato");
			foreach(GameObject matoObj in matoObjs) {
				GameObject.Destroy(matoObj);
			}

			// Both the flag and the component are switched off. noBtnTouch re-enables only the
			// component.
			goPanel.GetComponent<InputTargetScript>().bActiveFlg = false;
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			bIsText = true;
			bcTextBase.enabled = true;
			gbmTextBase.functionName = "noBtnTouch";
			faceChange(1, 0, "Suzu");
			uisTextDefo.spriteName = "stage10_serif06";
		}
	}
	
	/// <summary>
	/// Target choice on the stone. It needs the item chosen, the changed item state set by
	/// waitForSuzuAube, and no open dialogue. It marks the stone, asks for confirmation, and passes
	/// "Stone" to yesNoArrow through the text box.
	/// </summary>
	private void arrowTouchStone() {
		if (bItemChoiceSuzuFlg && bChangeSuzuFlg && !bIsText) {
			
			// Any earlier marker is removed first, so only one target is shown at a time.
			GameObject[] matoObjs = GameObject.FindGameObjectsWithTag("Mato");
			foreach(GameObject matoObj in matoObjs) {
				GameObject.Destroy(matoObj);
			}
			
			audio.PlayOneShot(bgmKisimi);
			goPanel.GetComponent<InputTargetScript>().bActiveFlg = false;
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			goMato = (GameObject) Instantiate(Resources.Load("Prefabs/Mato"));
			goMato.transform.parent = goPanel.transform;
			// Marker offsets are local to goPanel, here 30 units right of its centre.
			goMato.transform.localPosition = new Vector3(0 + 30, 0, 0);
			goMato.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			bIsText = true;
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif17";
			gbmTextBase.functionName = "yesNoArrow";
			gbmTextBase.strArgument = "Stone";
		}
	}
	
	/// <summary>
	/// Target choice on the player's own character. This path never reaches yesNoArrow: the text
	/// box goes to a cancel handler, or to noBtnTouch once the final sequence has begun.
	/// </summary>
	private void arrowTouchSuzu() {
		if (bItemChoiceSuzuFlg && bChangeSuzuFlg && !bIsText) {
			// This looks up an existing marker by its clone name rather than by tag as the other
			// arrowTouch methods do.
			if(goPanel.transform.FindChild("Mato(Clone)").gameObject.activeInHierarchy) {
				Destroy(goPanel.transform.FindChild("Mato(Clone)").gameObject);
			}
			
			goPanel.GetComponent<InputTargetScript>().bActiveFlg = false;
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			goMato = (GameObject) Instantiate(Resources.Load("Prefabs/Mato"));
			goMato.transform.parent = goPanel.transform;
			goMato.transform.localPosition = new Vector3(0 - 250, 0 + 38, 0);
			goMato.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			bIsText = true;
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif18";
			// Before WaitForSisterDown has run, both the text box and the footer button cancel.
			// Afterwards only the text box is rewired.
			if(!bLastEveStartFlg){
				gbmTextBase.functionName = "suzuSelfAttackCancel";
				gbmFooterSuzu.functionName = "suzuSelfAttackCancel";
			}
			else {
				gbmTextBase.functionName = "noBtnTouch";
			}
		}
	}
	
	/// <summary>
	/// Target choice on one of four figures. sisterNo picks the marker position and the key that
	/// yesNoArrow turns into an outcome. For a number other than 1 to 4, the marker keeps the
	/// position Instantiate gave it and strArgument is left as it was.
	/// </summary>
	private void arrowTouchSister(int sisterNo) {
		if (bItemChoiceSuzuFlg && bChangeSuzuFlg && !bIsText) {
			
			GameObject[] matoObjs = GameObject.FindGameObjectsWithTag("Mato");
			foreach(GameObject matoObj in matoObjs) {
				GameObject.Destroy(matoObj);
			}
			
			goPanel.GetComponent<InputTargetScript>().bActiveFlg = false;
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			audio.PlayOneShot(bgmKisimi);
			
			goMato = (GameObject) Instantiate(Resources.Load("Prefabs/Mato"));
			goMato.transform.parent = goPanel.transform;
			goMato.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			bIsText = true;
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif19";
			gbmTextBase.functionName = "yesNoArrow";
			
			// Positions are local to goPanel. For example, figure 2 puts the marker 266.9 right
			// and 184.6 below centre.
			switch(sisterNo) {
			case 1:
				goMato.transform.localPosition = new Vector3(0 + 212.4f, 0 - 36.6f, 0);
				gbmTextBase.strArgument = "Sister1";
				break;
			case 2:
				goMato.transform.localPosition = new Vector3(0 + 266.9f, 0 - 184.6f, 0);
				gbmTextBase.strArgument = "Sister2";
				break;
			case 3:
				goMato.transform.localPosition = new Vector3(0 + 174.5f, 0 - 301.0f, 0);
				gbmTextBase.strArgument = "Sister3";
				break;
			case 4:
				goMato.transform.localPosition = new Vector3(0 - 16.0f, 0 - 190.6f, 0);
				gbmTextBase.strArgument = "Sister4";
				break;
			}
		}
	}
	
	/// <summary>
	/// Shows Yes and No buttons 140 units left and right of centre and wires them by target key.
	/// Stone leads to breakStone. Sister1 leads to the recoverable branch gameOverScene3. Sister2
	/// to Sister4 lead to gameOverScene. No always leads to noBtnTouch.
	/// </summary>
	private void yesNoArrow(string placeName) {
		// The text box collider is turned off so that only Yes or No can answer the question.
		bcTextBase.enabled = false;
		goYesBtn = (GameObject) Instantiate(Resources.Load("Prefabs/Yes"));
		goYesBtn.transform.parent = goPanel.transform;
		goYesBtn.transform.localPosition = new Vector3(-140.0f, 0.0f, 0.0f);
		goYesBtn.transform.localScale= new Vector3(1.0f, 1.0f, 1.0f);
		
		goNoBtn = (GameObject) Instantiate(Resources.Load("Prefabs/No"));
		goNoBtn.transform.parent = goPanel.transform;
		goNoBtn.transform.localPosition = new Vector3(140.0f, 0.0f, 0.0f);
		goNoBtn.transform.localScale= new Vector3(1.0f, 1.0f, 1.0f);
		
		// An unknown key adds no wiring, so the new buttons keep whatever functionName their
		// prefabs carry.
		switch(placeName) {
		case "Stone":
			goYesBtn.GetComponent<GameButtonManager>().functionName = "breakStone";
			goNoBtn.GetComponent<GameButtonManager>().functionName = "noBtnTouch";
			break;
		case "Sister1":
			goYesBtn.GetComponent<GameButtonManager>().functionName = "gameOverScene3";
			goNoBtn.GetComponent<GameButtonManager>().functionName = "noBtnTouch";
			break;
		case "Sister2":
		case "Sister3":
		case "Sister4":
			goYesBtn.GetComponent<GameButtonManager>().functionName = "gameOverScene";
			goNoBtn.GetComponent<GameButtonManager>().functionName = "noBtnTouch";
			break;
		}
	}
	
	/// <summary>
	/// Backs out of a target question: removes the marker and the Yes/No buttons and restores panel
	/// input and the text box. The item stays chosen (flag set, button sprite on) while the footer
	/// item button's collider stays off.
	/// </summary>
	private void noBtnTouch() {
		bIsText = false;
		goPanel.GetComponent<InputTargetScript>().enabled = true;	
		Destroy(goMato);
		Destroy(goYesBtn);
		Destroy(goNoBtn);
		charTextReset();
		bcFooterSuzu.enabled = false;
		bItemChoiceSuzuFlg = true;
		uisFooterSuzuBg.spriteName = "button_special_on";
	}
	
	/// <summary>
	/// Opens a dialogue line from a two-element argument: an effect number as a string, then a line
	/// key. Only stage10_serif08 and stage10_serif13 have content here. Any other key goes only
	/// through baseComment.
	/// </summary>
	private void comment(string[] argumentArr) {
		
		// Picking a line deselects the changed item first, so a chosen item never stays active
		// during dialogue.
		if (bChangeSuzuFlg && bItemChoiceSuzuFlg) { // 改変すずを選ぶとともに会話を進めようとしたときは、会話側を優先させてすずをはずす
			suzuChoiceTouch();
		}
		
		// int.Parse throws FormatException if the first element is not an integer string. An array
		// shorter than two elements throws IndexOutOfRangeException.
		int effectNo = int.Parse(	argumentArr[0]	);
		string serif = argumentArr[1];
		// The footer buttons are hidden and the effect-0 sound plays even when the early return
		// below stops the line from being shown.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		if(effectNo == 0) {
			audio.PlayOneShot(bgmItemselect);
		}
		
		if(bIsText) {
			return;
		}
		if(!bIsText) {
			bIsText = true;
			
			baseComment(serif);
			
			switch(serif) {
			case "stage10_serif08":
				bcTextBase.enabled = true;
				goCharaLarge.GetComponent<TweenPosition>().Reset();
				goCharaLarge.GetComponent<TweenPosition>().enabled = true;
				largefaceChange(4, 1, "Suzu");
				
				uisText.spriteName = "stage10_serif08";
				gbmTextBase.functionName = "longComment";
				gbmTextBase.strArgument = "stage10_serif09";
				
				// Both handled lines clear bIsText again right away. The text box then continues
				// through longComment, which does not check the flag, and later calls to comment
				// are not blocked.
				bIsText = false;
				bcFooterSuzu.enabled = false;
				iconColliderOff();
				break;
			case "stage10_serif13":
				bcTextBase.enabled = true;
				faceChange(4, 1, "Suzu");
				uisText.spriteName = "stage10_serif13";
				gbmTextBase.functionName = "longComment";
				gbmTextBase.strArgument = "stage10_serif14";
				
				bIsText = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// Dialogue step table keyed by line key. Most cases show a portrait and a line, then set the
	/// text box to call longComment with the next key, which forms a chain. Some cases end the
	/// chain by naming a different method or by starting a coroutine.
	/// </summary>
	private void longComment(string textype) {
		// The select sound plays on every step, including the cases that only start a coroutine
		// and an unknown key, which does nothing else.
		audio.PlayOneShot(bgmItemselect);
		switch(textype) {
		// Reached from the lock panel. The tap after this line opens the Ema zoom, with
		// intArgument 1 and arrFlg set on the text box. zoomStartClick's Ema case resets both to 0
		// and false.
		case "def_serif15":
			goCharaLarge.GetComponent<TweenPosition>().Reset();
			goCharaLarge.GetComponent<TweenPosition>().enabled = true;
			bcTextBase.enabled = true;
			largefaceChange(2, 0, "Suzu");
			uisTextDefo.spriteName = "def_serif15";
			gbmTextBase.functionName = "zoomStartClick";
			gbmTextBase.intArgument = 1;
			gbmTextBase.strArgument = "Ema";
			gbmTextBase.arrFlg = true;
			break;
		case "stage10_serif04":
			bcTextBase.enabled = true;
			largefaceChange(2, 1, "Suzu");
			
			uisText.spriteName = "stage10_serif04";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif05";
			break;
		case "stage10_serif05":
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Suzu");
			
			uisText.spriteName = "stage10_serif05";
			// End of the chain that follows the item change: suzuIconCommentCler closes the
			// dialogue and turns the footer item button back on.
			gbmTextBase.functionName = "suzuIconCommentCler";
			break;
		case "stage10_serif09":
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Suzu");
			
			uisText.spriteName = "stage10_serif09";
			gbmTextBase.functionName = "suzuIconCommentCler";
			break;
		case "stage10_serif14":
			bcTextBase.enabled = true;
			faceChange(1, 1, "Hirako");
			uisText.spriteName = "stage10_serif14";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif15";
			break;
		case "stage10_serif15":
			bcTextBase.enabled = true;
			faceChange(1, 1, "Hirako");
			uisText.spriteName = "stage10_serif15";
			gbmTextBase.functionName = "serif15CommentCler";
			break;
		case "stage10_serif24":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif24";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif25";
			break;
		case "stage10_serif25":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Hirako");
			uisText.spriteName = "stage10_serif25";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif26";
			break;
		case "stage10_serif26":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif26";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif27";
			break;
		case "stage10_serif27":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif27";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif28";
			break;
		case "stage10_serif28":
			bcTextBase.enabled = true;
			faceChange(1, 1, "Hirako");
			uisText.spriteName = "stage10_serif28";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif29";
			break;
		case "stage10_serif29":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif29";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif30";
			break;
		case "stage10_serif30":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Suzu");
			uisText.spriteName = "stage10_serif30";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif31";
			break;
		case "stage10_serif31":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Hirako");
			uisText.spriteName = "stage10_serif31";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif32";
			break;
		case "stage10_serif32":
			bcTextBase.enabled = true;
			faceChange(8, 1, "Suzu");
			uisText.spriteName = "stage10_serif32";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif33";
			break;
		case "stage10_serif33":
			bcTextBase.enabled = true;
			faceChange(8, 1, "Suzu");
			uisText.spriteName = "stage10_serif33";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif34";
			break;
		case "stage10_serif34":
			bcTextBase.enabled = true;
			faceChange(2, 1, "Hirako");
			uisText.spriteName = "stage10_serif34";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif35";
			break;
		case "stage10_serif35":
			bcTextBase.enabled = true;
			faceChange(4, 1, "Hirako");
			uisText.spriteName = "stage10_serif35";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif36";
			break;
		case "stage10_serif36":
			bcTextBase.enabled = true;
			faceChange(8, 1, "Suzu");
			uisText.spriteName = "stage10_serif36";
			
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif37";
			// The attack arrow stops taking taps while the last lines before the shot play.
			goAttackArrow.GetComponent<BoxCollider>().enabled = false;
			break;
		// No text is set here. waitForArrowAttack shows serif37 itself after its 1.8 seconds of
		// effects, then points the text box at serif38.
		case "stage10_serif37":
			StartCoroutine(waitForArrowAttack());
			break;
		case "stage10_serif38":
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif38";
			
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif39";
			break;
		case "stage10_serif39":
			// Guard against a second tap starting the final ghost attack again.
			// waitForLastGhostAttack sets the flag as its first step.
			if(!bLastGhostAttackFlg) {
				// The ambient audio on both panels is muted before the attack begins.
				goPanel.GetComponent<AudioSource>().enabled = false;
				goPanelView7.GetComponent<AudioSource>().enabled = false;			
				StartCoroutine(waitForLastGhostAttack());
			}
			break;
		case "stage10_serif41":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Asa");
			uisText.spriteName = "stage10_serif41";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif42";
			break;
		case "stage10_serif42":
			bcTextBase.enabled = true;
			faceChange(3, 1, "Oogi");
			uisText.spriteName = "stage10_serif42";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif43";
			break;
		case "stage10_serif43":
			bcTextBase.enabled = true;
			faceChange(5, 1, "Sakaki");
			uisText.spriteName = "stage10_serif43";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif44";
			break;
		case "stage10_serif44":
			// The text is cleared before the coroutine, which shows serif44 again with its tap
			// disabled for three seconds.
			charTextReset();
			StartCoroutine(waitForSisterKatashiroAttack());
			break;
		case "stage10_serif46":
			bcTextBase.enabled = true;
			faceChange(6, 1, "Hirako");
			uisText.spriteName = "stage10_serif46";
			// The text box keeps its previous functionName during waitForKatashiroLight. That
			// coroutine rewires it to serif48 when it finishes.
			StartCoroutine(waitForKatashiroLight());
			break;
		case "stage10_serif48":
			bcTextBase.enabled = true;
			faceChange(8, 1, "Suzu");
			uisText.spriteName = "stage10_serif48";
			// The final dialogue before the last ghost fight: the tap restarts the progress bar
			// through reStartProgressBar.
			gbmTextBase.functionName = "reStartProgressBar";
			break;
		case "stage10_serif51":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif51";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif52";
			break;
		case "stage10_serif52":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif52";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif53";
			break;
		case "stage10_serif53":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif53";
			// happyEndFaceChange chooses between the ordinary ending and the extra ending lines
			// serif54 to serif59.
			gbmTextBase.functionName = "happyEndFaceChange";
			break;
		case "stage10_serif55":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif55";
			// strArgument is cleared because suzuLastCutIn takes no argument.
			gbmTextBase.functionName = "suzuLastCutIn";
			gbmTextBase.strArgument = string.Empty;
			break;
		case "stage10_serif57":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif57";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif58";
			break;
		case "stage10_serif58":
			goPanelHappyEnd.transform.FindChild("SuzuEnd/TrueEndSuzu/Face").gameObject.GetComponent<UISprite>().spriteName = "ending4_3";
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif58";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage10_serif59";
			break;
		case "stage10_serif59":
			bcTextBase.enabled = true;
			uisText.spriteName = "stage10_serif59";
			// Last line of the extended ending; trueHappyEndRoll runs the same end roll as the
			// ordinary ending.
			gbmTextBase.functionName = "trueHappyEndRoll";
			gbmTextBase.strArgument = string.Empty;
			break;
		//ゲームオーバー
		case "stage10_serif23":
			// bIsText is cleared so that later dialogue is not blocked. The tap then runs
			// gameOverScene2_2, which expects goPanelGameOver to exist already;
			// WaitForgameOverScene2 creates it earlier on this path.
			bIsText = false;
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif23";
			gbmTextBase.functionName = "gameOverScene2_2";
			break;
		}
	}
	
	/// <summary>
	/// Clears the text and runs the shared end roll, the same coroutine the ordinary ending uses.
	/// </summary>
	private void trueHappyEndRoll() {
		charTextReset();
		StartCoroutine(waitForHappyEndFaceChange());
	}
	
	private void suzuLastCutIn() {
		charTextReset();
		StartCoroutine(waitForSuzuLastCutIn());
	}
	
	/// <summary>
	/// Extended ending cut-in: shows CutIn1, CutIn2 and the ending figure 0.5 seconds apart,
	/// changes the face after a further second, then opens serif56 and chains to serif57. It uses
	/// goPanelHappyEnd, which waitForHappyEnd creates.
	/// </summary>
	IEnumerator waitForSuzuLastCutIn() {
		GameinfoScript.bGbMngFlg = false;
		audio.PlayOneShot(bgmWind);
		goPanelHappyEnd.transform.FindChild("SuzuEnd/CutIn1").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		goPanelHappyEnd.transform.FindChild("SuzuEnd/CutIn2").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		goPanelHappyEnd.transform.FindChild("SuzuEnd/TrueEndSuzu").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		goPanelHappyEnd.transform.FindChild("SuzuEnd/TrueEndSuzu/Face").gameObject.GetComponent<UISprite>().spriteName = "ending4_2";
		
		bcTextBase.enabled = true;
		// The text widgets are re-activated here because waitForHappyEnd hid the header and footer
		// and cleared the text before the ending.
		goTextBase.SetActive(true);
		goText.SetActive(true);
		goTextDefo.SetActive(false);
		uisText.spriteName = "stage10_serif56";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif57";
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Ending branch point. It changes the ending face, then plays the extended lines only when the
	/// PlayerPrefs key GalleryAllComp equals 1. Otherwise it goes straight to the end roll.
	/// </summary>
	private void happyEndFaceChange() {
		charTextReset();
		goPanelHappyEnd.transform.FindChild("SuzuEnd/Face").gameObject.GetComponent<UISprite>().spriteName = "ending3_2";
		//すずの鏡　トゥルー用の演出
		if(PlayerPrefs.GetInt("GalleryAllComp") == 1) {
			StartCoroutine(waitForTrueHappyEnd());
		}
		else {
			StartCoroutine(waitForHappyEndFaceChange());
		}
	}
	
	/// <summary>
	/// Extended-ending opener: after 3 seconds it changes the face again and shows serif54, whose
	/// tap leads to serif55 and then the cut-in.
	/// </summary>
	IEnumerator waitForTrueHappyEnd() {
		GameinfoScript.bGbMngFlg = false;
		yield return new WaitForSeconds(3.0f);
		goPanelHappyEnd.transform.FindChild("SuzuEnd/Face").gameObject.GetComponent<UISprite>().spriteName = "ending3_3";
		
		bcTextBase.enabled = true;
		goTextBase.SetActive(true);
		goText.SetActive(true);
		goTextDefo.SetActive(false);
		uisText.spriteName = "stage10_serif54";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif55";
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// End roll timeline: 1 second pause, white flash, roll shown at 1.5 seconds, flash removed at
	/// 2 seconds. The finish screen appears 20 seconds later, about 22 seconds after the start.
	/// </summary>
	IEnumerator waitForHappyEndFaceChange() {
		GameinfoScript.bGbMngFlg = false;
		yield return new WaitForSeconds(1.0f);
		
		// The flash is parented to goPanel at scale 1.2, so it overlaps the panel edges.
		goWhiteInOut = (GameObject) Instantiate(Resources.Load("Prefabs/WhiteINOut"));
		goWhiteInOut.transform.parent = goPanel.transform;
		goWhiteInOut.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(0.5f);
		GameinfoScript.bGbMngFlg = true;
		goPanelHappyEnd.transform.FindChild("EndRoll").gameObject.SetActive(true);
		//ゲーム終了状態
		if(PlayerPrefs.GetInt("GalleryAllComp") == 1) {
			goPanelHappyEnd.transform.FindChild("EndRoll/RollOverRay/EndText").gameObject.GetComponent<UISprite>().spriteName = "read_ed2";
		}
		else {
			goPanelHappyEnd.transform.FindChild("EndRoll/RollOverRay/EndText").gameObject.GetComponent<UISprite>().spriteName = "read_ed1";
		}
		yield return new WaitForSeconds(0.5f);
		Destroy(goWhiteInOut);
		
		// The finish screen's button is wired before the 20-second wait, so it already leads to
		// goTopScene the moment it appears.
		goPanelHappyEnd.transform.FindChild("FinScene").gameObject.GetComponent<GameButtonManager>().functionName = "goTopScene";
		// skipEndRoll can show the finish screen during this wait. When the wait ends, this
		// coroutine still sets the sprite and activates the screen again, and stops the particles.
		yield return new WaitForSeconds(20.0f);
		if(PlayerPrefs.GetInt("GalleryAllComp") == 1) {				
			goPanelHappyEnd.transform.FindChild("FinScene").gameObject.GetComponent<UISprite>().spriteName = "gameover3";
		}
		else {			
			goPanelHappyEnd.transform.FindChild("FinScene").gameObject.GetComponent<UISprite>().spriteName = "gameover2";
		}
		
		goPanelHappyEnd.transform.FindChild("FinScene").gameObject.SetActive(true);
		pV7Particle.Stop();
	}
	
	/// <summary>
	/// Skips straight to the finish screen, picking its sprite with the same GalleryAllComp test as
	/// the end roll.
	/// </summary>
	private void skipEndRoll() {
		goPanelHappyEnd.transform.FindChild("EndRoll").gameObject.SetActive(false);
		goPanelHappyEnd.transform.FindChild("SuzuEnd").gameObject.SetActive(false);
		//ゲーム終了状態
		if(PlayerPrefs.GetInt("GalleryAllComp") == 1) {
			goPanelHappyEnd.transform.FindChild("FinScene").gameObject.GetComponent<UISprite>().spriteName = "gameover3";
		}
		else {			
			goPanelHappyEnd.transform.FindChild("FinScene").gameObject.GetComponent<UISprite>().spriteName = "gameover2";
		}
		goPanelHappyEnd.transform.FindChild("FinScene").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Resumes the final fight after serif48. The bar runs again, the shield child is hidden, ghost
	/// taps go to lastAttackZmGhost, and the footer item button works again so the item can be
	/// chosen for those taps.
	/// </summary>
	private void reStartProgressBar() {
		bProgressBarActiveFlg = true;
		bLastEndGhostAttackFlg = true;
		goGhostAttack.transform.FindChild("SheldTouch").gameObject.SetActive(false);
		goGhostAttack.GetComponent<GameButtonManager>().functionName = "lastAttackZmGhost";
		bcFooterSuzu.enabled = true;
	}
	
	/// <summary>
	/// Counts ghost taps made while the item is chosen. The tap that takes iGhostTouchNo above
	/// iEndGhostTouchComp ends the fight; for example, with a limit of 10 the 11th counted tap
	/// wins. Taps without the item chosen are not counted.
	/// </summary>
	private void lastAttackZmGhost() {
		
		if (bItemChoiceSuzuFlg) {
			iGhostTouchNo ++;
			if(iGhostTouchNo > iEndGhostTouchComp) {
				// A shake with zero amplitude, passing 0 for both x and y.
				iTween.ShakePosition(goPanelView7, iTween.Hash("x", 0d, "y", 0d));
				bGhostAttackFlg = false;
				fGhostAttackCount = 0;
				bProgressBarActiveFlg = false;
				bBloodActiveFlg = false;
				
				suzuChoiceOff();
				// Removes every object tagged Blood, including those left over from the attack
				// effects.
				GameObject[] arrayBlood = GameObject.FindGameObjectsWithTag("Blood");
				foreach(GameObject blood in arrayBlood) {
					Destroy(blood);
				}
				
				Destroy(goGhostAttack);
				StartCoroutine(waitForHappyEnd());
			}
		}
	}
	
	/// <summary>
	/// Ending transition of about 13.8 seconds. It stops all audio, hides the game UI, shows
	/// serif49 under a white fade, and builds the HappyEnd prefab on goPanel. After long waits it
	/// starts the ending audio and figure, then opens serif50, which begins the chain up to
	/// serif53.
	/// </summary>
	IEnumerator waitForHappyEnd() {
		
		audio.Stop();
		goPanelView7.GetComponent<AudioSource>().enabled = false;
		GameinfoScript.bGbMngFlg = false;
		charTextReset();
		goHeader.SetActive(false);
		goFooter.SetActive(false);
		ParentItemIconObj.SetActive(false);
		Destroy(goProgressBar);
		audio.PlayOneShot(bgmOnryou2);
		
		bcTextBase.enabled = true;
		faceChange(6, 1, "Hirako");
		uisText.spriteName = "stage10_serif49";
		// Shakes the text box for 3.2 seconds while the ending begins.
		iTween.ShakePosition(goTextBase, iTween.Hash("x", 0.03f, "y", 0.03f, "time", 3.2f));
		
		goWhiteInOut = (GameObject) Instantiate(Resources.Load("Prefabs/WhiteINOut"));
		goWhiteInOut.transform.parent = goPanel.transform;
		goWhiteInOut.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		goWhiteInOut.GetComponent<TweenAlpha>().duration = 1.0f;
		yield return new WaitForSeconds(1.0f);
		
		// Unused assets are unloaded before and after the ending prefab is loaded and view 7 is
		// hidden, which reduces peak memory during the swap.
		Resources.UnloadUnusedAssets();
		// goPanelHappyEnd is assigned only here, so every later ending method depends on this
		// coroutine having run.
		goPanelHappyEnd = (GameObject) Instantiate(Resources.Load("Prefabs/HappyEnd"));
		goPanelHappyEnd.transform.parent = goPanel.transform;
		goPanelHappyEnd.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goPanelHappyEnd.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		goHeader.SetActive(false);
		
		goPanelView7.SetActive(false);
		
		Resources.UnloadUnusedAssets();	
		yield return new WaitForSeconds(1.0f);
		
		Destroy(goWhiteInOut);
		
		yield return new WaitForSeconds(1.5f);
		
		charTextReset();
		
		// An 8-second pause with no text, before the ending audio and figure appear.
		yield return new WaitForSeconds(8.0f);
		
		goPanelHappyEnd.GetComponent<AudioSource>().enabled = true;
		goPanelHappyEnd.GetComponent<AudioSource>().Play();
		goPanelHappyEnd.transform.FindChild("SuzuEnd").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(2.3f);
		bcTextBase.enabled = true;
		goTextBase.SetActive(true);
		goText.SetActive(true);
		goTextDefo.SetActive(false);
		uisText.spriteName = "stage10_serif50";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif51";
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Uses up the item from view 2 against the ghost. It lights the icon, waits 2 seconds, tweens
	/// the icon away from where it stands now, and waits 2 more seconds. It then removes the icon,
	/// shows the item on the ghost, and after 0.8 seconds shows serif47, chained to serif48.
	/// </summary>
	IEnumerator waitForKatashiroLight() {
		GameinfoScript.bGbMngFlg = false;
		audio.PlayOneShot(bgmWaku);
		goIconKatashiroBreak.transform.FindChild("ImgLight").gameObject.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		goIconKatashiroBreak.GetComponent<TweenPosition>().enabled = true;
		// from is set to the current local position so the tween starts where the icon actually
		// sits in the item bar, not at a fixed point.
		goIconKatashiroBreak.GetComponent<TweenPosition>().from = goIconKatashiroBreak.transform.localPosition;
		yield return new WaitForSeconds(2.0f);
		
		// Destroy takes effect at the end of the frame, so costItemIcon in the same frame still
		// receives the live icon and its button manager.
		Destroy(goIconKatashiroBreak);
		costItemIcon(goIconKatashiroBreak, gbmIconKatashiroBreak);
		bItemGetKatashiroBreakFlg = false;
		
		audio.PlayOneShot(bgmIron);
		GameObject goEyeKatashiro = goGhostAttack.transform.FindChild("KatashiroBreak").gameObject;
		goEyeKatashiro.SetActive(true);
		
		yield return new WaitForSeconds(0.8f);
		uisText.spriteName = "stage10_serif47";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif48";
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Timed attack scene. It plays a flash and sound, shows a shaking overlay for 3 seconds while
	/// serif44 cannot be tapped, then removes the overlay and shows serif45, chained to serif46.
	/// </summary>
	IEnumerator waitForSisterKatashiroAttack() {
		audio.PlayOneShot(bgmKatashiro);
		GameinfoScript.bGbMngFlg = false;
		StartCoroutine(waitForPlayFlashBg());
		yield return new WaitForSeconds(0.5f);
		
		goSisterKatashiro = (GameObject) Instantiate(Resources.Load("Prefabs/SisterKatashiro"));
		goSisterKatashiro.transform.parent = goPanel.transform;
		goSisterKatashiro.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goSisterKatashiro.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		iTween.ShakePosition(goSisterKatashiro, iTween.Hash("x", 0.03f, "y", 0.03f));
		
		// Text box taps are disabled so the scene cannot be tapped through before the 3 seconds
		// end.
		bcTextBase.enabled = false;
		faceChange(6, 1, "Hirako");
		uisText.spriteName = "stage10_serif44";
		
		yield return new WaitForSeconds(3.0f);
		Destroy(goSisterKatashiro);
		bcTextBase.enabled = true;
		faceChange(4, 1, "Suzu");
		uisText.spriteName = "stage10_serif45";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif46";
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Starts the last ghost attack through the base ghostAttack, mutes the ghost's own audio
	/// source, and after 0.8 seconds shows serif39 with the text box disabled. The dialogue resumes
	/// only when Update sees the progress bar at or below 0.3.
	/// </summary>
	IEnumerator waitForLastGhostAttack() {
		// Set first, because both Update's trigger and longComment's serif39 guard read it.
		bLastGhostAttackFlg = true;
		audio.PlayOneShot(bgmOnryou);
		ghostAttack();
		goGhostAttack.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.8f);
		
		bcTextBase.enabled = false;
		faceChange(4, 1, "Suzu");
		uisText.spriteName = "stage10_serif39";
	}

	/// <summary>
	/// Arrow shot effect: plays a sound, removes the arrow, flashes and shakes view 7, and shows a
	/// white overlay after 0.8 seconds. One second later it clears the arrow, marker, overlay and
	/// fallen figures, then shows serif37, chained to serif38.
	/// </summary>
	IEnumerator waitForArrowAttack() {
		GameinfoScript.bGbMngFlg = false;
		audio.PlayOneShot(bgmYumi02);
		Destroy(goAttackArrow);
		StartCoroutine(waitForPlayFlashBg());
		iTween.ShakePosition(goPanelView7, iTween.Hash("x", 0.03f, "y", 0.03f));
		yield return new WaitForSeconds(0.8f);
		goWhiteInOut = (GameObject) Instantiate(Resources.Load("Prefabs/WhiteINOut"));
		goWhiteInOut.transform.parent = goPanel.transform;
		goWhiteInOut.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(1.0f);
		
		// FindWithTag returns only one object tagged ArrowSuzu, so one such object is destroyed
		// here.
		Destroy(GameObject.FindWithTag("ArrowSuzu"));
		Destroy(goMato);
		Destroy(goWhiteInOut);
		Destroy(goDownSistersInView7);
		
		audio.PlayOneShot(bgmHoeru);
		bcTextBase.enabled = true;
		faceChange(6, 1, "Hirako");
		uisText.spriteName = "stage10_serif37";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif38";
		
		GameinfoScript.bGbMngFlg = true;		
	}
	
	/// <summary>
	/// Closes the dialogue after the item change or after picking up the view 2 item. It turns the
	/// footer item button back on and removes the collider blocker and goArrowGetScene.
	/// </summary>
	private void suzuIconCommentCler() {
		commentCler();
		bcFooterSuzu.enabled = true;
		Destroy(goIconColliderOff);
		Destroy(goArrowGetScene);
	}
	
	/// <summary>
	/// Closes serif15 without giving control back: it keeps the footer and header hidden and
	/// removes the item icons. WaitForSerif16 then re-selects the item automatically.
	/// </summary>
	private void serif15CommentCler() {
		commentCler();
		bcFooterSuzu.enabled = false;
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		StartCoroutine(WaitForSerif16());
		goHeader.SetActive(false);
		Destroy(goIconColliderOff);
		ParentItemIconObj.SetActive(false);
	}
	
	/// <summary>
	/// Shows serif16 with the text box disabled for 1 second, then clears it and calls
	/// suzuChoiceOn, which leaves the player choosing a target with the item.
	/// </summary>
	IEnumerator WaitForSerif16() {
		bcTextBase.enabled = false;
		faceChange(3, 1, "Suzu");
		uisText.spriteName = "stage10_serif16";
		yield return new WaitForSeconds(1.0f);
		charTextReset();
		suzuChoiceOn();
	}
	
	/// <summary>
	/// Starts WaitForClear, which blacks out the panel.
	/// </summary>
	protected void clearScene() {
		StartCoroutine(WaitForClear());
	}

	/// <summary>
	/// Adds a black overlay at 1.2 scale and waits 0.5 seconds. Nothing sets
	/// GameinfoScript.bGbMngFlg back to true here.
	/// </summary>
	IEnumerator WaitForClear() {
		GameinfoScript.bGbMngFlg = false;
		GameObject goBlockOut = (GameObject) Instantiate(Resources.Load("Prefabs/BlackOut"));
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// Sets footer button visibility by key ("Left", "Right", "Both", "BothNone"); other keys
	/// change nothing, and commentCler runs after every key.
	/// </summary>
	private void commentClerFooterChange(string footerBtn) {
		
		if(footerBtn == "Left") {
			goFooterBtnLeft.SetActive(true);
		}
		else if(footerBtn == "Right") {
			goFooterBtnRight.SetActive(true);
		}
		else if(footerBtn == "Both") {
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		}
		else if(footerBtn == "BothNone") {
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
		}
		// When bMatoFlg is false, commentCler activates both footer buttons, so "Left", "Right"
		// and "BothNone" only hold when a target marker is present.
		commentCler();
	}
	
	/// <summary>
	/// Opens a zoom view from an argument array of effect number and zoom key. Effect 0 is silent.
	/// The Aube key with a non-zero number plays its own sound, and any other non-zero number plays
	/// the generic zoom sound. The key then picks which item prefab appears and which line is
	/// shown.
	/// </summary>
	private void zoomStartClick(string[] argumentArr) {
		
		// No zoom opens during a ghost event, and tapping with the changed item selected only
		// deselects it.
		if(bGhostEveActiveFlg) {
			return ;
		}
		
		if (bChangeSuzuFlg && bItemChoiceSuzuFlg) {
			suzuChoiceTouch();
			return ;
		}
		
		int effectNo = int.Parse(	argumentArr[0]	);
		string effect = argumentArr[1];
		if(effect == "Aube" && effectNo != 0) {
			audio.PlayOneShot(bgmAube);
		}
		else if(effectNo != 0) {
			audio.PlayOneShot(bgmZoom);
		}
		
		// The order matters: the open dialogue is closed and every zoom object is removed before
		// the base class opens the new zoom.
		commentCler();
		zmObjAllNoneActive();
		baseZoomStartClick(effect, effectNo);
		
		switch(effect) {
		case "Ema":
			ParentZmItemObj.SetActive(true);
			goZmItemEma = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmEma"));
			instantZmItemStateChange(goZmItemEma);
			goZmItemEma.GetComponent<BoxCollider>().enabled = true;
			bcTextBase.enabled = false;
			// Undoes the intArgument and arrFlg that the def_serif15 step set on the text box, so
			// later text-box taps do not carry them.
			gbmTextBase.intArgument = 0;
			gbmTextBase.arrFlg = false;
			faceChange(1, 0, "Suzu");
			uisTextDefo.spriteName = "def_serif13";
			bcFooterSuzu.enabled = false;
			footerOff();
			break;
		case "Aube":
			StartCoroutine(waitForPlayFlashBg());
			ParentZmItemObj.SetActive(true);
			goZmItemAube = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube10"));
			instantZmItemStateChange(goZmItemAube);
			goZmItemAube.GetComponent<BoxCollider>().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage10_serif02";
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
			bcFooterSuzu.enabled = false;
			iconColliderOff();
			break;
		case "MemoTorii1":
			ParentZmItemObj.SetActive(true);
			goZmItemMemoTorii1 = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmMemoTorii"));
			instantZmItemStateChange(goZmItemMemoTorii1);
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage10_serif00";
			// An item already taken gets its collider switched off, so the zoom can be reopened
			// without the item being picked up twice.
			if(bItemGetMemoTorii1Flg) {
				goZmItemMemoTorii1.GetComponent<BoxCollider>().enabled = false;
			}
			else {
				goZmItemMemoTorii1.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case "MemoTorii2":
			ParentZmItemObj.SetActive(true);
			goZmItemMemoTorii2 = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmMemoTorii2"));
			instantZmItemStateChange(goZmItemMemoTorii2);
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage10_serif01";
			if(bItemGetMemoTorii2Flg) {
				goZmItemMemoTorii2.GetComponent<BoxCollider>().enabled = false;
			}
			else {			
				goZmItemMemoTorii2.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case "KatashiroBreak":
			ParentZmItemObj.SetActive(true);
			goZmItemKatashiroBreak = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmKatashiroDestroy"));
			instantZmItemStateChange(goZmItemKatashiroBreak);
			bcTextBase.enabled = false;
			faceChange(4, 1, "Suzu");
			uisText.spriteName = "stage10_serif07";
			if(bItemGetKatashiroBreakFlg) {
				goZmItemKatashiroBreak.GetComponent<BoxCollider>().enabled = false;
			}
			else {			
				goZmItemKatashiroBreak.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		}
	}
	
	/// <summary>
	/// Opens a second zoom layer on goZmBg2 over the current zoom. For Omikuji it also points both
	/// footer buttons at zoomDoubleEndClick with cancel sprites, so the next footer tap closes only
	/// this layer.
	/// </summary>
	private void zoomDoubleStartClick(string[] argumentArr) {
		int effectNo = int.Parse(	argumentArr[0]	);
		string effect = argumentArr[1];
		if(effect == "Aube" && effectNo != 0) {
			audio.PlayOneShot(bgmAube);
		}
		else if(effectNo != 0) {
			audio.PlayOneShot(bgmZoom);
		}
		
		switch(effect) {
		case "Aube":
			goZmBg2.SetActive(true);
			ParentZmItemObj.SetActive(true);
			StartCoroutine(waitForPlayFlashBg());
			ParentZmItemObj.SetActive(true);
			goZmItemAube = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube08"));
			instantZmItemStateChange(goZmItemAube);
			goZmItemAube.GetComponent<BoxCollider>().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 1, "Suzu");
			uisText.spriteName = "stage08_serif03";
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
			bcFooterSuzu.enabled = false;
			break;
		case "Omikuji":
			goZmBg2.SetActive(true);
			ParentZmItemObj.SetActive(true);
			goZmItemOmikuji = (GameObject) Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji"));
			instantZmItemStateChange(goZmItemOmikuji);
			goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
			bcTextBase.enabled = false;
			faceChange(1, 0, "Suzu");
			uisTextDefo.spriteName = "def_serif09";
			// Both footer buttons get the same handler and argument; zoomDoubleEndClick later
			// hands them back to zoomEndClick.
			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";
			gbmFooterBtnLeft.strArgument = "Omikuji";
			gbmFooterBtnRight.strArgument = "Omikuji";
			break;
		}
	}
	
	/// <summary>
	/// Tap on the Aube zoom item: plays a sound and starts the item change sequence.
	/// </summary>
	private void aubeTouch() {
		audio.PlayOneShot(bgmTin);
		StartCoroutine(waitForSuzuAube());
	}
	
	/// <summary>
	/// Item change sequence of about 2.9 seconds. It tweens the zoom item, pulses the footer item
	/// button, closes the zoom, whites out, and sets bChangeSuzuFlg with the changed button sprite.
	/// It then shows the large portrait with serif03, chained to serif04 and serif05.
	/// </summary>
	IEnumerator waitForSuzuAube() {
		GameinfoScript.bGbMngFlg = false;
		
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		
		yield return new WaitForSeconds(1.0f);
		
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds(0.3f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		// Closes the Aube zoom with effect 0, so zoomEndClick's Aube case runs without a cancel
		// sound.
		zoomEndClick(new string[]{	"0", "Aube"	});
		
		yield return new WaitForSeconds(0.3f);
		
		suzuChoiceOff();
		bcFooterSuzu.enabled = false;
		goWhiteInOut = (GameObject) Instantiate(Resources.Load("Prefabs/WhiteINOut"));
		goWhiteInOut.transform.parent = goPanel.transform;
		goWhiteInOut.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(1.0f);
		
		Destroy(goWhiteInOut);
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		StartCoroutine(waitForPlayFlashBg());
		// This flag enables the arrowTouch target choices, and it also makes comment and
		// zoomStartClick deselect the item first.
		bChangeSuzuFlg = true;
		goFooterSuzuImg.GetComponent<UISprite>().spriteName = "button_special_2";
			
		yield return new WaitForSeconds(0.3f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		goArrowGetScene.SetActive(true);
		
		charTextReset();
		
		bcTextBase.enabled = true;
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		
		largefaceChange(1, 1, "Suzu");
		uisText.spriteName = "stage10_serif03";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif04";
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Closes the second zoom layer and rewires the footer buttons to zoomEndClick with the outer
	/// zoom's key, so the next footer tap closes the outer zoom.
	/// </summary>
	private void zoomDoubleEndClick(string[] argumentArr) {
		int effectNo = int.Parse(	argumentArr[0]	);
		string effect = argumentArr[1];
		
		ParentZmItemObj.SetActive(false);
		goZmBg2.SetActive(false);
		checkDestroyObj();
		
		// The handler is restored for every effect, but the argument is set only for Omikuji.
		gbmFooterBtnLeft.functionName = "zoomEndClick";
		gbmFooterBtnRight.functionName = "zoomEndClick";
		
		switch(effect) {
		case "Omikuji":
			audio.PlayOneShot(bgmCancel);
			gbmFooterBtnLeft.strArgument = "ZmOmikuji";
			gbmFooterBtnRight.strArgument = "ZmOmikuji";
			break;
		}
	}
	
	/// <summary>
	/// Closes any zoom: the base close runs first, then zoom objects are removed, the dialogue is
	/// closed, and the item-choice background is updated. Aube also hides the second layer and
	/// destroys its item.
	/// </summary>
	private void zoomEndClick(string[] argumentArr) {
		int effectNo = int.Parse(argumentArr[0]);
		string effect = argumentArr[1];
		baseZoomEndClick(effect, effectNo);
		
		zmObjAllNoneActive();
		commentCler();
		chgItemChoiceBg(false, effectNo);
		
		switch(effect) {
		case "Aube":
			goZmBg2.SetActive(false);
			Destroy(goZmItemAube);
			charTextReset();
			break;
		}
	}
	
	/// <summary>
	/// Adds a picked-up item. Ema goes to slot 0 with its own sound and records the key
	/// iGalleryNo05. Any other item gets the slot from itemGetNo, an icon under ParentItemIconObj
	/// wired to itemChoiceOn, and its scene copy hidden.
	/// </summary>
	private void itemGet(string itemType) {
		charTextReset();
		baseZoomEndItemGet();
		
		int positionNo;
		if(itemType == "Ema") {
			audio.PlayOneShot(bgmEma);
			positionNo = 0;
		}
		else {
			audio.PlayOneShot(bgmItem);
			positionNo = itemGetNo();
		}
		
		switch(itemType) {
		case "Ema":
			// Setting iGalleryNo05 to 1 also makes openNumberPanel10 stop reacting to the lock
			// code.
			PlayerPrefs.SetInt("iGalleryNo05", 1);
			gallareyCommpAsk();
			
			checkDestroyObj();
			emaGetAction();
			footerOn();
			Destroy(goIconColliderOff);
			hintOn();
			bcFooterSuzu.enabled = true;
			break;
		case "Omikuji":
			bItemGetOmikujiFlg = true;
			goIconOmikuji = (GameObject) Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji"));
			goIconOmikuji.transform.parent = ParentItemIconObj.transform;
			gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
			itemIconPosition(goIconOmikuji, positionNo);
			itemIconGbmChange(gbmIconOmikuji, positionNo, itemType, "itemChoiceOn");
			goZmBg2.SetActive(false);
			ParentZmItemObj.SetActive(false);
			// After the pickup, the zoom is reopened silently (effect 0) with the key ZmOmikuji,
			// which has no case in zoomStartClick and is handled only by baseZoomStartClick.
			zoomStartClick(new string[]{"0", "ZmOmikuji"});
			checkDestroyObj();
			goOmikujiInZmOmikuji.SetActive(false);
			break;
		case "MemoTorii1":
			bItemGetMemoTorii1Flg = true;
			goIconMemoTorii1 = (GameObject) Instantiate(Resources.Load("Prefabs/ItemIcon/IconMemoTorii"));
			goIconMemoTorii1.transform.parent = ParentItemIconObj.transform;
			gbmIconMemoTorii1 = goIconMemoTorii1.GetComponent<GameButtonManager>();
			itemIconPosition(goIconMemoTorii1, positionNo);
			itemIconGbmChange(gbmIconMemoTorii1, positionNo, itemType, "itemChoiceOn");
			checkDestroyObj();
			goMemoTorii1InView1.SetActive(false);
			break;
		case "MemoTorii2":
			bItemGetMemoTorii2Flg = true;
			goIconMemoTorii2 = (GameObject) Instantiate(Resources.Load("Prefabs/ItemIcon/IconMemoTorii2"));
			goIconMemoTorii2.transform.parent = ParentItemIconObj.transform;
			gbmIconMemoTorii2 = goIconMemoTorii2.GetComponent<GameButtonManager>();
			itemIconPosition(goIconMemoTorii2, positionNo);
			itemIconGbmChange(gbmIconMemoTorii2, positionNo, itemType, "itemChoiceOn");
			checkDestroyObj();
			goMemoTorii2InView5.SetActive(false);
			break;
		case "KatashiroBreak":
			bItemGetKatashiroBreakFlg = true;
			goIconKatashiroBreak = (GameObject) Instantiate(Resources.Load("Prefabs/ItemIcon/IconKatashiroDestroy"));
			goIconKatashiroBreak.transform.parent = ParentItemIconObj.transform;
			gbmIconKatashiroBreak = goIconKatashiroBreak.GetComponent<GameButtonManager>();
			itemIconPosition(goIconKatashiroBreak, positionNo);
			// This icon is scaled to 2.03 after itemIconPosition places it.
			goIconKatashiroBreak.transform.localScale = new Vector3(2.030f, 2.030f, 2.030f);
			itemIconGbmChange(gbmIconKatashiroBreak, positionNo, itemType, "itemChoiceOn");
			checkDestroyObj();
			goKatashiroBreakInView2.SetActive(false);
			// Picking up this item starts dialogue serif08 straight away, which goes on to serif09
			// and then suzuIconCommentCler.
			comment(new string[]{		"0", "stage10_serif08"		});
			break;
		}
	}
	
	/// <summary>
	/// Clears the zoom state and removes every zoom panel and zoom item. zoomStartClick and
	/// zoomEndClick both call it.
	/// </summary>
	private void zmObjAllNoneActive() {
		bIsZoom = false;
		goPanelZoom.SetActive(false);
		zmScenePanelAllOff();
		destroyAllZmItem();
	}
	
	/// <summary>
	/// Tap on the torii. With the item chosen, an unsolved puzzle and no flames lit, it plays the
	/// dance, deselects the item and lights the flames after 1 second. After the puzzle is solved,
	/// a tap with the item only deselects it.
	/// </summary>
	private void touchToriiFire() {
		if(bItemChoiceSuzuFlg && !bCorrectAllFireFlg && !bFireActiveFlg) {
			suzuDance();
			suzuChoiceOff();
			bFireActiveFlg = true;
			StartCoroutine(WaitForTouchTorii());
		}
		else if(bItemChoiceSuzuFlg && bCorrectAllFireFlg) {
			suzuChoiceTouch();
		}
		else {
			return;
		}
		
	}
	
	/// <summary>
	/// Lights all six flames at their first sprite and resets their tap counts. Flame 1 starts out
	/// correct because its target is the untouched state, and flames 2 to 6 start out incorrect.
	/// </summary>
	IEnumerator WaitForTouchTorii() {
		GameinfoScript.bGbMngFlg = false;
		yield return new WaitForSeconds(1.0f);
		audio.PlayOneShot(bgmHonoo);
		goToriiFire1.SetActive(true);
		goToriiFire2.SetActive(true);
		goToriiFire3.SetActive(true);
		goToriiFire4.SetActive(true);
		goToriiFire5.SetActive(true);
		goToriiFire6.SetActive(true);
		touchFire1No = 0;
		touchFire2No = 0;
		touchFire3No = 0;
		touchFire4No = 0;
		touchFire5No = 0;
		touchFire6No = 0;
		goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire1";
		goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire1";
		goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire1";
		goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire1";
		goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire1";
		goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire1";
		bCorrectFire1 = true;
		bCorrectFire2 = false;
		bCorrectFire3 = false;
		bCorrectFire4 = false;
		bCorrectFire5 = false;
		bCorrectFire6 = false;
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Cycles one flame through six sprites, one step per tap. The sixth tap wraps the count to 0,
	/// puts back the first sprite and hides the flame. Each flame is correct at exactly one count:
	/// flame 2 at 3, flame 3 at 6, flame 4 at 5, flame 5 at 4 and flame 6 at 6. Only the touches
	/// that make a flame correct call correctColor.
	/// </summary>
	private void touchFireChange(int fireNo) {
		audio.PlayOneShot(bgmHonoo);
		
		switch(fireNo) {
		case 1:
			touchFire1No++;
			switch(touchFire1No) {
			case 1:
				// Every count of flame 1 sets it incorrect, including the wrap. Once touched, it
				// stays incorrect until WaitForTouchTorii or offFire resets the puzzle.
				bCorrectFire1 = false;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire1 = false;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				bCorrectFire1 = false;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire4";
				break;
			case 4:
				bCorrectFire1 = false;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire5";
				break;
			case 5:
				bCorrectFire1 = false;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire6";
				break;
			case 6:
				bCorrectFire1 = false;
				touchFire1No = 0;
				goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire1.SetActive(false);
				fireActive();
				break;
			}
			break;
		case 2:
			touchFire2No++;
			switch(touchFire2No) {
			case 1:
				bCorrectFire2 = false;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire2 = false;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				// For example, the third tap on flame 2 shows stg10_fire4 and marks it correct; a
				// fourth tap makes it incorrect again.
				bCorrectFire2 = true;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire4";
				correctColor();
				break;
			case 4:
				bCorrectFire2 = false;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire5";
				break;
			case 5:
				bCorrectFire2 = false;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire6";
				break;
			case 6:
				bCorrectFire2 = false;
				touchFire2No = 0;
				goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire2.SetActive(false);
				fireActive();
				break;
			}
			break;
		case 3:
			touchFire3No++;
			switch(touchFire3No) {
			case 1:
				bCorrectFire3 = false;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire3 = false;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				bCorrectFire3 = false;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire4";
				break;
			case 4:
				bCorrectFire3 = false;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire5";
				break;
			case 5:
				bCorrectFire3 = false;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire6";
				break;
			case 6:
				// Flames 3 and 6 are correct only after their sixth tap, which hides them. Solving
				// therefore needs those two flames tapped away.
				bCorrectFire3 = true;
				touchFire3No = 0;
				goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire3.SetActive(false);
				correctColor();
				fireActive();
				break;
			}
			break;
		case 4:
			touchFire4No++;
			switch(touchFire4No) {
			case 1:
				bCorrectFire4 = false;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire4 = false;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				bCorrectFire4 = false;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire4";
				break;
			case 4:
				bCorrectFire4 = false;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire5";
				break;
			case 5:
				bCorrectFire4 = true;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire6";
				correctColor();
				break;
			case 6:
				bCorrectFire4 = false;
				touchFire4No = 0;
				goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire4.SetActive(false);
				fireActive();
				break;
			}
			break;
		case 5:
			touchFire5No++;
			switch(touchFire5No) {
			case 1:
				bCorrectFire5 = false;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire5 = false;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				bCorrectFire5 = false;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire4";
				break;
			case 4:
				bCorrectFire5 = true;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire5";
				correctColor();
				break;
			case 5:
				bCorrectFire5 = false;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire6";
				break;
			case 6:
				bCorrectFire5 = false;
				touchFire5No = 0;
				goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire5.SetActive(false);
				fireActive();
				break;
			}
			break;
		case 6:
			touchFire6No++;
			switch(touchFire6No) {
			case 1:
				bCorrectFire6 = false;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire2";
				break;
			case 2:
				bCorrectFire6 = false;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire3";
				break;
			case 3:
				bCorrectFire6 = false;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire4";
				break;
			case 4:
				bCorrectFire6 = false;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire5";
				break;
			case 5:
				bCorrectFire6 = false;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire6";
				break;
			case 6:
				bCorrectFire6 = true;
				touchFire6No = 0;
				goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire1";
				goToriiFire6.SetActive(false);
				correctColor();
				fireActive();
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Solves the puzzle only when all six flags are true. It then deselects the item, destroys the
	/// six flame objects and opens the Aube zoom with sound (effect 1).
	/// </summary>
	private void correctColor() {
		if(bCorrectFire1 && bCorrectFire2 && bCorrectFire3 && bCorrectFire4 && bCorrectFire5 && bCorrectFire6) {
			bCorrectAllFireFlg = true;
			if(bItemChoiceSuzuFlg) {
				suzuChoiceOff();
			}
			Destroy(goToriiFire1);
			Destroy(goToriiFire2);
			Destroy(goToriiFire3);
			Destroy(goToriiFire4);
			Destroy(goToriiFire5);
			Destroy(goToriiFire6);
			zoomStartClick(new string[]{	"1", "Aube"	});
		}
	}
	
	/// <summary>
	/// bFireActiveFlg stays true while any flame is visible. Once every flame has been tapped away
	/// it becomes false, and touchToriiFire can light them again.
	/// </summary>
	private void fireActive() {
		if(goToriiFire1.activeInHierarchy || goToriiFire2.activeInHierarchy || goToriiFire3.activeInHierarchy || goToriiFire4.activeInHierarchy || goToriiFire5.activeInHierarchy || goToriiFire6.activeInHierarchy) {
			bFireActiveFlg = true;
		}
		else {
			bFireActiveFlg = false;
		}
	}
	
	private void offFire() {
		// The guard matters because correctColor destroys the six flame objects once the puzzle is
		// solved, and every reference below points at them.
		if(!bCorrectAllFireFlg) {
			suzuChoiceOff();
			bFireActiveFlg = false;
			goToriiFire1.SetActive(false);
			goToriiFire2.SetActive(false);
			goToriiFire3.SetActive(false);
			goToriiFire4.SetActive(false);
			goToriiFire5.SetActive(false);
			goToriiFire6.SetActive(false);
			touchFire1No = 0;
			touchFire2No = 0;
			touchFire3No = 0;
			touchFire4No = 0;
			touchFire5No = 0;
			touchFire6No = 0;
			goToriiFire1.GetComponent<UISprite>().spriteName = "stg10_fire1";
			goToriiFire2.GetComponent<UISprite>().spriteName = "stg10_fire1";
			goToriiFire3.GetComponent<UISprite>().spriteName = "stg10_fire1";
			goToriiFire4.GetComponent<UISprite>().spriteName = "stg10_fire1";
			goToriiFire5.GetComponent<UISprite>().spriteName = "stg10_fire1";
			goToriiFire6.GetComponent<UISprite>().spriteName = "stg10_fire1";
			bCorrectFire1 = true;
			bCorrectFire2 = false;
			bCorrectFire3 = false;
			bCorrectFire4 = false;
			bCorrectFire5 = false;
			bCorrectFire6 = false;
		}
	}
	
	/// <summary>
	/// Wrong-target result: mutes both panels, removes the footer, the Yes/No buttons and the
	/// marker, then runs the blood game-over sequence.
	/// </summary>
	private void gameOverScene() {
		goPanel.GetComponent<AudioSource>().enabled = false;
		goPanelView7.GetComponent<AudioSource>().enabled = false;
		Destroy(goFooter);
		Destroy(goYesBtn);
		Destroy(goNoBtn);
		Destroy(goMato);
		StartCoroutine(WaitForSisterGameOver());
	}
	
	/// <summary>
	/// Game-over timeline. It flashes, builds the GameOver prefab, and after 2 seconds hides the
	/// game UI and shows serif20 for 2 seconds. It then drops six blood splats 0.1 seconds apart,
	/// fades the black background for 2.5 seconds, and shows the text, followed by the button 1
	/// second later.
	/// </summary>
	IEnumerator WaitForSisterGameOver() {
		GameinfoScript.bGbMngFlg = false;
		charTextReset();
		StartCoroutine(waitForPlayFlashBg());
		audio.PlayOneShot(bgmBusu);
		
		// Assets are unloaded around building the game-over panel and hiding view 7.
		Resources.UnloadUnusedAssets();
		goPanelGameOver = (GameObject) Instantiate(Resources.Load("Prefabs/GameOver"));
		goPanelGameOver.transform.parent = goPanel.transform;
		goPanelGameOver.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goPanelGameOver.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		yield return new WaitForSeconds(2.0f);
		
		goHeader.SetActive(false);
		ParentItemIconObj.SetActive(false);
		goPanelView7.SetActive(false);
		
		Resources.UnloadUnusedAssets();	
		
		bIsText = true;
		bcTextBase.enabled = true;
		faceChange(4, 1, "Suzu");
		uisText.spriteName = "stage10_serif20";
		
		yield return new WaitForSeconds(2.0f);
		charTextReset();
		
		// Each splat size is drawn once from 1 to 3, both ends included, and shared by the two
		// splats that use the same prefab.
		float bloodScale1 = UnityEngine.Random.Range(1f, 3f);
		float bloodScale2 = UnityEngine.Random.Range(1f, 3f);
		float bloodScale3 = UnityEngine.Random.Range(1f, 3f);
		
		goBlood1 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood1"));
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-199f, 170f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood2"));
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(67f, -258f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood3"));
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-148f, -285f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		yield return new WaitForSeconds(0.1f);
		
		// The field is reassigned to the second splat of the same kind. The first one stays in the
		// scene under goBloods.
		goBlood1 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood1"));
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-39f, 105f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood2"));
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(-167f, -297f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood3"));
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-184f, -97f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		goPanelGameOver.transform.FindChild("BlackBg").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(2.5f);
		Destroy(goPanelGameOver.transform.FindChild("BlackBg").gameObject);
		goPanelGameOver.GetComponent<AudioSource>().Play();
		goPanelGameOver.transform.FindChild("Text").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		goPanelGameOver.transform.FindChild("Button").gameObject.SetActive(true);
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Stone result: removes the footer, the Yes/No buttons, the marker and the arrow, then plays
	/// the stone opening.
	/// </summary>
	private void breakStone() {
		Destroy(goFooter);
		Destroy(goYesBtn);
		Destroy(goNoBtn);
		Destroy(goMato);
		Destroy(goAttackArrow);
		StartCoroutine(WaitForbreakStone());
	}
	
	/// <summary>
	/// Shakes view 7, flashes after 0.5 seconds, and reveals its Open child 1 second later. It then
	/// mutes the panels and shows serif21, whose tap leads to gameOverScene2.
	/// </summary>
	IEnumerator WaitForbreakStone() {
		GameinfoScript.bGbMngFlg = false;
		audio.PlayOneShot(bgmIwa);
		iTween.ShakePosition(goPanelView7, iTween.Hash("x", 0.03f, "y", 0.03f));
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds(1.0f);
		goPanelView7.transform.FindChild("Open").gameObject.SetActive(true);
		goPanel.GetComponent<AudioSource>().enabled = false;
		goPanelView7.GetComponent<AudioSource>().enabled = false;

		bIsText = true;
		bcTextBase.enabled = true;
		faceChange(3, 1, "Suzu");
		uisText.spriteName = "stage10_serif21";
		gbmTextBase.functionName = "gameOverScene2";
		GameinfoScript.bGbMngFlg = true;
	}
	
	private void gameOverScene2() {		
		StartCoroutine(WaitForgameOverScene2());
	}
	
	/// <summary>
	/// Blacks out for 0.8 seconds, builds the GameOver panel, hides the game UI, then shows
	/// serif22, chained to serif23 and then gameOverScene2_2. This is the only place on that path
	/// where goPanelGameOver is created.
	/// </summary>
	IEnumerator WaitForgameOverScene2() {
		
		GameinfoScript.bGbMngFlg = false;
		GameObject goBlackOut = (GameObject) Instantiate(Resources.Load("Prefabs/BlackOut"));
		goBlackOut.transform.parent = goPanel.transform;
		goBlackOut.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goBlackOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		// Depth 1300 puts the blackout above other widgets of lower depth while the panel is
		// swapped.
		goBlackOut.GetComponent<UIWidget>().depth = 1300;
		
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(0.8f);
		
		goPanelGameOver = (GameObject) Instantiate(Resources.Load("Prefabs/GameOver"));
		goPanelGameOver.transform.parent = goPanel.transform;
		goPanelGameOver.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goPanelGameOver.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		Destroy(goBlackOut);

		goHeader.SetActive(false);
		ParentItemIconObj.SetActive(false);
		goPanelView7.SetActive(false);
		
		Resources.UnloadUnusedAssets();	
		
		bIsText = true;
		bcTextBase.enabled = true;
		faceChange(3, 1, "Suzu");
		uisText.spriteName = "stage10_serif22";
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage10_serif23";
		GameinfoScript.bGbMngFlg = true;
	}
	
	private void gameOverScene2_2() {
		StartCoroutine(WaitForIwatoGameOver());
	}
	
	/// <summary>
	/// Second half of the stone game-over. It is the same blood and text sequence as
	/// WaitForSisterGameOver, but it uses the panel already built by WaitForgameOverScene2 instead
	/// of creating one.
	/// </summary>
	IEnumerator WaitForIwatoGameOver() {
		GameinfoScript.bGbMngFlg = false;
		charTextReset();
		StartCoroutine(waitForPlayFlashBg());
		audio.PlayOneShot(bgmBusu);
		yield return new WaitForSeconds(2.0f);
		charTextReset();
		
		float bloodScale1 = UnityEngine.Random.Range(1f, 3f);
		float bloodScale2 = UnityEngine.Random.Range(1f, 3f);
		float bloodScale3 = UnityEngine.Random.Range(1f, 3f);
		
		goBlood1 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood1"));
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-199f, 170f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood2"));
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(67f, -258f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood3"));
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-148f, -285f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		yield return new WaitForSeconds(0.1f);
		
		goBlood1 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood1"));
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-39f, 105f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood2"));
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(-167f, -297f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = (GameObject) Instantiate(Resources.Load("Prefabs/Ghost/blood3"));
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-184f, -97f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		goPanelGameOver.transform.FindChild("BlackBg").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(2.5f);
		Destroy(goPanelGameOver.transform.FindChild("BlackBg").gameObject);
		goPanelGameOver.GetComponent<AudioSource>().Play();
		goPanelGameOver.transform.FindChild("Text").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		goPanelGameOver.transform.FindChild("Button").gameObject.SetActive(true);
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	/// <summary>
	/// Recoverable target result for figure 1. It restores the header and item icons and removes
	/// the Yes/No buttons, then starts the serif24 to serif36 chain. The item is left deselected,
	/// with its footer button rewired to suzuChoiceOn.
	/// </summary>
	private void gameOverScene3() {
		goHeader.SetActive(true);
		ParentItemIconObj.SetActive(true);
		iconColliderOff();
		Destroy(goYesBtn);
		Destroy(goNoBtn);
		
		bIsText = false;
		// bIsText is cleared first, and this call goes straight into the chain without waiting for
		// a tap.
		longComment("stage10_serif24");
		bcFooterSuzu.enabled = false;
		bItemChoiceSuzuFlg = false;
		uisFooterSuzuBg.spriteName = "button_special_off";
		gbmFooterSuzu.functionName = "suzuChoiceOn";
	}
	/// <summary>
	/// Lock panel input from an argument array of cell number (1 to 4) and direction. A sound plays
	/// on every call. With the item chosen the tap only deselects it. Only the "up" direction
	/// changes a digit, and other cell numbers do nothing.
	/// </summary>
	private void inputLockPanel10(string[] argumentArr) {
		audio.PlayOneShot(bgmIshi);
		
		if (bChangeSuzuFlg && bItemChoiceSuzuFlg) {
			suzuChoiceTouch();
			footerOff();
			return ;
		}
		// This check covers the changed-item case above as well, so any chosen item blocks digit
		// input.
		if(bItemChoiceSuzuFlg) {
			suzuChoiceTouch();
			footerOff();
			return ;
		}
		
		// Parsed only after the early returns, so a malformed argument fails only when no item is
		// chosen.
		int cellNo = int.Parse	(	argumentArr[0]	);
		string directionKey = argumentArr[1];
		
		if(directionKey == "up") {
			switch(cellNo) {
			case 1:
				// Digits count up and wrap. If iLockPanelMaxNum is 9, a digit at 9 goes to 0 and a
				// digit at 4 goes to 5.
				if(iLockPanelInput1 >= iLockPanelMaxNum) {
					iLockPanelInput1 = 0;
				}
				else {
					iLockPanelInput1 ++;
				}
				
				// Digit sprites are looked up by name, so "number" plus the digit must match a
				// sprite, such as number0 for 0.
				uisNoButton1.spriteName = "number" + iLockPanelInput1;
				openNumberPanel10();
				break;
			case 2:
				if(iLockPanelInput2 >= iLockPanelMaxNum) {
					iLockPanelInput2 = 0;
				}
				else {
					iLockPanelInput2 ++;
				}
				
				uisNoButton2.spriteName = "number" + iLockPanelInput2;
				openNumberPanel10();
				break;
			case 3:
				if(iLockPanelInput3 >= iLockPanelMaxNum) {
					iLockPanelInput3 = 0;
				}
				else {
					iLockPanelInput3 ++;
				}
				
				uisNoButton3.spriteName = "number" + iLockPanelInput3;
				openNumberPanel10();
				break;
			case 4:
				if(iLockPanelInput4 >= iLockPanelMaxNum) {
					iLockPanelInput4 = 0;
				}
				else {
					iLockPanelInput4 ++;
				}
				
				uisNoButton4.spriteName = "number" + iLockPanelInput4;
				openNumberPanel10();
				break;
			}
		}
	}
	
	/// <summary>
	/// Checked after every digit change. The matching code opens the def_serif15 line and locks the
	/// footer, icons and hints.
	/// </summary>
	private void openNumberPanel10() {
		//閲覧フラグがオフ。
		if(PlayerPrefs.GetInt("iGalleryNo05") != 1 && iLockPanelInput1 == 1 && iLockPanelInput2 == 8 && iLockPanelInput3 == 0 && iLockPanelInput4 == 7) { // 「1807」
			longComment("def_serif15");
			footerOff();
			iconColliderOff();
			hintOff();
			bcFooterSuzu.enabled = false;
		}
	}
}
