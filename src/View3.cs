/*
 * Runs one stage of a panel-based adventure scene. It switches among seven view panels from footer
 * buttons, opens zoom views of items, files picked-up items into icon slots, and ends the stage by
 * saving and loading the clear scene. Taps reach this class through GameButtonManager components
 * whose functionName and strArgument are rewritten here to point at the next step, so dialogue and
 * zoom exits chain by method name. The shared flags must be set in order: obtaining the Daikichi
 * item enables its four-tap change, the changed item opens the key shelf, and that unlocks the
 * worshipper shelf. The worshipper shelf leads to the Aube zoom, whose touch starts the closing
 * dialogue. While a timed coroutine runs, GameinfoScript.bGbMngFlg is held false.
 */
using UnityEngine;
using System.Collections;

public class View3 : ViewObj3 {

	void Awake(){
	
		//init
	    objAwake();


	}
	
	// Use this for initialization
	void Start () {
		
		// Start passes view 1 while bFirstViewChange is still false, so the first panel change
		// plays no view sound and its ghost encounter flag ends false.
		baseStart();
		footerViewChangeClick(1);
		introTitle(3);
		creatFog();
	
	}
	
	// Update is called once per frame
	void Update () {
		
		baseUpdate();
		//以下、GF
		
		fBlinkTime += Time.deltaTime;
		
		// WaitForBlink zeroes fBlinkTime before its first yield, so crossing the threshold starts
		// only one coroutine; the timer then climbs again during the random wait.
		if(fClearBlinkTime < fBlinkTime){
			StartCoroutine(WaitForBlink());
		} 
		
	}
	
	private IEnumerator WaitForBlink(){
	
		fBlinkTime = 0f;
		
		// The face animations are switched off only if their object is shown, but both are rewound
		// regardless, so a hidden face starts from frame zero when it later appears.
		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		
		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();
		
		// Random.Range with floats can return any value from 5 to 15 seconds inclusive, so blinks
		// are spaced irregularly.
		yield return new WaitForSeconds(Random.Range(5.0f, 15.0f));
		Blink();
		
	}
	
