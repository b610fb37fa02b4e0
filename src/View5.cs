/*
 * Runs one stage scene built on Unity with NGUI-style components: footer buttons switch among
 * seven view panels, zoom views open and close around items, Suzu's speech balloons appear,
 * picked-up items go into an icon bar, and the stage ends in a clear scene. Several methods are
 * reached by name through GameButtonManager components whose functionName and strArgument are
 * reassigned here, so a button's behaviour changes as the puzzle advances. Progress is held in
 * flags inherited from ViewObj5. Coroutines clear GameinfoScript.bGbMngFlg while they animate.
 * Touching the Aube plays a sequence whose last balloon, when tapped, calls clearScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class View5 : ViewObj5
{
	static Dictionary<string, int> commentBackFrontDic;
	static Dictionary<string, int> commentBackFrontDicNone;
	static Dictionary<string, int> footerBothDic;
	static Dictionary<string, int> footerLeftDic;
	static Dictionary<string, int> footerRightDic;
	
	void Awake(){
		objAwake();
	}
	
	void Start(){
		// baseStart runs before the first footerViewChangeClick so the inherited objects are set
		// up before view 1 is shown.
		baseStart();
		// If bFirstViewChange is still false here, this first call plays no view sound and leaves
		// bGhostEncountInSceneFlg false.
		footerViewChangeClick(1);//フッターをセットした上で始まる
		introTitle(5);
		creatFog();
	}
	
	void Update(){
		baseUpdate ();//戻るボタンなどが入ってる
		
		// fBlinkTime counts up every frame. Once it passes fClearBlinkTime, WaitForBlink starts
		// and resets it to 0 at once, so only one coroutine starts per crossing.
		fBlinkTime += Time.deltaTime;
		if(fClearBlinkTime < fBlinkTime){
			StartCoroutine(WaitForBlink());
		}
		// The flag is set when the Katashiro is placed on its stand. Clearing it first means the
		// Aube zoom opens only once, not on every following frame.
		if(bKatashiroGimFlg){				//片代を台にきちんと乗せたとき
			bKatashiroGimFlg = false;		//多重createを防ぐためにすぐにフラグをfalseに

			goDragKatashiro.SetActive(false);
			// The "1" makes zoomStartClick play the Aube sound.
			zoomStartClick(new string[] {"1", "Aube"});
		}
		
	}
	
	
	/// <summary>
	/// Pauses the small and large face animations for a random 5 to 15 seconds, then Blink restarts
	/// whichever face objects are active. Reset is called even on an inactive face, so it starts
	/// from the beginning when shown again.
	/// </summary>
	IEnumerator WaitForBlink() {//Blink用関数
		//まばたき
		fBlinkTime = 0;
		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled = false;
		}
		uisaFaceSmallAnim.Reset();
		
		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled = false;
		}
		uisaFaceLargeAnim.Reset();
		
		yield return new WaitForSeconds (Random.Range (5f, 15f));
		Blink();
	}
	void Blink()
	{//Blink用関数
		if(goFaceSmallAnim.activeInHierarchy){
			uisaFaceSmallAnim.enabled = true;
		}
		if(goFaceLargeAnim.activeInHierarchy){
			uisaFaceLargeAnim.enabled = true;
		}
		
	}






	/// <summary>
	/// Undoes what comment() does to the footer: it clears the character text and shows both footer
	/// buttons again.
	/// </summary>
	private void commentCler(){
		charTextReset ();
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}


	//フッターボタン押下
	private	void footerViewChangeClick(int paramViewNumber){
	
		// The view-change sound plays only after the first change, so the call from Start is
		// silent.
		if(bFirstViewChange){
			audio.PlayOneShot(bgmView);
		}
		// パネルを非表示
		goPanelView1.SetActive(false);
		goPanelView2.SetActive(false);
		goPanelView3.SetActive(false);
		goPanelView4.SetActive(false);
		goPanelView5.SetActive(false);
		goPanelView6.SetActive(false);
		goPanelView7.SetActive(false);
		goPanelZoom.SetActive(false);
		
		
		
 		// In view 1 a ghost can appear only after the first change, so entering it from Start
 		// never sets off ghostEncount's encounter. Views 2 to 6 always allow one. View 7 forbids
 		// it, plays its particle and skips ghostEncount. Any other number hides every panel and
 		// shows nothing.
 		if(paramViewNumber == 1){
	 		bGhostEncountInSceneFlg = true;
			if(bFirstViewChange == false){
				bGhostEncountInSceneFlg = false;
			}
			pV7Particle.Stop();
			
			baseFooterViewChangeClick(paramViewNumber);		
			commentCler ();
			
			ghostEncount();
	
			// Set after the view-1 work so the check above sees false only on the very first call.
			bFirstViewChange = true;
		}
		if(paramViewNumber == 2){
			bGhostEncountInSceneFlg = true;

			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
		}
		if(paramViewNumber == 3){
			bGhostEncountInSceneFlg = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
		}
		if(paramViewNumber == 4){
			bGhostEncountInSceneFlg = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
		}
		if(paramViewNumber == 5){
			bGhostEncountInSceneFlg = true;
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
		}
		if(paramViewNumber == 6){
			bGhostEncountInSceneFlg = true;
			pV7Particle.Stop();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
			ghostEncount();
		}
		if(paramViewNumber == 7){
			bGhostEncountInSceneFlg = false;
			pV7Particle.Play();
			baseFooterViewChangeClick(paramViewNumber);
			commentCler ();
		}
	}	





		//ボタン押下
	private void comment(string[] argumentArr){
		if(bAubeGetFlg){
			return;
		}
		// argumentArr needs at least two entries, and the first must parse as an int or int.Parse
		// throws. A 0 plays the item-select sound.
		int 	iNo 			= 	int.Parse(argumentArr[0]);//これでイチなのかゼロなのかを判断
		string 	stCommentName 	= 	argumentArr[1];
		//スズがしゃべっている時には、フッターは消す
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		if(iNo == 0){
			audio.PlayOneShot(bgmItemselect);
		}

		// Blocks a second comment while one is showing.
		if(bIsText == true){
			return;
		}
		//フラグ処理
		if(bIsText == false){
			
			// bIsText is set before baseComment. The stage04 cases and a ChinowaCommentSt5 tap
			// with the Katashiro chosen reset it at once, so later taps still go through. The
			// default-text branch and unknown names leave it true.
			bIsText = true;
			baseComment(stCommentName);//基本的なコメント関数の呼び出し
			
			switch(stCommentName){
			case "stage04_serif01":
				bcTextBase.enabled = false;//戻るボタンであるところの画面黒い部分をタップできないようにする
				faceChange(1, 1, "Suzu");//スズの表情
				uisText.spriteName = "stage04_serif01";//文章を設定する
				bIsText = false;
				break;
			case "stage04_serif02":
				bcTextBase.enabled = false;//戻るボタンであるところの画面黒い部分をタップできないようにする
				faceChange(4, 1, "Suzu");//スズの表情
				uisText.spriteName = "stage04_serif02";//文章を設定する
				bIsText = false;
				break;
			case "ChinowaCommentSt5":
				if(bItemChoiceKatashiroFlg){
					itemChoiceAlloff ();
					// With the Katashiro chosen, the choice is cleared and the draggable Katashiro
					// appears at (0, -297, 0) with its sprite and collider on, ready to be dragged
					// onto the stand.
					goDragKatashiro.transform.localPosition = new Vector3(0, -297, 0);
					goDragKatashiro.GetComponent<UISprite>().enabled = true;
					goDragKatashiro.GetComponent<BoxCollider>().enabled = true;
					bIsText = false;
				}else{
					faceChange(1, 0, "Suzu");//スズの表情
					uisTextDefo.spriteName = "def_serif04";//文章を設定する
				}
				
				
				break;
			}
		
		}
	}
	
	
	/// <summary>
	/// Chained through gbmTextBase: after stage04_serif06 shows, a tap on the text base calls
	/// longComment("stage04_serif07"). That name has no case here, so it only plays the select
	/// sound.
	/// </summary>
	private void longComment(string textype){			//長文コメントコールバック//
		audio.PlayOneShot(bgmItemselect);
		switch(textype){
		case "stage04_serif06":
			charTextReset ();
			//戻るボタンであるところの画面黒い部分をタップできるように
			bcTextBase.enabled = true;
			//Largeキャラのポジションをアニメで戻す
			goCharaLarge.GetComponent<TweenPosition>().Reset();
			goCharaLarge.GetComponent<TweenPosition>().enabled = true;
			//Largeキャラの表情
			largefaceChange(1, 1, "Sakaki");
			//文章を設定する
			uisText.spriteName = "stage04_serif06";
			gbmTextBase.functionName = "longComment";
			gbmTextBase.strArgument = "stage04_serif07";
			break;
		}
	}






	/// <summary>
	/// Reached through gbmTextBase.functionName, which waitForSuzuAube sets to "clearScene".
	/// </summary>
	protected void clearScene(){
		pV7Particle.Stop();
		StartCoroutine(WaitForClear());
	}							//クリアシーンへの遷移
	
	IEnumerator WaitForClear() {
		// bGbMngFlg is not set back to true here because the scene is replaced.
		GameinfoScript.bGbMngFlg = false;
		//暗転
		GameObject goBlockOut = (GameObject)Instantiate(Resources.Load ("Prefabs/BlackOut"));
		goBlockOut.transform.parent = this.goPanel.transform;
		goBlockOut.transform.localPosition = new Vector3(1, 0, 0);
		goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return new WaitForSeconds (0.5f);
		// The save runs after the 0.5 s black-out and before the load, so ClearScene reads the
		// updated data.
		clearStageSave();//データの中身を適正にしてからシーンのロード
		Application.LoadLevel("ClearScene");
	}
	
	
	/// <summary>
	/// Accepts "Left", "Right", "Both" or "BothNone". Any other string leaves the buttons unchanged
	/// but still resets the text.
	/// </summary>
	private	void commentClerFooterChange(string footerBtn){
	
		if(footerBtn  == "Left"){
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
	charTextReset ();
	}
	
	
	
	
	
	private void zoomStartClick(string[] argumentArr){
		// Once the Aube is taken, or while a ghost event runs, no zoom opens. When Suzu is the
		// chosen item, the tap goes to suzuChoiceTouch instead.
		if(bGhostEveActiveFlg || bAubeGetFlg){
			return;
		}
		
		//スズ選択中
		if(bItemChoiceSuzuFlg){
			suzuChoiceTouch();
			return;
		}
		
		
		int iNo 			= 	int.Parse(argumentArr[0]);//これでイチなのかゼロなのかを判断
		string stZoomPoint	=	argumentArr[1];
	
		// A 0 opens the zoom silently; otherwise the Aube gets its own sound and every other point
		// gets the zoom sound.
		if(stZoomPoint == "Aube" && iNo != 0){
			audio.PlayOneShot(bgmAube);
		}else if(iNo != 0){
			audio.PlayOneShot(bgmZoom);
		}
		
		// Order matters: the text and footer are reset, then earlier zoom items are destroyed, and
		// only then is the new zoom built, so two zoom items never exist together.
		commentCler(); 
		
		zmObjAllNoneActive ();
		
		baseZoomStartClick (stZoomPoint,iNo);
		
		
		switch(stZoomPoint){
			case "Aube":
				// Opening the Aube zoom uses up the Katashiro. The Suzu footer and the icon
				// colliders are switched off, so only the Aube item's own collider can take a tap.
				costItemIcon(goIconKatashiro, gbmIconKatashiro);
				bItemChoiceKatashiroFlg = false;
				StartCoroutine(waitForPlayFlashBg());
				
				//Exobj表示
				ParentZmItemObj.SetActive(true);
				goZmItemAube = (GameObject)Instantiate(Resources.Load ("Prefabs/ZmItems/Item_ZmAube05"));
				
				instantZmItemStateChange(goZmItemAube);
				goZmItemAube.GetComponent<BoxCollider>().enabled = true;
				
				
				
				//  バルーン
				bcTextBase.enabled = false;
				faceChange(1, 1, "Suzu");//スズの表情
				uisText.spriteName = "stage05_serif03";//セリフ
				
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);

				bcFooterSuzu.enabled = false;
				iconColliderOff ();
				
				break;
			case"Katashiro":
				
				//Exobj表示
				ParentZmItemObj.SetActive(true);
				goZmItemKatashiro = (GameObject)Instantiate(Resources.Load ("Prefabs/ZmItems/Item_ZmKatashiro"));
				
				instantZmItemStateChange(goZmItemKatashiro);
				
				//  バルーン
				bcTextBase.enabled = false;
				faceChange(1, 1, "Suzu");//スズの表情
				uisText.spriteName = "stage05_serif01";
				
				// Only an unclaimed Katashiro is wired to itemGet; once obtained, the zoomed copy
				// cannot be touched.
				if(bItemGetKatashiroFlg == false){
					goZmItemKatashiro.GetComponent<BoxCollider>().enabled = true;
	           		goZmItemKatashiro.GetComponent<GameButtonManager>().functionName = "itemGet";
	            	goZmItemKatashiro.GetComponent<GameButtonManager>().strArgument = "Katashiro";//取得時に引き渡される値
				}else{
					goZmItemKatashiro.GetComponent<BoxCollider>().enabled = false;
				}
	
				
				bcFooterSuzu.enabled = false;
				break;
			case "Daikichi":
				//Exobj表示
				ParentZmItemObj.SetActive(true);
				goZmItemDaikichi = (GameObject)Instantiate(Resources.Load ("Prefabs/ZmItems/Item_ZmDaikichi"));
				
				instantZmItemStateChange(goZmItemDaikichi);
				goZmItemDaikichi.GetComponent<BoxCollider>().enabled = true;
				
				//  バルーン
				bcTextBase.enabled = false;
				faceChange(2, 1, "Suzu");//スズの表情
				uisText.spriteName = "stage03_serif09";//セリフ
				
				// The Daikichi zoom has three states. Before pickup, a tap calls itemGet. After
				// pickup but before it is turned over, taps go to changeDaikichi with the counter
				// back at 0. Once turned, it shows the final sprite, takes no taps and swaps the
				// line to serif10.
				if(bItemGetDaikichiFlg == false){
	           		goZmItemDaikichi.GetComponent<GameButtonManager>().functionName = "itemGet";
	           		goZmItemDaikichi.GetComponent<GameButtonManager>().strArgument = "Daikichi";
				}else if(bDaikichiChangeFlg == false){
					touchDaikichiNo = 0;
					goZmItemDaikichi.GetComponent<GameButtonManager>().functionName = "changeDaikichi";
				}else{
					goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji11";
					
					goZmItemDaikichi.GetComponent<BoxCollider>().enabled = false;
					
					uisText.spriteName = "stage03_serif10";//セリフ
				}
				
				break;
		case "ChinowaUse":
        	goZmChinowaUse.SetActive(true);
			bcTextBase.enabled = false;//戻るボタンであるところの画面黒い部分をタップできないようにする
			faceChange(1, 1, "Suzu");//スズの表情
			uisText.spriteName = "stage05_serif02";//文章を設定する
		break;
		
		}
	
	}
	
	
	
	
	
	/// <summary>
	/// Each tap advances touchDaikichiNo. From 0, taps 1 to 3 show omikuji8, 9 and 10. Tap 4 shows
	/// omikuji11, updates the item icon, sets bDaikichiChangeFlg and turns off the collider. A
	/// fifth call matches no case.
	/// </summary>
	private void changeDaikichi(){
		touchDaikichiNo++;
		
		switch (touchDaikichiNo){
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
			
			bDaikichiChangeFlg = true;
			goZmItemDaikichi.GetComponent<UISprite>().spriteName = "stg00_item_omikuji11";
			goIconDaikichi.transform.FindChild("Img").gameObject.GetComponent<UISprite>().spriteName = "stg00_itemicon_omikuji11";
			
			//Box削除
			goZmItemDaikichi.GetComponent<BoxCollider>().enabled = false;
			
			faceChange(4, 1, "Suzu");//スズの表情
			//文章を設定する//セリフ
			uisText.spriteName = "stage03_serif10";
			break;
		}
	
	}
	
	
	private void touchHaidenKey(){
		if(bItemChoiceSuzuFlg){
			suzuChoiceTouch();
		}else{
			StartCoroutine(waitForKeyHaiden());
		}
	}
	
	IEnumerator waitForKeyHaiden() {
		GameinfoScript.bGbMngFlg = false;
		//おみくじ選択完了
		if(bItemChoiceDaikichiFlg && bDaikichiChangeFlg){
			audio.PlayOneShot(bgmUnlock);
			//揺れのアクション
			iTween.ShakePosition(goZmKeyHaidenShelf, iTween.Hash("x", 0.01f));
	
			yield return new WaitForSeconds (1f);
			//非表示に
			goZmKeyHaidenShelf.SetActive(false);
			// touchHaidenShelf checks this flag before opening the second shelf.
			bHaidenKeyOpenFlg = true;
			costItemIcon(goIconDaikichi, gbmIconDaikichi);
			bItemChoiceDaikichiFlg = false;
		}else{
			yield return new WaitForSeconds (1f);
		}
		GameinfoScript.bGbMngFlg = true;			
	}
	
	
	//拝殿の鍵がかかってる棚
	private void touchHaidenShelf(){
		
		
		//スズ選択中
		if(bItemChoiceSuzuFlg){
			suzuChoiceTouch();
		}else if(bHaidenKeyOpenFlg){
			StartCoroutine(waitForHaidenShelf());
		}else{
			return;
		}
	}
	
	IEnumerator waitForHaidenShelf() {

		GameinfoScript.bGbMngFlg = false;
		//揺れのアクション
		iTween.ShakePosition(goZmHaidenShelf, iTween.Hash("x", 0.01f));
		yield return new WaitForSeconds (1f);
		//非表示に
		goZmHaidenShelf.SetActive(false);
		GameinfoScript.bGbMngFlg = true;
	}








	//エマとおみくじを取り出すため---------------------------------
	private void zoomDoubleStartClick(string[] argumentArr){
		// The zoom sound plays whatever the first argument is.
		audio.PlayOneShot(bgmZoom);
		int iNo 			= 	int.Parse(argumentArr[0]);//これでイチなのかゼロなのかを判断
		string stZoomPoint	=	argumentArr[1];
		
		switch(stZoomPoint){
		case "Ema":
			goZmBg2.SetActive(true);
			
			//Exobj表示
			ParentZmItemObj.SetActive(true);
			goZmItemEma = (GameObject)Instantiate(Resources.Load ("Prefabs/ZmItems/Item_ZmEma"));
			
			instantZmItemStateChange(goZmItemEma);
			goZmItemEma.GetComponent<BoxCollider>().enabled = true;
			
			//  バルーン
			bcTextBase.enabled = false;
			faceChange(1, 0, "Suzu");//スズの表情
			uisTextDefo.spriteName = "def_serif13";//セリフ
			break;
		case "Omikuji":
			goZmBg2.SetActive(true);
			
			//Exobj表示
			ParentZmItemObj.SetActive(true);
			goZmItemOmikuji = (GameObject)Instantiate(Resources.Load ("Prefabs/ZmItems/Item_ZmOmikuji"));
			
			instantZmItemStateChange(goZmItemOmikuji);
			goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
			
			//  バルーン
			bcTextBase.enabled = false;
			faceChange(1, 0, "Suzu");//スズの表情
			uisTextDefo.spriteName = "def_serif10";//セリフ
			
			//フッター変更
			gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
			gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";
			gbmFooterBtnLeft.strArgument = "Omikuji";
			gbmFooterBtnRight.strArgument = "Omikuji";
			
			break;
		}
	}
	void aubeTouch(){
		audio.PlayOneShot(bgmTin);
		StartCoroutine(waitForSuzuAube());
	}
	
	IEnumerator waitForSuzuAube() {
		// Set first so comment() and zoomStartClick ignore taps during the sequence. It stays true
		// for the rest of the scene.
		bAubeGetFlg = true;
		GameinfoScript.bGbMngFlg = false;
		
		//アニメーションでアイテム対象に移動
		goZmItemAube.GetComponent<TweenPosition>().enabled = true;
		goZmItemAube.GetComponent<TweenScale>().enabled = true;
		
		//移動したらスケールアニメション
		yield return new WaitForSeconds (1f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = true;
		
		
		
		//フラッシュ
		StartCoroutine(waitForPlayFlashBg());
		
		yield return new WaitForSeconds (0.3f);
		goFooterSuzu.GetComponent<TweenScale>().enabled = false;
		
		//ズーム先の削除
		zoomEndClick(new string[] {"0", "Aube"});
		
		yield return new WaitForSeconds (0.3f);
		//Suzu選択解除
		suzuChoiceOff ();
		
		//スズちゃんの顔をタップしても反応しないように
		bcFooterSuzu.enabled = false;
		
		charTextReset ();		
		
		//戻るボタンであるところの画面黒い部分をタップできるように
		bcTextBase.enabled = true;
		//Largeキャラのポジションをアニメで戻す
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		//Largeキャラの表情
		largefaceChange(1, 1, "Suzu");
		//文章を設定する
		uisText.spriteName = "stage05_serif04";
		//戻るボタン押下時ゲームクリア機能
		gbmTextBase.functionName = "clearScene";
		
		
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
		
		GameinfoScript.bGbMngFlg = true;
	}
	
	
	
	//2つのズーム先統合Close
	private void zoomDoubleEndClick(string[] argumentArr){
		int iNo 			= 	int.Parse(argumentArr[0]);//これでイチなのかゼロなのかを判断
		string stZoomPoint	=	argumentArr[1];
		switch(stZoomPoint){
		case "Omikuji":
			audio.PlayOneShot(bgmCancel);
			//Exobj閉じる
			ParentZmItemObj.SetActive(false);
			goZmBg2.SetActive(false);
			
			checkDestroyObj();
			
			//フッターパネルの付替え
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			gbmFooterBtnLeft.strArgument = "ZmOmikuji";
			gbmFooterBtnRight.strArgument = "ZmOmikuji";
			break;
		}
	}

	private void zoomEndClick(string[] argumentArr){
		int iNo 			= 	int.Parse(argumentArr[0]);//これでイチなのかゼロなのかを判断
		string stZoomPoint	=	argumentArr[1];
		
		//ズーム画面閉じる
		baseZoomEndClick (stZoomPoint,iNo);
		
		zmObjAllNoneActive ();
		
		commentCler ();
		chgItemChoiceBg(false, iNo);
		
		switch(stZoomPoint){
		case "Aube":
			goZmBg2.SetActive(false);
			Destroy(goZmItemAube);
			charTextReset();
			break;
		case "Katashiro":
			goZmBg2.SetActive(false);
			Destroy(goZmItemKatashiro);
			charTextReset();
			// The footer arguments are cleared so the buttons no longer point at the Katashiro
			// zoom.
			gbmFooterBtnLeft.strArgument	=string.Empty;
			gbmFooterBtnRight.strArgument	=string.Empty;
			break;
		case "ChinowaUse":
        	goZmChinowaUse.SetActive(false);
			charTextReset();
			
		break;
		}
	}
	
	private void itemGet(string itemType){
		charTextReset ();
		baseZoomEndItemGet();
		// The Ema goes to the gallery and takes no icon slot. Every other item takes the next free
		// slot from itemGetNo.
		int no;
		if(itemType == "Ema"){
			audio.PlayOneShot(bgmEma);
			no = 0;
		}else{
			audio.PlayOneShot(bgmItem);
			no = itemGetNo();//次の空いてる場所を取得
		}
		//取得したらMainに戻る
		switch(itemType){
		case "Ema":
			// Records gallery entry 03 as unlocked, then returns to the ZmHaiden zoom without a
			// sound because of the "0".
			PlayerPrefs.SetInt("iGalleryNo03", 1);
			
			goZmBg2.SetActive(false);
			ParentZmItemObj.SetActive(false);
			zoomStartClick(new string[] {"0", "ZmHaiden"});
			
			checkDestroyObj();
			goZmEmaInSaisenBox.SetActive(false);//マップから消す
			
			gallareyCommpAsk();
			
			emaGetAction();
			
			
			break;
		case "Omikuji":
			bItemGetOmikujiFlg = true;
			
	        goIconOmikuji = (GameObject)Instantiate(Resources.Load ("Prefabs/ItemIcon/IconOmikuji"));
			goIconOmikuji.transform.parent = this.ParentItemIconObj.transform;
			gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
			itemIconPosition(goIconOmikuji,no);
			
			itemIconGbmChange(gbmIconOmikuji,no,itemType,"itemChoiceOn");
			
			goZmBg2.SetActive(false);
			ParentZmItemObj.SetActive(false);
			// After the Omikuji is taken, the view goes back to the ZmOmikuji zoom.
			zoomStartClick(new string[] {"0", "ZmOmikuji"});
			
			
			checkDestroyObj();
			goOmikujiInZmOmikuji.SetActive(false);//マップから消す
			break;
		case "Katashiro":
			bItemGetKatashiroFlg = true;
			
			goIconKatashiro = (GameObject)Instantiate(Resources.Load ("Prefabs/ItemIcon/IconKatashiro"));
			goIconKatashiro.transform.parent = this.ParentItemIconObj.transform;
			gbmIconKatashiro = goIconKatashiro.GetComponent<GameButtonManager>();
			itemIconPosition(goIconKatashiro,no);
			itemIconGbmChange(gbmIconKatashiro,no,itemType,"itemChoiceOn");
			
			goZmBg2.SetActive(false);
			ParentZmItemObj.SetActive(false);
			checkDestroyObj();
			goKatashiroOnStep.SetActive(false);//マップから消す
			break;
		case "Daikichi":
			bItemGetDaikichiFlg = true;
			
			goIconDaikichi = (GameObject)Instantiate(Resources.Load ("Prefabs/ItemIcon/IconDaikichi"));
			goIconDaikichi.transform.parent = this.ParentItemIconObj.transform;
			gbmIconDaikichi = goIconDaikichi.GetComponent<GameButtonManager>();
			itemIconPosition(goIconDaikichi,no);
			
			itemIconGbmChange(gbmIconDaikichi,no,itemType,"itemChoiceOn");
			
			// The Daikichi comes out of the Omikuji, so the zoom item is destroyed and the Omikuji
			// icon is used up and unselected.
			Destroy(goZmItemDaikichi);
			
			costItemIcon(goIconOmikuji,gbmIconOmikuji);
			bItemChoiceOmikujiFlg = false;
			break;
			
		}
	}
	
	
	/// <summary>
	/// Clears bIsZoom, hides the zoom panel and its sub-panels, and destroys every instantiated
	/// zoom item.
	/// </summary>
	private void zmObjAllNoneActive(){

		//ズームページのObjを非表示に
		bIsZoom = false;
		goPanelZoom.SetActive(false);
		zmScenePanelAllOff();
		
		destroyAllZmItem();
	
	}
}
