/*
 * Runs one stage scene on top of the ViewObj8 base class. The Unity hooks hand off to base
 * methods, and a blink timer pauses and resumes the face animations. View switching and zoom
 * handlers show panels, spawn item prefabs and set dialogue sprites. The stage moves forward
 * through flags: Stone5 and Stone10 are picked up in itemGet, then placed in hahenSet once the
 * puzzle is solved, and placing both opens the Aube zoom. Touching Aube closes the zooms and
 * points the text base at clearScene. Method names are also stored as strings in
 * GameButtonManager.functionName, so those strings and these method names must stay in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//_Wシーン
public class View8 : ViewObj8
{
	//初期化
	private static Dictionary<string, int> useGuideList = null;	//使用ガイドリスト
	private static Dictionary<string, int> reSceneSerifList = null;	//REシーン用セリフリスト
	private static Dictionary<string, int> aubeGetSerifList = null;	//甘酒getセリフ
	private static Dictionary<string, int> mizuguchiSerifList = null;	//水口セリフ
	private static Dictionary<string, int> suzuGetSerifList = null;	//鈴getセリフ
	private static Dictionary<string, int> choiceSerifList = null;	//彬choiceセリフ
	private static Dictionary<string, int> useGetSerifList = null;	//彬使用getセリフ

	private void Awake(){
		// Unity calls Awake before Start, so the base object setup in objAwake is done before
		// baseStart and the first view switch.
		objAwake();
	}
		
	//ゲーム開始処理
	private void Start(){
		// baseStart runs first, then view 1 is opened. Whatever bFirstViewChange holds at that
		// point decides whether the view sound plays and the ghost is armed.
		baseStart();
		
		//フッタービュー切替
		footerViewChangeClick(1);
		//基本セリフ
		introTitle(8);
		//霧エフェクト
		creatFog();
	}
	
	//ゲーム更新
	private void Update(){
		// Blink time builds up each frame. When it passes fClearBlinkTime, a pause-and-resume
		// coroutine is started.
		baseUpdate();
				
		//瞬きカウントUP
		fBlinkTime += Time.deltaTime;
		//瞬きカウントが閾値を超えた時または時間になったら瞬き
		if(fClearBlinkTime < fBlinkTime){StartCoroutine(WaitForBlink());}
	}
	
	//瞬き合図まで待つ
	private IEnumerator WaitForBlink(){
		// StartCoroutine runs this code up to the first yield before it returns, so the counter is
		// zeroed at once. The next frame's check then does not start a second coroutine.
		fBlinkTime = 0.0f;
		
		//スイッチを切る
		if(goFaceSmallAnim.activeInHierarchy){uisaFaceSmallAnim.enabled = false;}
		// Reset is applied whether or not each face object is active, but enabled is only switched
		// for active ones. Blink re-enables only the ones that are active when it runs.
		uisaFaceSmallAnim.Reset();
		
		if(goFaceLargeAnim.activeInHierarchy){uisaFaceLargeAnim.enabled = false;}
		uisaFaceLargeAnim.Reset();
		
		//合図まで待つ
		yield return new WaitForSeconds(Random.Range(5.0f, 15.0f));
		//再開
		Blink();
	}
	
	//瞬き再開
	private void Blink(){
		//スイッチを入れる
		if(goFaceSmallAnim.activeInHierarchy){uisaFaceSmallAnim.enabled = true;}
		if(goFaceLargeAnim.activeInHierarchy){uisaFaceLargeAnim.enabled = true;}
	}

	private void commentCler(){
		// Clears the dialogue and brings back both footer buttons, undoing the hiding done in
		// comment and in the zoom setups.
		charTextReset();
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}
	
	/// <summary>
	/// Every view panel and the zoom panel are hidden first, and then the base shows the chosen
	/// view. A number outside 1 to 7 leaves all panels hidden after the sound.
	/// </summary>
	private void footerViewChangeClick(int paramViewNumber){
		//音
		if(bFirstViewChange){audio.PlayOneShot(bgmView);}
		//配置物すべて非表示に
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		//表示パネルの切替
		if(paramViewNumber == 1){
			//ばけもの
			bGhostEncountInSceneFlg = true; 
			// On the first call bFirstViewChange is still false, so the ghost is not armed and no
			// sound plays. It is then set to true, so later visits to view 1 arm the ghost.
			if(!bFirstViewChange){
				bGhostEncountInSceneFlg = false;
			}
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
			bFirstViewChange = true;
		}
		if(paramViewNumber == 2){
			//編み物屋（編み物通り）
			if(!bItemGetStone5Flg){
				// View 2 arms the ghost only while Stone5 is held. hahenSet clears
				// bItemGetStone5Flg once the stone is placed, which disarms it again.
				bGhostEncountInSceneFlg = false;
			}else{
				bGhostEncountInSceneFlg = true;
			}
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		if(paramViewNumber == 3){
			//編み物通り（お宮）
			if(!bItemGetStone10Flg){
				// The same rule applies to view 3, using Stone10.
				bGhostEncountInSceneFlg = false;
			}else{
				bGhostEncountInSceneFlg = true;
			}
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		if(paramViewNumber == 4){
			//ばばやの中
			bGhostEncountInSceneFlg = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		if(paramViewNumber == 5){
			//鈴路地裏
			bGhostEncountInSceneFlg = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		
		if(paramViewNumber == 6){
			//お宮
			bGhostEncountInSceneFlg = true;
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
			ghostEncount();
		}
		if(paramViewNumber == 7){
			//幻影
			bGhostEncountInSceneFlg = false;
			// View 7 is the only view that starts the particle effect and the only one that skips
			// ghostEncount. Views 1 and 6 stop the effect, and views 2 to 5 leave it as it was.
			pV7Particle.Play();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler();
		}
	}

	//吹き出し押下時の処理
	private void comment(string[] argumentArr){
		// argumentArr holds a number string and a dialogue key. A number of 0 plays the select
		// sound. The footer buttons are hidden before the busy check.
		int iNum = int.Parse(argumentArr[0]);
		string commentType = argumentArr[1];
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		//音
		if(iNum == 0){audio.PlayOneShot(bgmItemselect);}
		
		//会話中は、動作しない
		if(bIsText){return;}
		//会話セット
		if(!bIsText){
			// bIsText is raised before baseComment. Only the stage06_serif01 case lowers it again,
			// so any other key leaves it raised.
			bIsText = true;
			baseComment(commentType);
			
			switch(commentType){
				case "stage06_serif01":
					//鈴会話
					bcTextBase.enabled = true;
					faceChange(4,1,"Oogi");
					uisText.spriteName = "stage06_serif01";
					// When the text base is tapped next, it calls longComment with
					// stage06_serif02.
					gbmTextBase.functionName = "longComment";
					gbmTextBase.strArgument = "stage06_serif02";
					bIsText = false;
					bcFooterSuzu.enabled = false;
					iconColliderOff();
					break;
			}
		}
	}
	
	//長文会話セット
	private void longComment(string textype){
		//音
		audio.PlayOneShot(bgmItemselect);
		// Only stage07_serif07 sets anything up here. Any other key just plays the sound.
		switch(textype){
			case "stage07_serif07":
				//結び終了会話
				bcTextBase.enabled = true;
				largefaceChange(1,1,"Suzu");
				uisText.spriteName = "stage07_serif07";
				gbmTextBase.functionName = "clearScene";
				break;
		}
	}
	
	//クリアシーン用
	protected void clearScene(){
		// Stops the stage-7 particles and hands off to the fade-and-load coroutine.
		pV7Particle.Stop();
		StartCoroutine(WaitForClear());
	}
	
	//アニメーション待つ
	private IEnumerator WaitForClear(){
		// The flag is lowered before the fade and never raised again here, because the scene is
		// replaced at the end.
		GameinfoScript.bGbMngFlg = false;
		//ブロックアウトイベント生成
		GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		// The black-out prefab is placed under goPanel, shifted one unit on x and scaled to 1.2.
		goBlockOut.transform.parent = goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
		goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds(0.5f);
		
		//クリア
		clearStageSave();
		Application.LoadLevel("ClearScene");
	}
	
	//会話終了時の処理
	private void commentClerFooterChange(string footerBtn){
		// Any other value only clears the text.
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
		// The text is reset whatever the footer value is.
		charTextReset();
	}
	
	//ズームシーン開始時の処理
	private void zoomStartClick(string[] argumentArr){
		//ばけもの出現
		if(bGhostEveActiveFlg){return;}
		
		//選択中の場合
		if(bItemChoiceSuzuFlg){
			// While the Suzu choice is active, a zoom click goes to suzuChoiceTouch and the zoom
			// does not open.
			suzuChoiceTouch();
			return;
		}
		
		// Internal callers pass "0" so no sound plays. Player clicks pass another number.
		int iNum = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
	
		//音
		if(zoomType == "Aube" && iNum != 0){
			audio.PlayOneShot(bgmAube);
		}else if(iNum != 0){
			audio.PlayOneShot(bgmZoom);
		}
		
		// The dialogue, the panels and every spawned zoom item are cleared before the base opens
		// the zoom. The item for this case is created after that, so the clean-up does not destroy
		// it.
		commentCler();
		//ズームシーン中のすべてを初期化
		zmObjAllNoneActive();
		//実行中のズームをONに　表示されるようになる
		baseZoomStartClick(zoomType,iNum);
		
		switch(zoomType){
			case "Aube":
				//甘酒
				StartCoroutine(waitForPlayFlashBg());
				ParentZmItemObj.SetActive(true);
				goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube08")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				bcTextBase.enabled = false;
				faceChange(1,1,"Suzu");
				uisText.spriteName = "stage08_serif04";
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				bcFooterSuzu.enabled = false;
				iconColliderOff();
				break;
			case "Mizuguchi":
				//水口写真
				//ズーム画像表示もZmObjAllNoneActiveより、状態管理される。
				goZmMizuguchi.SetActive(true);
				goTextPanel2.SetActive(true);
				// If every puzzle piece is correct, the text panel is wired to hahenSet. Otherwise
				// mizuguchiComment steps its counter.
				if(iCorrectPieceNum == iPieceNum){
					uisTextPanel2Text.spriteName = "stage08_serif02";
					goTextPanel2Base.GetComponent<GameButtonManager>().functionName = "hahenSet";
				}else{
					mizuguchiComment();
					uisTextPanel2Text.spriteName = "stage08_serif01";
				}
				break;
			case "Stone5":
				//レースの石5つ目
				ParentZmItemObj.SetActive(true);
				// Each visit spawns a new Stone5 prefab. It can only be clicked and routed to
				// itemGet("Stone5") while the stone is not held.
				goZmItemStone5 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmStone05")) as GameObject;
				instantZmItemStateChange(goZmItemStone5);
				bcTextBase.enabled = false;
				faceChange(2,1,"Suzu");
				uisText.spriteName = "stage08_serif03";
				if(!bItemGetStone5Flg){
					goZmItemStone5.GetComponent<BoxCollider>().enabled = true;
					goZmItemStone5.GetComponent<GameButtonManager>().functionName = "itemGet";
					goZmItemStone5.GetComponent<GameButtonManager>().strArgument = "Stone5";
				}else{
					goZmItemStone5.GetComponent<BoxCollider>().enabled = false;
				}
				break;
			case "Stone10":
				//綺麗な石10個目
				ParentZmItemObj.SetActive(true);
				// Stone10 is handled the same way as Stone5, using its own flag and prefab.
				goZmItemStone10 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmStone10")) as GameObject;
				instantZmItemStateChange(goZmItemStone10);
				bcTextBase.enabled = false;
				faceChange(2,1,"Suzu");
				uisText.spriteName = "stage08_serif03";
				if(!bItemGetStone10Flg){
					goZmItemStone10.GetComponent<BoxCollider>().enabled = true;
					goZmItemStone10.GetComponent<GameButtonManager>().functionName = "itemGet";
					goZmItemStone10.GetComponent<GameButtonManager>().strArgument = "Stone10";
				}else{
					goZmItemStone10.GetComponent<BoxCollider>().enabled = false;
				}
				break;
		}
	}
	
	//水口コメント
	private void mizuguchiComment(){
		// The counter swaps on each call. At 0 it becomes 1 and the panel text is set; at 1 it
		// becomes 0 and the panel is hidden. So every second Mizuguchi visit closes the panel.
		if(commentTouchNo == 0){
			//一つ進む
			commentTouchNo += 1;
			uisTextPanel2Text.spriteName = "stage08_serif01";
			
		}else if(commentTouchNo == 1){
			commentTouchNo = 0;
			goTextPanel2.SetActive(false);
		}
	}
	
	//はへんセット
	private void hahenSet(){
		// Whichever stone is chosen is placed, and Stone5 is checked first. Placing it shows the
		// piece, uses up its icon, and clears both its choice flag and its held flag.
		if(bItemChoiceStone5Flg){
			//石をはめる
			audio.PlayOneShot(bgmPuzzle);
			bStone5SetFlg = true;
			goZmPzlPeace5.SetActive(true);
			costItemIcon(goIconStone5,gbmIconStone5);
			bItemChoiceStone5Flg = false;
			bItemGetStone5Flg = false;
			zmAube();
		}else if(bItemChoiceStone10Flg){
			//石をはめる
			audio.PlayOneShot(bgmPuzzle);
			bStone10SetFlg = true;
			goZmPzlPeace10.SetActive(true);
			costItemIcon(goIconStone10,gbmIconStone10);
			bItemChoiceStone10Flg = false;
			bItemGetStone10Flg = false;
			zmAube();
		}
	}
	
	private void zmAube(){
		// The Aube zoom opens only when both stones are placed. Passing "1" makes zoomStartClick
		// play bgmAube. After the first stone, nothing happens.
		if(bStone5SetFlg && bStone10SetFlg){
			suzuChoiceOff();
			zoomStartClick(new string[]{"1",  "Aube"});
		}else{
			return;
		}
	}
	
	//重複ズーム時の処理
	private void zoomDoubleStartClick(string[] argumentArr){
		// A second zoom layer opens on goZmBg2 without calling zmObjAllNoneActive, so the current
		// zoom stays underneath it.
		int iNum = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		
		//音
		if(zoomType == "Aube" && iNum != 0){
			audio.PlayOneShot(bgmAube);
		}else if(iNum != 0){
			audio.PlayOneShot(bgmZoom);
		}
		switch(zoomType){
			case "Aube":
				//甘酒
				goZmBg2.SetActive(true);
				ParentZmItemObj.SetActive(true);
				StartCoroutine(waitForPlayFlashBg());
				ParentZmItemObj.SetActive(true);
				goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube08")) as GameObject;
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				bcTextBase.enabled = false;
				faceChange(1,1,"Suzu");
				uisText.spriteName = "stage08_serif04";
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				bcFooterSuzu.enabled = false;
				break;
			case "Omikuji":
				//おみくじ
				goZmBg2.SetActive(true);
				ParentZmItemObj.SetActive(true);
				goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
				instantZmItemStateChange(goZmItemOmikuji);
				goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
				bcTextBase.enabled = false;
				faceChange(1,0,"Suzu");
				uisTextDefo.spriteName = "def_serif10";
				// For Omikuji, both footer buttons become cancel buttons that call
				// zoomDoubleEndClick("Omikuji"). zoomDoubleEndClick reverses this.
				gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
				gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
				uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
				uisFooterBtnRightImg.spriteName = "play_camera_cancel";
				gbmFooterBtnLeft.strArgument = "Omikuji";
				gbmFooterBtnRight.strArgument = "Omikuji";
				break;
		}
	}
	
	//甘酒
	private void aubeTouch(){
		audio.PlayOneShot(bgmTin);
		// Plays the tap sound and starts the timed closing sequence.
		StartCoroutine(waitForSuzuAube());
	}
	
	//甘酒鈴
	private IEnumerator waitForSuzuAube(){
		// The sequence lasts about 1.6 seconds. The item is tweened for 1 second, the Suzu footer
		// pulses with a flash for 0.3 seconds, and the Aube zoom is closed. After another 0.3
		// seconds the Mizuguchi zoom is closed silently. The large character then slides in, and
		// its text is wired to clearScene. The flag is raised again only at the end.
		GameinfoScript.bGbMngFlg = false;
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		StartCoroutine(waitForPlayFlashBg());
		yield return new WaitForSeconds(0.3f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		zoomEndClick (new string[]{"0", "Aube"});
		yield return new WaitForSeconds(0.3f);
		suzuChoiceOff();
		zoomEndClick (new string[]{"0", "Mizuguchi"});
		charTextReset();
		bcTextBase.enabled = true;
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		largefaceChange(1,1,"Suzu");
		uisText.spriteName = "stage08_serif05";
		gbmTextBase.functionName = "clearScene";
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		bcFooterSuzu.enabled = false;
		GameinfoScript.bGbMngFlg = true;
	}

	//重複ズーム終了時の処理
	private void zoomDoubleEndClick(string[] argumentArr){
		int iNum = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		
		switch(zoomType){
			case "Omikuji":
				// Hides the second layer and puts the footer buttons back to zoomEndClick with
				// "ZmOmikuji", undoing the setup in zoomDoubleStartClick.
				audio.PlayOneShot(bgmCancel);
				ParentZmItemObj.SetActive(false);
				goZmBg2.SetActive(false);
				checkDestroyObj();
				gbmFooterBtnLeft.functionName = "zoomEndClick";
				gbmFooterBtnRight.functionName = "zoomEndClick";
				gbmFooterBtnLeft.strArgument = "ZmOmikuji";
				gbmFooterBtnRight.strArgument = "ZmOmikuji";
				break;
		}
	}

	//ズーム終了時の処理
	private void zoomEndClick(string[] argumentArr){
		int iNum = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		//スーパークラスを、継承
		baseZoomEndClick(zoomType,iNum);
		zmObjAllNoneActive();
		commentCler();
		chgItemChoiceBg(false,iNum);
		switch(zoomType){
			case "Aube":
				goZmBg2.SetActive(false);
				Destroy(goZmItemAube);
				charTextReset();
				break;
			case "Mizuguchi":
				goZmMizuguchi.SetActive(false);
				charTextReset();
				break;
		}
	}

	//アイテム取得時の処理
	private void itemGet(string itemType){
		//セリフ初期化
		charTextReset();
		//スーパークラスを継承
		baseZoomEndItemGet();
		
		//アイテム番号取得
		int iItemNo;
		// Ema always takes slot 0 and the bgmEma sound. Other items get their slot from itemGetNo,
		// which sets both the icon position and the button setup.
		if(itemType == "Ema"){
			audio.PlayOneShot(bgmEma);
			iItemNo = 0;
		}else{
			audio.PlayOneShot(bgmItem);
			iItemNo = itemGetNo();
		}
		
		switch(itemType){
			case "Omikuji":
				bItemGetOmikujiFlg = true;
				// Each picked-up item follows the same steps. Its held flag is set, and an icon is
				// created under ParentItemIconObj. The icon is then positioned and wired to
				// itemChoiceOn.
				goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji")) as GameObject;
				goIconOmikuji.transform.parent = ParentItemIconObj.transform;
				gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
				itemIconPosition(goIconOmikuji,iItemNo);
				itemIconGbmChange (gbmIconOmikuji,iItemNo,itemType,"itemChoiceOn");
				goZmBg2.SetActive(false);
				ParentZmItemObj.SetActive(false);
				// After the Omikuji is taken, the second layer closes and ZmOmikuji reopens
				// silently with its omikuji object hidden.
				zoomStartClick (new string[]{"0", "ZmOmikuji"});
				checkDestroyObj();
				goOmikujiInZmOmikuji.SetActive(false);
				break;
			case "Stone5":
				bItemGetStone5Flg = true;
				goIconStone5 = Instantiate(Resources.Load("Prefabs/ItemIcon/IconStone05")) as GameObject;
				goIconStone5.transform.parent = ParentItemIconObj.transform;
				gbmIconStone5 = goIconStone5.GetComponent<GameButtonManager>();
				itemIconPosition(goIconStone5,iItemNo);
				itemIconGbmChange (gbmIconStone5,iItemNo,itemType,"itemChoiceOn");
				checkDestroyObj();
				// The matching fragment object in the scene is hidden once the stone is taken.
				goHahen1.SetActive(false);
				break;
			case "Stone10":
				bItemGetStone10Flg = true;
				goIconStone10 = Instantiate(Resources.Load("Prefabs/ItemIcon/IconStone10")) as GameObject;
				goIconStone10.transform.parent = ParentItemIconObj.transform;
				gbmIconStone10 = goIconStone10.GetComponent<GameButtonManager>();
				itemIconPosition(goIconStone10,iItemNo);
				itemIconGbmChange (gbmIconStone10,iItemNo,itemType,"itemChoiceOn");
				checkDestroyObj();
				goHahen2.SetActive(false);
				break;	
		}
	}
	
	//ズームイベント終了時、すべてのズームボタンを、探査前にして、表示状態を初期化
	private void zmObjAllNoneActive(){
		// Runs when a zoom opens and when it closes. It clears the zoom flag, hides the zoom
		// panel, the scene panels and the Mizuguchi image, and destroys the spawned zoom items.
		bIsZoom = false;
		goPanelZoom.SetActive(false);
		
		zmScenePanelAllOff();
		goZmMizuguchi.SetActive(false);
		destroyAllZmItem();
	}
	
	//PZ正解ピース数UP
	public void setPieceCorrect(){
		// Each correct piece adds one. The equality check fires only on the call that reaches
		// iPieceNum (for example the 4th call if it is 4). At that point the panel is set up the
		// same way zoomStartClick sets it on a later visit.
		iCorrectPieceNum += 1;
		audio.PlayOneShot(bgmPuzzle);
		if(iCorrectPieceNum == iPieceNum){
			goTextPanel2.SetActive(true);
			uisTextPanel2Text.spriteName = "stage08_serif02";
			goTextPanel2Base.GetComponent<GameButtonManager>().functionName = "hahenSet";
		}
	}
}
