/*
 * Runs one scene of the game: switching among seven panel views and a zoom panel, showing scripted
 * dialogue as sprite swaps, looping a face blink and ending the stage. Dialogue moves forward
 * because each step writes the next method name and its argument into gbmTextBase. A click on the
 * text base then calls longComment with the next line key, until a step hands off to
 * zoomStartClick, viewChangeStg2 or clearScene instead. Flags inherited from ViewObj2 (bIsText,
 * bSisterEveFlg, bItemChoiceSuzuFlg, bGhostEveActiveFlg) decide which touches have any effect.
 * Every timed coroutine clears GameinfoScript.bGbMngFlg at its start, and all but WaitForClear set
 * it again at the end.
 */
using UnityEngine;
using System.Collections;

public class View2 : ViewObj2 {
	private void Awake()
	{
		objAwake();
	}

	// Use this for initialization
	void Start () {
		// Base setup runs first, then view 1 is shown through the same path a footer click uses.
		baseStart ();
		footerViewChangeClick(1);
		introTitle(2);
		
		creatFog();
	}
	
	// Update is called once per frame
	void Update () {
		baseUpdate ();
		
		// Time builds up every frame. Once it passes fClearBlinkTime, WaitForBlink starts, and
		// that coroutine sets fBlinkTime back to 0 right away, so the next frame does not start it
		// again.
		fBlinkTime+=Time.deltaTime;
		if(fClearBlinkTime < fBlinkTime) {
			StartCoroutine(WaitForBlink());
		}
	}
	