	private void Blink(){
	
		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled = true;
		}
		
		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled = true;
		}
	}

	#region footer操作

	
	// Footer会話をクリアにする
	private void commentCler(){
		
		charTextReset();
		
		//フッターボタンをオンに
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
		
	}
	
	
	// フッター
	private void footerViewChangeClick(int paramViewNumber) {
		
		if(bFirstViewChange){
			// The view sound plays only after the first change, so the automatic change from Start
			// stays silent.
			audio.PlayOneShot(bgmView);
		}
		
		//============ パネルを消す
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		// Every view number hides all panels first; a number outside 1 to 7 therefore leaves
		// nothing shown and skips all later steps.
		if (paramViewNumber == 1) {
			
			// View 1 enables the ghost encounter on later visits but disables it on the entry from
			// Start, because bFirstViewChange is set true only at the end of this branch.
			bGhostEncountInSceneFlg = true;
			
			if(!bFirstViewChange){
				bGhostEncountInSceneFlg = false;
			}
			
			//パーティクル
			pV7Particle.Stop();
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
			
			bFirstViewChange = true;
			
		} else if (paramViewNumber == 2) {
		
			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		
		} else if (paramViewNumber == 3) {
		
			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		
		} else if (paramViewNumber == 4) {

			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		
		} else if (paramViewNumber == 5) {
		
			bGhostEncountInSceneFlg = true;
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		
		} else if (paramViewNumber == 6) {
		
			bGhostEncountInSceneFlg = true;
			
			pV7Particle.Stop();
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
			
			
		} else if (paramViewNumber == 7) {
		
			// View 7 is the only view with no ghost encounter, and it plays the particles that
			// views 1 and 6 and clearScene stop.
			bGhostEncountInSceneFlg = false;
			
			pV7Particle.Play();
			
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			
		}
		

	}
	
	#endregion footer操作
	
	//会話イベント
	private void comment(string[] argumentArr){
	
		// int.Parse throws if the first argument is not numeric.
		int nViewNumber = int.Parse(argumentArr[0]);
		string sTextType = argumentArr[1];
	
		// The footer buttons are hidden and the sound played before the bIsText check, so a tap
		// during running text still hides the buttons.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		audio.PlayOneShot(bgmItemselect);
		
		if(bIsText){
			return;
		}
		
		if(!bIsText ){
			
			bIsText = true;
			baseComment(sTextType);
		
			switch(sTextType){
			
			}
		}
		
	}
	
	// longComment
	private void longComment(string textype){
	
		audio.PlayOneShot(bgmItemselect);
	
		// Each case sets the text base's next functionName and argument, so the following tap
		// continues the chain: stage03_serif13 hands off to clearScene. An unlisted text type only
		// plays the sound.
		switch(textype){
		
			case "stage02_serif05":
				bcTextBase.enabled = true;
				faceChange(4,1,"Suzu");
				uisText.spriteName = "stage02_serif05";
				gbmTextBase.functionName = "longComment";
				gbmTextBase.strArgument = "stage02_serif06";
				break;
			
			case "stage03_serif13":
				bcTextBase.enabled = true;
				largefaceChange(5,1,"Suzu");
				uisText.spriteName = "stage03_serif13";
				gbmTextBase.functionName = "clearScene";
				break;
		
		}
	
	}
	
	
	protected void clearScene(){
		
		pV7Particle.Stop();
		
		StartCoroutine(WaitForClear());
		
	}
	
	private IEnumerator WaitForClear(){
		
		GameinfoScript.bGbMngFlg = false;
		
		// The blackout prefab is parented under goPanel so it covers the stage during the
		// half-second wait before the save and level load.
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1f,0f,0f);
		goBlockOut.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		
		yield return new WaitForSeconds(0.5f);
		
		//クリアステージをプレイしたからセーブも。
		clearStageSave();
		
		// bGbMngFlg is not restored here, because the loaded level replaces this scene.
		Application.LoadLevel("ClearScene");
		
	}

	
	// コメントをリセットして、フォッターを元に戻す
	private void commentClerFooterChange(string footerBtn){
		
		// Any other string leaves both buttons as they are and only resets the text.
		if(footerBtn=="Left"){
			goFooterBtnLeft.SetActive(true);
		} else if (footerBtn=="Right"){
			goFooterBtnRight.SetActive(true);					
		} else if (footerBtn=="Both"){
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
		} else if (footerBtn=="BothNone"){
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
		}
		
		charTextReset();
		
	}
	
	//Zoom===================================================================
	//ズームスタート
	private void zoomStartClick(string[] argumentArr){
		
		//エンカウント中は移動
		if(bGhostEveActiveFlg){ return; }
		
		//御簾を上げる場所が選ばれていたら
		if(bItemChoiceSuzuFlg){ suzuChoiceTouch(); return; }
		
		//引数の設定
		int nViewNumber = int.Parse(argumentArr[0]);
		string sZoomTarget = argumentArr[1];
		
		// A view number of 0 plays no sound; internal calls such as the return from picking up the
		// Omikuji use it to re-enter a zoom silently.
		if(sZoomTarget == "Aube" && nViewNumber != 0){
			audio.PlayOneShot(bgmAube);
		} else if(nViewNumber != 0){
			audio.PlayOneShot(bgmZoom);
		}
		
		//コメントと選択肢のキャンセル
		commentCler();
		
		
		//処理====================================
		//ゾーム表示
		zmObjAllNoneActive();
		
		// zmObjAllNoneActive runs first, so earlier zoom items are destroyed before the base class
		// and the switch below set up the new target.
		baseZoomStartClick(sZoomTarget, nViewNumber);
		
		switch(sZoomTarget){
		
			case "Ema":
			
				ParentZmItemObj.SetActive(true);
				goZmItemEma = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmEma")) as GameObject;
				instantZmItemStateChange(goZmItemEma);
				goZmItemEma.GetComponent<BoxCollider>().enabled = true;
				
				
				//会話
				bcTextBase.enabled = false;
				faceChange(1,0,"Suzu");
				uisTextDefo.spriteName = "def_serif13";
				
				//スズ
				bcFooterSuzu.enabled = false;
				footerOff();
				
				break;
			
			//アンタッチャブル
			case "Aube":
				
				//フラッシュを再生するコルーチン
				StartCoroutine(waitForPlayFlashBg());
			
				ParentZmItemObj.SetActive(true);
				goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube03")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				
				//会話
				bcTextBase.enabled = false;
				faceChange(1,1,"Suzu");
				uisText.spriteName = "stage03_serif11";
				
				//フッタへリセット
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				
				//アイコンの押下もキャンセルしなければならない・・・
				bcFooterSuzu.enabled = false;
				iconColliderOff();		
				
				break;
			
			//大黒
			case "Daikichi":
			
				ParentZmItemObj.SetActive(true);
				goZmItemDaikichi = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmDaikichi")) as GameObject;
				instantZmItemStateChange(goZmItemDaikichi);
				goZmItemDaikichi.GetComponent<BoxCollider>().enabled = true;
				
				//会話
				bcTextBase.enabled = false;
				faceChange(2,1,"Suzu");
				uisText.spriteName = "stage03_serif09";
				
				//おみくじじゃなければ・・・なら引く
				if(!bItemGetDaikichiFlg){
					goZmItemDaikichi.GetComponent<GameButtonManager>().functionName = "itemGet";
					goZmItemDaikichi.GetComponent<GameButtonManager>().strArgument = "Daikichi";
					
				//おみくじならクルクルできるようにする
				} else if(!bDaikichiChangeFlg){
					// The tap counter is reset on each entry, so leaving mid-sequence restarts the
					// change from the first tap.
					touchDaikichiNo = 0;
					goZmItemDaikichi.GetComponent<GameButtonManager>().functionName = "changeDaikichi";
					
				//それ以外なら消す
				} else {
					
					goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji11";
					goZmItemDaikichi.GetComponent<BoxCollider>().enabled = false;
					uisText.spriteName = "stage03_serif10";
				
				}
				
				break;
			
		}
		
	}//zoomStartClick
	
	
	// change
	private void changeDaikichi(){
	
		// Taps 1 to 3 only swap sprites; tap 4 sets bDaikichiChangeFlg, updates the icon and
		// disables the collider, so no fifth tap arrives. goIconDaikichi exists here because this
		// path requires bItemGetDaikichiFlg, which itemGet sets while creating it.
		touchDaikichiNo ++;
		
		switch(touchDaikichiNo){
		
			case 1:
				audio.PlayOneShot(bgmKuji);
				goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji8";
				break;
			
			case 2:
				audio.PlayOneShot(bgmKuji);
				goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji9";
				break;
			
			case 3:
				audio.PlayOneShot(bgmKuji);
				goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji10";
				break;
			
			case 4:
				audio.PlayOneShot(bgmKuji);
			
				//アイテムを獲得したことにする・・・だが、消える
				bDaikichiChangeFlg = true;
				
				//傾いた状態にして
				goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji11";
				goIconDaikichi.transform.FindChild("Img").gameObject.GetComponent<UISprite>().spriteName = "stg00_itemicon_omikuji11";
				goZmItemDaikichi.GetComponent<BoxCollider>().enabled = false;
				
				faceChange(4,1,"Suzu");
				uisText.spriteName = "stage03_serif10";
				
				break;
				
		}
	
	}//end changeDaikichi
	
	//鍵を開ける
	private void touchHaidenKey(){
	
		// While the Suzu choice is active, the tap goes to suzuChoiceTouch instead of the shelf.
		if(bItemChoiceSuzuFlg){ suzuChoiceTouch(); }
		else {
			StartCoroutine(waitForKeyHaiden());
		}
		
	}//touchHaidenKey
	
	private IEnumerator waitForKeyHaiden(){
		
		GameinfoScript.bGbMngFlg = false;
	
		// The key shelf opens only with the changed Daikichi selected; the item is then spent and
		// its selection cleared. Otherwise a zero-amplitude shake runs and, with no yield in that
		// branch, the coroutine finishes within the StartCoroutine call.
		if(bItemChoiceDaikichiFlg && bDaikichiChangeFlg){
			
			audio.PlayOneShot(bgmUnlock);
			iTween.ShakePosition(goZmKeyHaidenShelf, iTween.Hash("x",0.01f));
			yield return new WaitForSeconds(1.0f);
			
			goZmKeyHaidenShelf.SetActive(false);
			bHaidenKeyOpenFlg = true;
			
			costItemIcon(goIconDaikichi, gbmIconDaikichi);
			bItemChoiceDaikichiFlg = false;
			
		} else {
			iTween.ShakePosition(goZmKeyHaidenShelf, iTween.Hash("x",0f));
		}
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	//参拝者棚をあける
	private void touchHaidenShelf(){
		
		// The worshipper shelf ignores taps until waitForKeyHaiden sets bHaidenKeyOpenFlg.
		if(bItemChoiceSuzuFlg){ suzuChoiceTouch(); }
		else if(bHaidenKeyOpenFlg){
		
			StartCoroutine(waitForHaidenShelf());
			
		} else { return; }
		
	}//touchHaidenShelf
	
	private IEnumerator waitForHaidenShelf(){
		
		GameinfoScript.bGbMngFlg = false;
		
		iTween.ShakePosition(goZmHaidenShelf, iTween.Hash("x",0.01f));
		yield return new WaitForSeconds(1.0f);
		goZmHaidenShelf.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		
		// After the 1.5 second shake and hide, view number 1 is passed so the Aube sound plays on
		// the zoom.
		zoomStartClick(new string[2]{"1", "Aube"});
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	
	//DoubleZoom /=====================================================
	//ズームスタート
	private void zoomDoubleStartClick(string[] argumentArr){
		
		audio.PlayOneShot(bgmZoom);
		
		//引数の設定
		int nViewNumber = int.Parse(argumentArr[0]);
		string sZoomTarget = argumentArr[1];
		
		//処理====================================
		switch(sZoomTarget){
		
			case "Omikuji":
			
				//黒幕
				goZmBg2.SetActive(true);
				
				ParentZmItemObj.SetActive(true);
				goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
				instantZmItemStateChange(goZmItemOmikuji);
				goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
				
				//会話
				bcTextBase.enabled = false;
				faceChange(1,0,"Suzu");
				uisTextDefo.spriteName = "def_serif10";
				
				//変更先の指定
				gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
				gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
				uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
				uisFooterBtnRightImg.spriteName = "play_camera_cancel";
				//引数の変更
				gbmFooterBtnLeft.strArgument = "Omikuji";
				gbmFooterBtnRight.strArgument = "Omikuji";				
				
				
				break;

		}
		
	}//zoomDoubleStartClick
	
	
	// アンタッチャブル
	private void aubeTouch(){
	
		audio.PlayOneShot(bgmTin);
		StartCoroutine(waitForSuzuAube());
	
	}//aubeTouch
		
	
	private IEnumerator waitForSuzuAube(){
		
		GameinfoScript.bGbMngFlg = false;
		
		// The sequence holds input for about 1.6 seconds: 1 s for the item tween, 0.3 s of footer
		// scale and flash, and 0.3 s after the zoom closes. The dialogue it sets up leads through
		// longComment to clearScene.
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		
		//フラッシュすのコルーチン発動
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds(0.3f);
		
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		// View number 0 selects the Aube cleanup branch in zoomEndClick, which hides the second
		// background and destroys the Aube item.
		zoomEndClick(new string[2]{"0", "Aube"});
		
		
		yield return new WaitForSeconds(0.3f);
		
		suzuChoiceOff();
		bcFooterSuzu.enabled = false;
		
		charTextReset();
		
		bcTextBase.enabled = true;
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		largefaceChange(3,1,"Suzu");
		
		uisText.spriteName = "stage03_serif12";
		
		gbmTextBase.functionName = "longComment";
		gbmTextBase.strArgument = "stage03_serif13";
		gbmTextBase.arrFlg = false;
		
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		GameinfoScript.bGbMngFlg = true;
		
	}
	
	
	//ズームエンド======================================================

	//ズームエンド
	private void zoomDoubleEndClick(string[] argumentArr){
	
		//引数の設定
		int nViewNumber = int.Parse(argumentArr[0]);
		// Only the Omikuji target is handled; other targets do nothing, and the parsed view number
		// is not used.
		string sZoomTarget = argumentArr[1];
		
		//処理====================================
		switch(sZoomTarget){
		
			case "Omikuji":
			
				audio.PlayOneShot(bgmCancel);
				
				//ゾーム画面の消去
				ParentZmItemObj.SetActive(false);
				
				//黒幕
				goZmBg2.SetActive(false);
				
				checkDestroyObj();

				gbmFooterBtnLeft.functionName = "zoomEndClick";
				gbmFooterBtnRight.functionName = "zoomEndClick";
			
				gbmFooterBtnLeft.strArgument = "ZmOmikuji";
				gbmFooterBtnRight.strArgument = "ZmOmikuji";
			
				break;

		}
	}//zoomDoubleEndClick
	
	
	//ズームエンド
	private void zoomEndClick(string[] argumentArr){
	
		//引数の設定
		int nViewNumber = int.Parse(argumentArr[0]);
		string sZoomTarget = argumentArr[1];
		
		baseZoomEndClick(sZoomTarget, nViewNumber);
		
		//処理====================================
		//パネルの変更
		
		//ゾーム画面の消去
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		
		// The footer arguments form a ring over views 1 to 6, with right going to the next view
		// and left to the previous one. For example, panel 6 gets right 1 and left 5. Any other
		// panel number shows no panel and leaves the arguments unchanged.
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
				
		}//panelchange
		
		//ゾーム画面内のオブジェクトのリセット
		zmObjAllNoneActive();
		commentCler();
		chgItemChoiceBg(false, nViewNumber);

		
		//ゾーム画面を終了するそれぞれの微調整。
		switch(sZoomTarget){
		
			// アンタッチャブル
			case "Aube":
				if(nViewNumber == 0){
					goZmBg2.SetActive(false);
					Destroy(goZmItemAube);
					charTextReset();
				}
				break;
		
		}
		
	}//zoomEndClick

	
	#region アイテム獲得に関する処理
	//アイテム獲得................................................
	
	//さあ獲得のエンドライン............
	private void itemGet(string itemType){
		
		charTextReset();
		
		
		//SEの変更
		baseZoomEndItemGet();
		int nItemNo;
		
		// The tablet uses slot 0 and its own sound; other items take their slot number from
		// itemGetNo for icon placement.
		if( itemType == "Ema" ){
			
			audio.PlayOneShot(bgmEma);
			nItemNo = 0;
			
		} else {
			
			audio.PlayOneShot(bgmItem);
			nItemNo = itemGetNo();
		
		}

		
		switch(itemType){
		
			//絵馬
			case "Ema":
			
				// The PlayerPrefs entry marks this gallery entry as obtained.
				PlayerPrefs.SetInt("iGalleryNo02", 1);
			
				//ゾーム画面内のオブジェクトのリセット
				checkDestroyObj();
				
				//本来は削除。
				goEmaInView3.SetActive(false);
				
				//スクショイベントの発動
				gallareyCommpAsk();
				
				emaGetAction();
				
				break;
		
			//大黒
			case "Daikichi":
				
				//獲得フラグが建つ
				bItemGetDaikichiFlg = true;
			
				//スズアイコンをコピーしてください
				goIconDaikichi = Instantiate(Resources.Load("Prefabs/ItemIcon/IconDaikichi")) as GameObject;
				goIconDaikichi.transform.parent = ParentItemIconObj.transform;
				
				//gbmを一旦取得しておく
				gbmIconDaikichi = goIconDaikichi.GetComponent<GameButtonManager>();
				
				//アイコンのポジションチェンジ
				itemIconPosition(goIconDaikichi, nItemNo);
				
				//ゾーム画面で使うコンポーネントを変更する
				itemIconGbmChange(gbmIconDaikichi, nItemNo, itemType, "itemChoiceOn");
				
				//生成したアイテムの削除
				Destroy(goZmItemDaikichi);
				
				//コスト
				costItemIcon(goIconOmikuji, gbmIconOmikuji);
				bItemChoiceOmikujiFlg = false;
				
				break;
			
			case "Omikuji":
				
				//獲得フラグが建つ
				bItemGetOmikujiFlg = true;
				
				//スズアイコンをコピーしてください
				goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji")) as GameObject;
				goIconOmikuji.transform.parent = ParentItemIconObj.transform;
				
				//gbmを一旦取得しておく
				gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
				
				//アイコンのポジションチェンジ
				itemIconPosition(goIconOmikuji, nItemNo);
				
				//ゾーム画面で使うコンポーネントを変更する
				itemIconGbmChange(gbmIconOmikuji, nItemNo, itemType, "itemChoiceOn");
				
				//カメラを開く前のゾーム画面の表示
				goZmBg2.SetActive(false);
				
				//ゾーム画面内のの消去。
				ParentZmItemObj.SetActive(false);
				
				//アイテムを撮影可能にする
				zoomStartClick(new string[2]{"0", "ZmOmikuji"});
				
				//念のため
				checkDestroyObj();
				
				//本来は削除。
				goOmikujiInZmOmikuji.SetActive(false);
				

				
				break;
			
		}
		
	}//itemGet
	
	#endregion アイテム獲得に関する処理。
	
	
	//汎用メゾット
	//ズームシーン全てを非表示
	private void zmObjAllNoneActive(){

		
		//パネル非表示
		bIsZoom = false;
		// bIsZoom is cleared along with hiding the panel, then the zoom-scene objects are hidden
		// and any spawned zoom items destroyed.
		goPanelZoom.SetActive(false);
		//ゾーム画面に居たステージオブジェクトを全て非表示。
		zmScenePanelAllOff();
		
		//生成したアイテムの削除
		destroyAllZmItem();
		
	}//zmObjAllNoneActive()

}