	/// <summary>
	/// Stops each face animation that is visible and rewinds both. After a random pause of 5 to 15
	/// seconds, Blink enables them again.
	/// </summary>
	IEnumerator WaitForBlink() {
		fBlinkTime = 0;
		
		if(goFaceSmallAnim.activeInHierarchy) {
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		
		if(goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();
		
		yield return new WaitForSeconds(Random.Range(5f,15f));
		Blink ();
	}
	
	/// <summary>
	/// Only faces that are active in the hierarchy are enabled again, so a hidden face stays still.
	/// </summary>
	void Blink() {
		if(goFaceSmallAnim.activeInHierarchy) {
			uisaFaceSmallAnim.enabled = true;
		}
		if(goFaceLargeAnim.activeInHierarchy) {
			uisaFaceLargeAnim.enabled = true;
		}
	}
	
	//コメントウィンドウ外クリック----------------------------------------------------------------
	void commentCler() {
		// Clears the character text and shows both footer arrows again. A one-line comment sets
		// this as its click target.
		charTextReset ();
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}

	//フッターボタン(パネルの移動ボタン)クリック----------------------------------------------------------------
	void footerViewChangeClick(int paramViewNumber) {
		
		// The view sound is skipped until bFirstViewChange has been set, and only the view 1
		// branch sets it, after its work is done.
		if(bFirstViewChange) {
			audio.PlayOneShot(bgmView);
		}
		
		// Every panel, the zoom panel included, is hidden first, so only the branch taken below
		// decides what is shown.
		goPanelView1.SetActive (false);
		goPanelView2.SetActive (false);
		goPanelView3.SetActive (false);
		goPanelView4.SetActive (false);
		goPanelView5.SetActive (false);
		goPanelView6.SetActive (false);
		goPanelView7.SetActive (false);
		goPanelZoom.SetActive (false);
		
		if(paramViewNumber == 1) {
			
			// View 1 turns the encounter flag on, except while bFirstViewChange is still unset, so
			// the very first switch to view 1 runs ghostEncount with the flag off.
			bGhostEncountInSceneFlg = true;
			if(!bFirstViewChange) {
				bGhostEncountInSceneFlg = false;
			}
			
			// The view 7 particles are stopped only when moving to view 1 or view 6.
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
			bFirstViewChange = true;
		}
		
		if(paramViewNumber == 2) {

			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 3) {
			
			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 4) {
			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 5) {
			
			// View 5 turns the encounter flag off but still calls ghostEncount.
			bGhostEncountInSceneFlg = false;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			
			ghostEncount();
		}

		if(paramViewNumber == 6) {
			
			bGhostEncountInSceneFlg = true;
			
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 7) {
			
			// View 7 never calls ghostEncount, and it plays the particles that views 1 and 6 stop.
			bGhostEncountInSceneFlg = false;
			
			//スズとの会話が終了後は、ヒントは表示しない
			if(bSisterEveFlg) {
				hintOff();
				bHintOkFlg = false;
				bcFooterSuzu.enabled = false;
			}
			
			pV7Particle.Play();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}
		
	}
	
	//コメント-----------------------------------------------------------------
	void comment(string[] argumentArr) {
		
		
		// argumentArr needs at least two entries, and the first must be an integer string, or
		// int.Parse throws.
		int paramViewNumber = int.Parse (argumentArr [0]);
		string paramTextNumber = argumentArr [1];
		
		// The footer arrows are hidden and the sound plays before the bIsText check, so even a
		// rejected call hides the arrows.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		audio.PlayOneShot(bgmItemselect);
		// bIsText blocks a new comment while one is running. Cases 01 to 03 clear it again, but
		// serif04 leaves it set for the whole longComment chain, and so does any key that no case
		// matches.
		if(bIsText) {return;}
		if(!bIsText) {
			bIsText = true;
			baseComment(paramTextNumber);
			

			switch (paramTextNumber) {
			case "stage02_serif01":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(2, 1, "Suzu");
				uisText.spriteName = "stage02_serif01";
				// The next click on the text base calls commentCler.
				gbmTextBase.functionName = "commentCler";
				
				bIsText=false;
				break;
			case "stage02_serif02":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(4, 1, "Suzu");
				uisText.spriteName = "stage02_serif02";
				gbmTextBase.functionName = "commentCler";
				
				bIsText=false;
				// After serif02 the footer Suzu collider stays off.
				bcFooterSuzu.enabled = false;
				break;
			case "stage02_serif03":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(4, 1, "Asa");
				uisText.spriteName = "stage02_serif03";
				gbmTextBase.functionName = "commentCler";
				
				bIsText=false;
				break;
			case "stage02_serif04":
				hintOff();
				bcTextBase.enabled = true;
				faceChange(4, 1, "Asa");
				uisText.spriteName = "stage02_serif04";
				// Starts the chain: the next click calls longComment("stage02_serif05").
				gbmTextBase.functionName = "longComment";
				gbmTextBase.strArgument = "stage02_serif05";
				
				bcTextBase.enabled = true;
				bcFooterSuzu.enabled = false;
				break;
			}
		}
		
		
	}
	
	/// <summary>
	/// Each case swaps faces and the text sprite, then sets what the next text click calls. The
	/// order runs 05 to 10, then zoomStartClick; serif11 and serif12 are set elsewhere; then 13,
	/// viewChangeStg2, 14 to 18 and clearScene. A key no case matches only plays the sound.
	/// </summary>
	void longComment(string textype) {

		audio.PlayOneShot(bgmItemselect);
		switch (textype) {

		case "stage02_serif05":
			bcTextBase.enabled = true;
			faceChange(4, 1, "Suzu"); //Suzuの下を向く
			uisText.spriteName = "stage02_serif05";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif06";
			break;
		case "stage02_serif06":
			charTextReset ();
			goSisterInShelf.SetActive(false);
			hintOff();
			bcTextBase.enabled = true;
			goCharaLarge.GetComponent<TweenPosition>().Reset();
			goCharaLarge.GetComponent<TweenPosition>().enabled = true;
			largefaceChange(2, 1, "Asa");//Asaを驚かせる
			uisText.spriteName = "stage02_serif06";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif07";
			break;
				
		case "stage02_serif07":
			bcTextBase.enabled = true;
			largefaceChange(2, 1, "Asa");//Asaを驚かせる

			goFaceSmall.SetActive(true);
			goCharaSmall.SetActive(true);
			uisFaceSmall.spriteName = "windowface1_5";

			uisText.spriteName = "stage02_serif07";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif08";
			break;
		case "stage02_serif08":
			bcTextBase.enabled = true;
			largefaceChange(1, 1, "Asa");//朝に戻る
			
			goFaceSmall.SetActive(false);
			goCharaSmall.SetActive(false);
			
			uisText.spriteName = "stage02_serif08";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif09";
			break;
		case "stage02_serif09":
			bcTextBase.enabled = true;
			largefaceChange(2, 1, "Asa");//Asaを驚かせる
			uisText.spriteName = "stage02_serif09";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif10";
			break;
		case "stage02_serif10":
			//ここでアブエマを光らせる
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Asa");//Asaを笑わせる
			uisText.spriteName = "stage02_serif10";
			// This step does not go on to longComment. The next click goes to zoomStartClick with
			// "Aube" and 1, and arrFlg stays set until serif14 or waitForSuzuAube clears it.
			gbmTextBase.functionName = "zoomStartClick";
			gbmTextBase.strArgument = "Aube";
			gbmTextBase.intArgument = 1;
			gbmTextBase.arrFlg = true;
			break;
		case "stage02_serif13":
			bcTextBase.enabled = true;
			largefaceChange(1, 1, "Asa");//Asaを真顔にする
			
			goFaceSmall.SetActive(false);
			goCharaSmall.SetActive(false);
			
			// bStg2V7Flg is set before the switch to view 7 that the next click starts.
			bStg2V7Flg = true;
			uisText.spriteName = "stage02_serif13";
			gbmTextBase.functionName = "viewChangeStg2";
			break;
		case "stage02_serif14":
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Asa");//Asaを笑わせる

			goFaceSmall.SetActive(true);
			goCharaSmall.SetActive(true);
			uisFaceSmall.spriteName = "windowface1_3";
			uisText.spriteName = "stage02_serif14";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif15";
			gbmTextBase.arrFlg = false;
			break;
		case "stage02_serif15":
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Asa");//Asaを笑わせる
			
			// The still small face gives way to goFaceSmallAnim, and because the blink loop checks
			// activeInHierarchy, it now blinks.
			goFaceSmallAnim.SetActive(true);
			goFaceSmall.SetActive(false);
			uisText.spriteName = "stage02_serif15";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif16";
			break;
		case "stage02_serif16":
			bcTextBase.enabled = true;
			largefaceChange(1, 1, "Asa");//朝に戻る
			
			goFaceSmall.SetActive(false);
			goCharaSmall.SetActive(false);
			uisText.spriteName = "stage02_serif16";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif17";
			break;
		case "stage02_serif17":
			bcTextBase.enabled = true;
			largefaceChange(2, 1, "Asa");//Asaを驚かせる
			uisText.spriteName = "stage02_serif17";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage02_serif18";
			break;
		case "stage02_serif18":
			bcTextBase.enabled = true;
			largefaceChange(3, 1, "Asa");//Asaを笑わせる
			uisText.spriteName = "stage02_serif18";
			// The last line ends the stage, and the empty argument replaces the leftover line key.
			gbmTextBase.functionName = "clearScene";
			gbmTextBase.strArgument = "";
			break;
		}
	}
	
	/**
	 * View7の判定
	 */
	void viewChangeStg2() {
		
		StartCoroutine(WaitForViewChange());
		
	}
	
	IEnumerator WaitForViewChange() {
		// A black-out prefab is added under goPanel and kept for 0.5 s, view 7 is switched in,
		// then a black-in prefab is kept for 0.5 s before serif14.
		GameinfoScript.bGbMngFlg = false;
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1,0,0);
		goBlockOut.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		yield return new WaitForSeconds(0.5f);
		
		Destroy(goBlockOut);
		
		footerViewChangeClick(7);
		// footerViewChangeClick(7) calls commentCler, which shows the arrows, so they have to be
		// hidden again afterwards.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		GameObject goBlockIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
		goBlockIn.transform.parent = goPanel.transform;
		goBlockIn.transform.localPosition = new Vector3(1,0,0);
		goBlockIn.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		yield return new WaitForSeconds(0.5f);
		
		Destroy(goBlockIn);
		longComment("stage02_serif14");
		GameinfoScript.bGbMngFlg = true;
	}
	
	/**
	 * シーン説得成功
	 */
	protected void clearScene() {
		// Stops the view 7 particles, then fades out for 0.5 s, saves the cleared stage and loads
		// "ClearScene". bGbMngFlg is not set back before the load.
		pV7Particle.Stop();
		StartCoroutine (WaitForClear());
	}
	IEnumerator WaitForClear() {
		GameinfoScript.bGbMngFlg = false;
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1,0,0);
		goBlockOut.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		yield return new WaitForSeconds(0.5f);
		
		clearStageSave();
		Application.LoadLevel ("ClearScene");
		
	}
	//コメントのフッター変更-----------------------------------------------------------------
	void commentClerFooterChange(string footerBtn) {
		//左のボタン表示
		if(footerBtn=="Left") {
			// A string that matches none of these four values changes no arrows, but the text is
			// still reset.
			goFooterBtnLeft.SetActive(true);
		//右のボタン表示
		}else if(footerBtn=="Right"){
			goFooterBtnRight.SetActive(true);
		//両方のボタン表示
		}else if(footerBtn=="Both"){
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		//両方のボタン非表示
		}else if(footerBtn=="BothNone"){
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
		}
		
		charTextReset();
	}
	
	/**
	 *タッチしたオブジェクトの変更------------------------------------------
	 */
	//棚をタッチ
	void touchShelf() {
		// Once Suzu has been chosen, touching the shelf starts the drawer event. Otherwise the
		// shelf only rattles and shows serif01.
		if(bItemChoiceSuzuFlg) {
			suzuDance();
			suzuChoiceOff();
			hintOff();
			// From here on, zoomStartClick ignores everything but "Aube", and switching to view 7
			// turns hints off.
			bSisterEveFlg = true;
			StartCoroutine(WaitForShelf());
		} else {
			audio.PlayOneShot(bgmGatyagatya);
			iTween.ShakePosition(goShelfInView5, iTween.Hash("x", 0.02f, "y", 0.02f));
			comment(new string[] {"0", "stage02_serif01"});
		}
	}
	/// <summary>
	/// The timing is: wait 1 s, shake, wait 1.5 s, open the drawer with sounds, then serif02, and
	/// serif03 and serif04 one second apart. The shelf collider is turned off, so the event cannot
	/// run twice.
	/// </summary>
	IEnumerator WaitForShelf() {
		GameinfoScript.bGbMngFlg = false;
		yield return new WaitForSeconds(1.0f);
		iTween.ShakePosition(goShelfInView5, iTween.Hash("x", 0.02f, "y", 0.02f));
		yield return new WaitForSeconds(1.5f);
		audio.PlayOneShot(bgmDrawer);
		audio.PlayOneShot(bgmGyaaaa_d, 1f);
		uisShelfInView5.spriteName = "stg02_bg5_hikidashi2";
		bcShelfInView5.enabled = false;
		goSisterInShelf.SetActive(true);
		// serif02 and serif03 clear bIsText, so each later comment call gets past the guard.
		// serif04 then hands off to longComment.
		comment(new string[] {"0", "stage02_serif02"});
		yield return new WaitForSeconds(1.0f);
		comment(new string[] {"0", "stage02_serif03"});
		yield return new WaitForSeconds(1.0f);
		comment(new string[] {"0", "stage02_serif04"});
		GameinfoScript.bGbMngFlg = true;
		
	}
	
	
	/**
	 *ズームスタートクリック----------------------------------------------------------------
	 */
	void zoomStartClick(string[] argumentArr) {
		//Ghostとの戦闘中は調べられない
		if(bGhostEveActiveFlg) {return;}
		// While Suzu is being chosen, any zoom touch goes to suzuChoiceTouch.
		if(bItemChoiceSuzuFlg) {
			suzuChoiceTouch();
			return;
		}
		
		
		int paramViewNumber = int.Parse (argumentArr [0]);
		string paramItemType = argumentArr [1];
		
		// A view number of "0" plays no zoom sound at all.
		if (paramItemType == "Aube" && paramViewNumber != 0) {
			audio.PlayOneShot (bgmAube);
		} else if (paramViewNumber != 0) {
			audio.PlayOneShot (bgmZoom);
		}
		
		//一度でもスズと話しちゃったあとはなんも調べられないようにしている
		//アブエマは光ってるけど
		if(bSisterEveFlg&&(paramItemType!="Aube")) {return;}

		// Both the comment window and the zoom objects are cleared before the base class opens the
		// zoom.
		commentCler();
		zmObjAllNoneActive ();

		baseZoomStartClick(paramItemType, paramViewNumber);
		
			// Only "Aube" has scene-specific setup, so any other type gets only the base zoom.
			switch (paramItemType) {
			case "Aube":
				StartCoroutine(waitForPlayFlashBg());
				ParentZmItemObj.SetActive(true);
				// The instance is kept in goZmItemAube so that aubeTouch can animate it and
				// zoomEndClick can destroy it.
				goZmItemAube = Instantiate (Resources.Load ("Prefabs/ZmItems/Item_ZmAube02")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				//アブエマのズームボタンを有効にする
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;

				// The text base collider is off, so a text click does nothing here; the story goes
				// on only through aubeTouch.
				bcTextBase.enabled = false;

				faceChange(1, 1, "Suzu");
				uisText.spriteName = "stage02_serif11";
				
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				bcFooterSuzu.enabled = false;
				iconColliderOff();
				break;
			}
	}
	/**
	 *ズームスタート(ダブルオブジェクト)クリック----------------------------------------------------------------
	 */
	void zoomDoubleStartClick(string[] argumentArr) {
		// Plays the sound and reads the arguments, then returns for any item type.
		audio.PlayOneShot(bgmZoom);
		int paramViewNumber = int.Parse (argumentArr [0]);
		string paramItemType = argumentArr [1];
		switch (paramItemType) {
		default :
			return;
		}
	}
	
	//アブエマ
	void aubeTouch() {
		audio.PlayOneShot (bgmTin);
		StartCoroutine (waitForSuzuAube());
	}
	
	/// <summary>
	/// The Aube item tweens for 1 s and the footer Suzu pulses for 0.3 s. Then the zoom closes with
	/// view "0", and after another 0.3 s serif12 shows with its next step set to serif13.
	/// </summary>
	IEnumerator waitForSuzuAube() {
		GameinfoScript.bGbMngFlg = false;
		goZmItemAube.GetComponent<TweenPosition> ().enabled = true;
		goZmItemAube.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds (1.0f);
		goFooterSuzu.GetComponent<TweenScale> ().enabled = true;
		StartCoroutine (waitForPlayFlashBg());
		yield return new WaitForSeconds (0.3f);
		goFooterSuzu.GetComponent<TweenScale> ().enabled = false;
		// With view "0", zoomEndClick plays no sound path and calls chgItemChoiceBg(false, 0).
		zoomEndClick(new string[] {"0","Aube"});
		yield return new WaitForSeconds (0.3f);
		
		
		suzuChoiceOff();
		charTextReset ();

		bcTextBase.enabled = true;
		
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		largefaceChange(3, 1, "Asa");//Asaを笑わせる
		uisText.spriteName = "stage02_serif12";
		
		goFaceSmall.SetActive(true);
		goCharaSmall.SetActive(true);
		uisFaceSmall.spriteName = "windowface1_4";
		
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage02_serif13";
		gbmTextBase.intArgument = 0;
		gbmTextBase.arrFlg = false;

		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		GameinfoScript.bGbMngFlg = true;
	}
	
	/**
	 *ズームエンド(ダブルオブジェクト)クリック----------------------------------------------------------------
	 */
	void zoomDoubleEndClick(string[] argumentArr) {
		
		// Reads the arguments, then returns for any item type.
		int paramViewNumber = int.Parse (argumentArr [0]);
		string paramItemType = argumentArr [1];
		
		switch (paramItemType) {
		default :
			return;
		}
	}
	
	/**
	 *ズームエンドクリック----------------------------------------------------------------
	 */
	void zoomEndClick(string[] argumentArr) {
		// The view that comes back is chosen by the panelViewNumber field, not by the parsed
		// argument.
		int paramViewNumber = int.Parse (argumentArr [0]);
		string paramItemType = argumentArr [1];
		
		baseZoomEndClick(paramItemType, paramViewNumber);
		
		goPanelView1.SetActive (false);
		goPanelView2.SetActive (false);
		goPanelView3.SetActive (false);
		goPanelView4.SetActive (false);
		goPanelView5.SetActive (false);
		goPanelView6.SetActive (false);
		goPanelView7.SetActive (false);
		goPanelZoom.SetActive (false);
		
		// The footer arrows form a ring over views 1 to 6: right goes to n+1 and left to n-1,
		// wrapping around, so view 6 gives right 1 and left 5. Any other value leaves every panel
		// hidden.
		switch (panelViewNumber) {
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
		
		//他オブジェクトを非表示にする
		zmObjAllNoneActive ();
		//チャット窓を閉じる
		commentCler();
		
		//背景の明るさを戻す
		chgItemChoiceBg(false,paramViewNumber);
		
		switch (paramItemType) {
		case "Aube":
			goZmBg2.SetActive(false);
			// Destroys the instance that zoomStartClick created, so the next zoom makes a new one.
			Destroy(goZmItemAube);
			charTextReset();
			break;
		}
		
	}
	/**
	 *アイテムゲットアニメーション----------------------------------------------------------------
	 */
	void itemGet(string itemType) {
		// The switch has only a default case, so for any item type the method returns after the
		// sound.
		charTextReset();
		baseZoomEndItemGet();
		int tempItemArrayNumber;
		if(itemType=="Ema") {
			audio.PlayOneShot(bgmEma);
			tempItemArrayNumber = 0;
		} else {
			audio.PlayOneShot(bgmItem);
			tempItemArrayNumber = itemGetNo() ;
		}
		
		switch (itemType) {
		default :
			return;
		}
	}
	
	//----ズームガードパネルの初期化用-----------------------
	void zmObjAllNoneActive () {
		// Closes the zoom panel, clears bIsZoom and removes every zoom item.
		goPanelZoom.SetActive (false);
		zmScenePanelAllOff();
		bIsZoom = false;
		destroyAllZmItem();//スズ用の初期化
	}
}
