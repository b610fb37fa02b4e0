/*
 * Runs the shared logic of a stage scene. The player moves among up to seven panel views with the
 * footer arrows and opens zoom close-ups. Characters speak through portraits and sprite-based
 * text. Four inventory slots track a selected item. A timed ghost encounter ends either through
 * the bell or in a game over. Most state lives on inherited fields: button handlers are rewired by
 * writing functionName, intArgument and strArgument on GameButtonManager components, and flags
 * such as bIsZoom, bItemChoiceSuzuFlg and bGhostEveActiveFlg decide which branch a tap takes.
 * baseAwake has to run first, baseUpdate has to be called every frame for the encounter timers to
 * advance, and stage-specific branches read the "NowStageNo" PlayerPrefs value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : GameManagerObj
{
	/// <summary>
	/// Has to run before any other method here, because baseObjAwake prepares the inherited fields
	/// that all of them use. Afterwards the zoom backdrop and all four slot highlights start
	/// hidden, so no view looks zoomed and no item looks selected. The static
	/// GameinfoScript.bGbMngFlg is set true here, and the timed sequences further down clear it and
	/// set it again.
	/// </summary>
	protected void baseAwake()
	{
		// obj分の初期化 //
		baseObjAwake();
		
		GameinfoScript.bGbMngFlg = true;
		
		goPanelZoom.SetActive( false );			// Zm選択時に表示する背景 //
		goItemChoiceBg1.SetActive( false );
		goItemChoiceBg2.SetActive( false );
		goItemChoiceBg3.SetActive( false );
		goItemChoiceBg4.SetActive( false );
	}
	

	
	/***********************************************************************
	 * 基本メソッド
	 * 						baseStart
	 * 						baseUpdate
	***********************************************************************/
	protected void baseStart()
	{
	}
	




	/***********************************************************************
	 * 一部使いまわしできるソース
	***********************************************************************/
	/** アイコンイベント取得を取得したらアイコンを発動不能にする **/
	protected void iconColliderOff()
	{
		// Spawns a blocker prefab under the item icon parent when a ghost encounter starts. The
		// instance is kept in goIconColliderOff so that ghostTouch, attackZmGhost and the loss
		// path in baseUpdate can destroy it and null the field when the encounter ends.
		goIconColliderOff = Instantiate(Resources.Load("Prefabs/ColliderOff")) as GameObject;
		// The parent is set before the local position and scale, so the offset of (1, 0, 0) and
		// the unit scale are measured in the icon parent's space rather than in world space.
		goIconColliderOff.transform.parent = ParentItemIconObj.transform;
		goIconColliderOff.transform.localPosition = new Vector3(1f, 0f, 0f);
		goIconColliderOff.transform.localScale = new Vector3(1f, 1f, 1f);
	}



	/** エマ取得アクション **/
	protected void emaGetAction()
	{
		// Returns at once because the popup runs as its own coroutine, so the caller carries on in
		// the same frame.
		StartCoroutine(waitForEmaGetAction());
	}

	private IEnumerator waitForEmaGetAction()
	{
	    // Timeline: the scale tween plays for 0.4 s, then it is switched off and the alpha tween
	    // takes over. The object is destroyed 4.0 s after that, 4.4 s after the call, and the
	    // field is cleared so it does not keep a destroyed object.
	    goEmaget = Instantiate(Resources.Load("Prefabs/EmaGet")) as GameObject;
		goEmaget.transform.parent = goPanel.transform;
		goEmaget.transform.localPosition = new Vector3(0, 0, 0);
		goEmaget.transform.localScale = new Vector3(1, 1, 1);
		
	    goEmaget.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.4f);
	    goEmaget.GetComponent<TweenScale>().enabled = false;
	    goEmaget.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(4.0f);
	    Destroy(goEmaget);
	    goEmaget = null;
	}



	/** ステージタイトル **/
	protected void introTitle( int stageNo )
	{
		// Shows the stage title card under goPanel. The StageName child's sprite is chosen by
		// number, for example stageNo 3 gives "title3", so a sprite with that name has to exist
		// for every stage that calls this.
		goIntro = Instantiate(Resources.Load("Prefabs/Intro")) as GameObject;
		goIntro.transform.parent = goPanel.transform;
		goIntro.transform.localPosition = new Vector3(0f, 0f, 0f);
		goIntro.transform.localScale = new Vector3(1f, 1f, 1f);
		
		goStageName = goIntro.transform.FindChild("StageName").gameObject;
		uisStageName = goStageName.GetComponent<UISprite>();
		uisStageName.spriteName = "title" + stageNo.ToString();
		
		// The card removes itself after 6 s through waitForIntro. introDestroy can also be called
		// directly to drop it sooner.
		StartCoroutine(waitForIntro());
	}

	private IEnumerator waitForIntro()
	{
		yield return new WaitForSeconds(6.0f);
		
		introDestroy();
	}

	protected void introDestroy()
	{
		// Destroys whatever goIntro refers to. The field itself is not cleared, so it keeps
		// pointing at the destroyed card until introTitle assigns a new one.
		Destroy(goIntro);
	}
	
	
	
	
	
	/** 霧の生成 **/
	protected void creatFog()
	{
		// Places four fog prefabs at fixed offsets and scales under goPanel. Each field is set to
		// null right after setup, so the instances live on only as children of the panel, and
		// nothing here can reach them again through these fields.
		goFog1 = Instantiate(Resources.Load("Prefabs/Fog/Fog1")) as GameObject;
		goFog1.transform.parent = goPanel.transform;
		goFog1.transform.localPosition = new Vector3(-554f, -299f, 0f);
		goFog1.transform.localScale = new Vector3(1f, 1f, 1f);
		goFog1 = null;
		
		goFog2 = Instantiate(Resources.Load("Prefabs/Fog/Fog2")) as GameObject;
		goFog2.transform.parent = goPanel.transform;
		goFog2.transform.localPosition = new Vector3(-483f, -283f, 0);
		goFog2.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		goFog2 = null;
		
		goFog3 = Instantiate(Resources.Load("Prefabs/Fog/Fog3")) as GameObject;
		goFog3.transform.parent = goPanel.transform;
		goFog3.transform.localPosition = new Vector3(-610f, 357f, 0);
		goFog3.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		goFog3 = null;
		
		goFog4 = Instantiate(Resources.Load("Prefabs/Fog/Fog4")) as GameObject;
		goFog4.transform.parent = goPanel.transform;
		goFog4.transform.localPosition = new Vector3(-570f, -46f, 0);
		goFog4.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
		goFog4 = null;
	}





	/***********************************************************************
	 * 一部使いまわしできるイベント
	***********************************************************************/
	/** BaseUpdateメソッド **/
	protected void baseUpdate()
	{
		// Encounter countdown. ghostEncount sets bGhostAttackFlg. If the bell is not used on the
		// ghost before fGhostAttackCount passes fGhostAttackLimmit, ghostAttack begins the
		// close-up attack, and ghostAttack clears the flag and the count itself so it runs only
		// once.
		if ( bGhostAttackFlg ) {
			fGhostAttackCount += Time.deltaTime;
			if ( fGhostAttackCount > fGhostAttackLimmit ) {
				ghostAttack();
			}
		}
		
		
		// Purification bar. Each time fProgressCount passes fProgressLimmit, the slider drops by
		// 0.01 and the count resets, so a full bar of 1.0 empties in 100 steps. With a limit of
		// 0.1 s that takes roughly 10 s, a little more because each step waits for the first frame
		// past the limit.
		if ( bProgressBarActiveFlg ) {
			fProgressCount += Time.deltaTime;
			if ( fProgressCount > fProgressLimmit ) {
				uislProgressBar.value -= 0.01f;
				fProgressCount = 0.0f;
				// Loss path when the slider reads 0. All encounter flags are cleared. The icon
				// blocker, the close-up ghost and the bar are destroyed, the header and footer are
				// hidden, and the blood is removed before the game-over sequence starts.
				if ( uislProgressBar.value == 0.0f ) {
					// 血表示停止//
					bBloodActiveFlg = false;
					// ProgressBar表示停止//
					bProgressBarActiveFlg = false;
					// おはらってミニ事件終了//
					bGhostAttackFlg = false;
					// 鈴イベント取得が出来ないようにイベント成功かを初期化//
					bGhostEveActiveFlg = false;
					// ばつイベント終了//
					Destroy(goIconColliderOff);
					goIconColliderOff = null;
					// おはらい終了//
					Destroy(goGhostAttack);
					Destroy(goProgressBar);
					goHeader.SetActive(false);
					goFooter.SetActive(false);
					// 血のエフェクト削除//
					GameObject[] bloodObj = GameObject.FindGameObjectsWithTag("Blood");
					foreach(GameObject objDe in bloodObj) {
						Destroy(objDe);
					}
					// panelViewとview1syView7で揺れの受け止め方が違う為 //
					if ( panelViewNumber == 1 ) {
						// Each branch sends a zero-amplitude shake to one view: the view that
						// ghostAttack set shaking in a loop. Only the view that matches the
						// current panelViewNumber receives it.
						iTween.ShakePosition (goPanelView1, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 2 ) {
						iTween.ShakePosition (goPanelView2, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 3 ) {
						iTween.ShakePosition (goPanelView3, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 4 ) {
						iTween.ShakePosition (goPanelView4, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 5 ) {
						iTween.ShakePosition (goPanelView5, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 6 ) {
						iTween.ShakePosition (goPanelView6, iTween.Hash("x", 0.00f, "y", 0.00f));
					} else if ( panelViewNumber == 7 ) {
						iTween.ShakePosition (goPanelView7, iTween.Hash("x", 0.00f, "y", 0.00f));
					}
					// Runs last, after every encounter object has been removed, so the game-over
					// panel appears over a cleared scene.
					defoGameOverScene();
				}
			}
		}
		
		
		// Blood timer. After fBloodOnRange seconds, bloodScreen clears bBloodActiveFlg and the
		// count. waitForBlood sets the flag again at its end while the bar is still running, so
		// bursts repeat until the encounter ends one way or the other.
		if ( bBloodActiveFlg ) {
			fBloodOnCount += Time.deltaTime;
			if ( fBloodOnCount > fBloodOnRange ) {
				bloodScreen();
			}
		}
	}





	/** ZmGhostを選択時のEvent **/
	protected void attackZmGhost()
	{
		// Acts only in bell mode. Each call plays the bell and increments iGhostTouchNo. The ghost
		// is beaten on the first touch that makes the count exceed iGhostTouchComp: with
		// iGhostTouchComp at 5, the sixth touch wins and the first five only shake the ghost.
		if ( bItemChoiceSuzuFlg ) {
			audio.PlayOneShot(bgmSuzunooto);
			iGhostTouchNo++;
			if ( iGhostTouchNo > iGhostTouchComp ) {
				// アニメーションの一時停止//
				goGhostAttack.transform.FindChild("ArmLeft").gameObject.GetComponent<TweenPosition>().enabled = false;
				goGhostAttack.transform.FindChild("ArmLeft").gameObject.GetComponent<TweenScale>().enabled = false;
				goGhostAttack.transform.FindChild("ArmRight").gameObject.GetComponent<TweenPosition>().enabled = false;
				goGhostAttack.transform.FindChild("ArmRight").gameObject.GetComponent<TweenScale>().enabled = false;
				// panelViewとview1syView7で揺れの受け止め方が違う為 //
				if ( panelViewNumber == 1 ) {
					iTween.ShakePosition (goPanelView1, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 2 ) {
					iTween.ShakePosition (goPanelView2, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 3 ) {
					iTween.ShakePosition (goPanelView3, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 4 ) {
					iTween.ShakePosition (goPanelView4, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 5 ) {
					iTween.ShakePosition (goPanelView5, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 6 ) {
					iTween.ShakePosition (goPanelView6, iTween.Hash("x", 0.00f, "y", 0.00f));
				} else if ( panelViewNumber == 7 ) {
					iTween.ShakePosition (goPanelView7, iTween.Hash("x", 0.00f, "y", 0.00f));
				}
				// ghostイベントの停止等//
				bGhostAttackFlg = false;
				// All encounter flags and timers are dropped together. baseUpdate therefore stops
				// the countdown, the bar and the blood in the same frame, and baseComment,
				// hintTalk and suzuChoiceTouch stop returning early.
				fGhostAttackCount = 0.0f;
				bProgressBarActiveFlg = false;
				bBloodActiveFlg = false;
				bGhostEveActiveFlg = false;
				// =活動終了//
				Destroy(goIconColliderOff);
				goIconColliderOff = null;
				// 勝利条件(回数を
				iGhostTouchNo = 0;
				// 鈴使用状態を解除する//
				suzuChoiceOff();
				// 血のエフェクト削除//
				checkDestroyBlood();
				// 選択時のアニメーション //
				goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
				// The bell animation is parented to goPanel at the origin. waitForSuzuUseInZm
				// removes it after a second, hides the ghost's effect sprite and starts the
				// ghost's position tween.
				goSuzuUse.transform.parent = goPanel.transform;
				goSuzuUse.transform.localPosition = new Vector3(0, 0, 0);
				goSuzuUse.transform.localScale = new Vector3(1, 1, 1);
				StartCoroutine(waitForSuzuUseInZm());
			} else {
				// A touch below the threshold only gives feedback: a single shake of the close-up
				// ghost, with no change to any flag.
				iTween.ShakePosition (goGhostAttack, iTween.Hash("x", 0.07f, "y", 0.08f));
			}
		}
	}

	private IEnumerator waitForSuzuUseInZm()
	{
		// GameinfoScript.bGbMngFlg is held false through the roughly 2.5 s sequence below. It is
		// set true only after the dialogue and the arrows are back.
		GameinfoScript.bGbMngFlg = false;
		
		yield return new WaitForSeconds(1.0f);
		
		if ( goSuzuUse.activeInHierarchy ) {
			Destroy(goSuzuUse);
		}
		goGhostAttack.transform.FindChild("Efect").gameObject.GetComponent<UISprite>().enabled = false;

		// Enabling the root position tween starts the ghost's exit movement. After one more second
		// the ghost and the bar are deactivated rather than destroyed, so goProgressBar still
		// refers to a live object that ghostAttack can show again next time.
		goGhostAttack.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1.0f);
		
		goGhostAttack.SetActive(false);
		goProgressBar.SetActive(false);
		yield return new WaitForSeconds(0.5f);

		bcTextBase.enabled = true;
		faceChange(1, 0, "Suzu");
		// The default line uses the small portrait with expression 1. bcTextBase is enabled before
		// faceChange runs, and the arrows are restored last.
		uisTextDefo.spriteName = "def_serif01";
		
		GameinfoScript.bGbMngFlg = true;
		
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}



	// 血のスクリーン - ここから - //
	protected void bloodScreen()
	{
		// 血のスクリーンは消す等//
		bBloodActiveFlg = false;
		// The flag and count are cleared first so baseUpdate does not start another burst while
		// this one is still spawning. waitForBlood decides at its end whether to arm the timer
		// again.
		fBloodOnCount = 0.0f;
		// 血の飛び散り演出//
		StartCoroutine(waitForBlood());
	}

	private IEnumerator waitForBlood()
	{
		// Any blood left from an earlier burst is removed before the new splash spawns, so two
		// bursts never pile up.
		checkDestroyBlood();
		// 1- 4の血をランダムにする値//
		int bloodRange = UnityEngine.Random.Range(1, 5);
		// 血の大きさをランダムにする値//
		float bloodScale1 = UnityEngine.Random.Range(1.0f, 3.0f);
		float bloodScale2 = UnityEngine.Random.Range(1.0f, 3.0f);
		float bloodScale3 = UnityEngine.Random.Range(1.0f, 3.0f);
		
		// The integer Random.Range excludes its upper bound, so bloodRange is 1 to 4: 2 and 4
		// choose the first layout, and 1 and 3 choose the second, an even split. Each layout
		// spawns the three blood prefabs twice, 0.2 s apart. Each prefab type reuses one random
		// scale between 1.0 and 3.0.
		if ( bloodRange % 2 == 0 ) {
			// goBlood1 to goBlood3 are overwritten in the second round, so only the latest three
			// can be reached through the fields. Cleanup therefore uses the "Blood" tag search
			// instead of these fields.
			goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
			goBlood1.transform.parent = goBloods.transform;
			goBlood1.transform.localPosition = new Vector3(-199f, 170f, 0f);
			goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
			goBlood2.transform.parent = goBloods.transform;
			goBlood2.transform.localPosition = new Vector3(67f, -258f, 0f);
			goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
			goBlood3.transform.parent = goBloods.transform;
			goBlood3.transform.localPosition = new Vector3(-148f, -285f, 0f);
			goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
			
			yield return new WaitForSeconds(0.2f);
			
			goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
			goBlood1.transform.parent = goBloods.transform;
			goBlood1.transform.localPosition = new Vector3(-39f, 105f, 0f);
			goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
			goBlood2.transform.parent = goBloods.transform;
			goBlood2.transform.localPosition = new Vector3(-167f, -297f, 0f);
			goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
			goBlood3.transform.parent = goBloods.transform;
			goBlood3.transform.localPosition = new Vector3(-184f, -97f, 0f);
			goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		} else {
			goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
			goBlood1.transform.parent = goBloods.transform;
			goBlood1.transform.localPosition = new Vector3(107f, -264f, 0f);
			goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
			goBlood2.transform.parent = goBloods.transform;
			goBlood2.transform.localPosition = new Vector3(91f, 132f, 0f);
			goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
			goBlood3.transform.parent = goBloods.transform;
			goBlood3.transform.localPosition = new Vector3(-135f, -280f, 0f);
			goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
			
			yield return new WaitForSeconds(0.2f);
			
			goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
			goBlood1.transform.parent = goBloods.transform;
			goBlood1.transform.localPosition = new Vector3(-158f, -237f, 0f);
			goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
			goBlood2.transform.parent = goBloods.transform;
			goBlood2.transform.localPosition = new Vector3(118f, -112f, 0f);
			goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
		
			yield return new WaitForSeconds(0.2f);
			
			goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
			goBlood3.transform.parent = goBloods.transform;
			goBlood3.transform.localPosition = new Vector3(-275f, 249f, 0f);
			goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		}
		
		// The last splash stays for one second before everything tagged "Blood" is removed. Five
		// 0.2 s waits plus this 1.0 s give about 2 s from the start of a burst to its cleanup.
		yield return new WaitForSeconds(1.0f);
		checkDestroyBlood();
		
		// おはらい中は消えないようにする //
		if ( bProgressBarActiveFlg ) {
			// Re-arms the blood timer only while the bar is still running. Once the encounter has
			// ended through the bell or the loss path, the flag stays false and the bursts stop.
			bBloodActiveFlg = true;
		}
	}
	// 血のスクリーン - ここまで - //




	/** 各bGbMng間の血のエフェクト削除 **/
	public void checkDestroyBlood()
	{
		// Destroys every active object in the scene tagged "Blood", not only the children of
		// goBloods. If none are found, the loop does nothing.
		GameObject[] bloodObj = GameObject.FindGameObjectsWithTag("Blood");
		foreach(GameObject objDe in bloodObj) {
			Destroy(objDe);
		}
	}




	/** destroyObj検知と削除 **/
	public void checkDestroyObj()
	{
		// Destroys the children of each parent in destroyObjs but keeps the parents themselves.
		// Destroying children while iterating the transform works because Unity defers the actual
		// destruction to the end of the frame.
		foreach(GameObject objParent in destroyObjs) {
			foreach(Transform childTransform in objParent.transform) {
				Destroy(childTransform.gameObject);
			}
		}
	}




	/***********************************************************************
	 * panelView1_Method - ここから
	***********************************************************************/
	/** ゴースト襲撃Event - ここから **/
	protected void ghostAttack()
	{
		// Called from baseUpdate when the encounter countdown runs out. The bar is shown full at
		// 1.0, and the bar and blood timers start. The countdown flag and count are cleared so
		// this runs once. The first active object tagged "Ghost" is destroyed before the close-up
		// ghost appears.
		audio.PlayOneShot(bgmHoeru);
		

		// ボタンを押すとおはらい終了ってのを実行する為のProgressBar//
		goProgressBar.SetActive(true);
		uislProgressBar.value = 1.0f;
		// =活動開始//
		bBloodActiveFlg = true;
		bProgressBarActiveFlg = true;
		// おはらってミニ事件終了//
		Destroy(GameObject.FindWithTag("Ghost"));
		bGhostAttackFlg = false;
		fGhostAttackCount = 0.0f;
		
		// おはらいスタート//
		goGhostAttack = Instantiate(Resources.Load("Prefabs/Ghost/ZmGhostBase")) as GameObject;
		// The close-up ghost sits under goPanel at the origin. attackZmGhost and
		// waitForSuzuUseInZm later look up its ArmLeft, ArmRight and Efect children by name, so
		// the ZmGhostBase prefab has to keep those child names.
		goGhostAttack.transform.parent = goPanel.transform;
		goGhostAttack.transform.localPosition = new Vector3(0, 0, 0);
		goGhostAttack.transform.localScale = new Vector3(1, 1, 1);
		
		// On stage 10 the ghost's widget depths are raised into the range 1300 to 1310 and the
		// SheldTouch child is activated. Within the prefab, Eye is then drawn lowest and
		// SheldTouch highest.
		if ( PlayerPrefs.GetInt("NowStageNo") == 10 ) {
			goGhostAttack.GetComponent<UIWidget>().depth = 1301;
			goGhostAttack.transform.FindChild("Mouse").gameObject.GetComponent<UIWidget>().depth = 1305;
			goGhostAttack.transform.FindChild("Eye").gameObject.GetComponent<UIWidget>().depth = 1300;
			goGhostAttack.transform.FindChild("SheldTouch").gameObject.GetComponent<UIWidget>().depth = 1310;
			goGhostAttack.transform.FindChild("Efect").gameObject.GetComponent<UIWidget>().depth = 1306;
			goGhostAttack.transform.FindChild("ArmLeft").gameObject.GetComponent<UIWidget>().depth = 1307;
			goGhostAttack.transform.FindChild("ArmRight").gameObject.GetComponent<UIWidget>().depth = 1308;
			goGhostAttack.transform.FindChild("SheldTouch").gameObject.SetActive(true);
		}
		
		// 感染フィルター//
		iTween.ShakePosition (goGhostAttack, iTween.Hash("x", 0.03f, "y", 0.03f, "looptype", iTween.LoopType.loop));
		// panelViewとview1syView7で揺れの受け止め方が違う為 //
		if ( panelViewNumber == 1 ) {
			// The close-up ghost and the current view both get looping shakes, the view with the
			// smaller amplitude: 0.02 against 0.03. attackZmGhost and the loss path in baseUpdate
			// later send a zero-amplitude shake to the view selected by panelViewNumber.
			iTween.ShakePosition (goPanelView1, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 2 ) {
			iTween.ShakePosition (goPanelView2, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 3 ) {
			iTween.ShakePosition (goPanelView3, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 4 ) {
			iTween.ShakePosition (goPanelView4, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 5 ) {
			iTween.ShakePosition (goPanelView5, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 6 ) {
			iTween.ShakePosition (goPanelView6, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		} else if ( panelViewNumber == 7 ) {
			iTween.ShakePosition (goPanelView7, iTween.Hash("x", 0.02f, "y", 0.02f, "looptype", iTween.LoopType.loop));
		}
	}
	/** ゴースト襲撃Event - ここまで **/




	/** zmItemののステートチェンジ用メソッド **/
	protected void instantZmItemStateChange( GameObject itemType )
	{
		// 親の変更//
		itemType.transform.parent = ParentZmItemObj.transform;
		// ポジションのチェンジ//大きさ等
		itemType.transform.localPosition = v3ZmItemPosition;
		// Every zoom item shares v3ZmItemPosition and v3ZmItemScale under ParentZmItemObj. The
		// collider is switched off here, and callers such as the Omikuji and Match zoom cases
		// enable it again only when the item should react to taps.
		itemType.transform.localScale = v3ZmItemScale;
		// コライダーの動作禁止//
		itemType.GetComponent<BoxCollider>().enabled = false;
	}
	/***********************************************************************
	 * panelView1_Method - ここまで
	***********************************************************************/





	/***********************************************************************
	 * キーインプットをして文章を出力するメソッド
	 * 								faceChange
	***********************************************************************/
	// 顔画像変更メソッド //
	protected void faceChange( int faceNo, int defoNo = 0, String charaName = "" )
	{
		// Small-portrait dialogue. defoNo 0 shows goTextDefo, whose sprite callers set through
		// uisTextDefo; any other value shows goText, filled through uisText. The large portrait is
		// hidden so only the small window face shows. faceNo 0 hides the small character and the
		// text, and faceNo 1 to 8 choose an expression per character name. Any other faceNo runs
		// only these shared steps.
		goTextAreaOpen.SetActive(true);
		// 文章をだすArea //
		goTextBase.SetActive(true);
		// デフォ //
		if ( defoNo == 0 ) {
			// 文章をだす Area //
			goTextDefo.SetActive(true);
			goText.SetActive(false);
			// デフォor通常 //
		} else {
			// 文章をだす Area //
			goText.SetActive(true);
			goTextDefo.SetActive(false);
			// デフォor通常 //
		}
		
		goCharaLarge.SetActive(false);
		goFaceSmallAnim.SetActive(false);
		goCharaSmall.SetActive(true);
		
		// 同じ顔が瞼を開きっぱなし //
		switch( faceNo ) {
			// faceNo 0 is the reset that charTextReset uses. noSmallChar hides the portrait
			// objects that were just switched on above, and bIsText goes false.
			case 0:
				noSmallChar();
				goText.SetActive(false);
				bIsText = false;
				break;
			
			case 1:
				// 目が開いた表情//
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					// For "Suzu" with expression 1, the animated face object replaces the static
					// face, so uisFaceSmall is left as it was. Other names set both the frame
					// sprite and the face sprite; for example "Oogi" gives "windowface2" and
					// "windowface2_1". An unlisted name keeps the sprites set last, but the face
					// is still shown.
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						goFaceSmallAnim.SetActive(true);
						goFaceSmall.SetActive(false);
						break;
					
					case "Oogi":
						uisCharaSmall.spriteName = "windowface2";
						uisFaceSmall.spriteName = "windowface2_1";
						break;
					
					case "Asa":
						uisCharaSmall.spriteName = "windowface3";
						uisFaceSmall.spriteName = "windowface3_1";
						break;
					
					case "Sakaki":
						uisCharaSmall.spriteName = "windowface4";
						uisFaceSmall.spriteName = "windowface4_1";
						break;
					
					case "Hirako":
						uisCharaSmall.spriteName = "windowface5";
						uisFaceSmall.spriteName = "windowface5_1";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 2:
				// ためらい顔//
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_2";
						break;
					
					case "Oogi":
						uisCharaSmall.spriteName = "windowface2";
						uisFaceSmall.spriteName = "windowface2_2";
						break;
					
					case "Asa":
						uisCharaSmall.spriteName = "windowface3";
						uisFaceSmall.spriteName = "windowface3_2";
						break;
					
					case "Sakaki":
						uisCharaSmall.spriteName = "windowface4";
						uisFaceSmall.spriteName = "windowface4_2";
						break;
					
					case "Hirako":
						uisCharaSmall.spriteName = "windowface5";
						uisFaceSmall.spriteName = "windowface5_2";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 3:
				// 開いた後目表情//
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_3";
						break;
					
					case "Oogi":
						uisCharaSmall.spriteName = "windowface2";
						uisFaceSmall.spriteName = "windowface2_3";
						break;
					
					case "Asa":
						uisCharaSmall.spriteName = "windowface3";
						uisFaceSmall.spriteName = "windowface3_3";
						break;
					
					case "Sakaki":
						uisCharaSmall.spriteName = "windowface4";
						uisFaceSmall.spriteName = "windowface4_3";
						break;
					
					case "Hirako":
						uisCharaSmall.spriteName = "windowface5";
						uisFaceSmall.spriteName = "windowface5_3";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 4:
				// 口を開いたときの表情(いわゆるセリフを言う時の口の形)//
				goFaceSmall.SetActive(true);
				bIsText = true;
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_4";
						break;
					
					case "Oogi":
						uisCharaSmall.spriteName = "windowface2";
						uisFaceSmall.spriteName = "windowface2_4";
						break;
					
					case "Asa":
						uisCharaSmall.spriteName = "windowface3";
						uisFaceSmall.spriteName = "windowface3_4";
						break;
					
					case "Sakaki":
						uisCharaSmall.spriteName = "windowface4";
						uisFaceSmall.spriteName = "windowface4_4";
						break;
					
					case "Hirako":
						uisCharaSmall.spriteName = "windowface5";
						uisFaceSmall.spriteName = "windowface5_4";
						break;
				}
				break;
			
			// Expressions 5 to 8 exist only for some names. For any other name, the default branch
			// returns after goFaceSmall has been activated and bIsText set, so the previously set
			// face sprites stay visible.
			case 5:
				// 困惑した表情 //
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_5";
						break;
					
					case "Sakaki":
						uisCharaSmall.spriteName = "windowface4";
						uisFaceSmall.spriteName = "windowface4_5";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 6:
				// 怖い顔//
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_6";
						break;
					
					case "Hirako":
						// For this name, expression 6 switches to a separate frame sprite,
						// "windowface6", and hides the face layer, so only the frame sprite shows.
						uisCharaSmall.spriteName = "windowface6";
						goFaceSmall.SetActive(false);
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 7:
				// 挑戦的な顔//
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_7";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 8:
				// 滅茶苦茶怒った顔 //
				goFaceSmall.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaSmall.spriteName = "windowface1";
						uisFaceSmall.spriteName = "windowface1_8";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
		}
	}
	
	
	
	
	// 文章を出力させるための顔+文章用メソッド //
	protected void largefaceChange ( int faceNo, int defoNo = 0, String charaName = "" )
	{
		// Large-portrait counterpart of faceChange, with the same defoNo and faceNo rules. Sprites
		// come from "chara<N>" and "chara<N>_face<expression>"; for example "Sakaki" with faceNo 2
		// gives "chara4" and "chara4_face2". Unlike faceChange, it leaves the small portrait
		// objects as they are.
		goTextAreaOpen.SetActive(true);
		// 文章をだす Area //
		goTextBase.SetActive(true);
		// デフォ //
		if ( defoNo == 0 ) {
			// 文章をだす Area //
			goTextDefo.SetActive(true);
			goText.SetActive(false);
			// デフォor通常 //
		} else {
			// 文章をだす Area //
			goText.SetActive(true);
			goTextDefo.SetActive(false);
			// デフォor通常 //
		}
		
		// The animated large face is hidden by default. Only "Suzu" with expression 1 turns it
		// back on, in place of the static face.
		goFaceLargeAnim.SetActive(false);
		goCharaLarge.SetActive(true);
		
		switch( faceNo ) {
			// noLargeChar hides goCharaLarge, which was switched on just above, together with both
			// large face objects.
			case 0:
				noLargeChar();
				goText.SetActive(false);
				bIsText = false;
				break;
			
			case 1:
				// 目が開いた表情//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						goFaceLargeAnim.SetActive(true);
						goFaceLarge.SetActive(false);
						break;
					
					case "Oogi":
						uisCharaLarge.spriteName = "chara2";
						uisFaceLarge.spriteName = "chara2_face1";
						break;
					
					case "Asa":
						uisCharaLarge.spriteName = "chara3";
						uisFaceLarge.spriteName = "chara3_face1";
						break;
					
					case "Sakaki":
						uisCharaLarge.spriteName = "chara4";
						uisFaceLarge.spriteName = "chara4_face1";
						break;
					
					case "Hirako":
						uisCharaLarge.spriteName = "chara5";
						uisFaceLarge.spriteName = "chara5_face1";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 2:
				// ためらい顔//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face2";
						break;
					
					case "Oogi":
						uisCharaLarge.spriteName = "chara2";
						uisFaceLarge.spriteName = "chara2_face2";
						break;
					
					case "Asa":
						uisCharaLarge.spriteName = "chara3";
						uisFaceLarge.spriteName = "chara3_face2";
						break;
					
					case "Sakaki":
						uisCharaLarge.spriteName = "chara4";
						uisFaceLarge.spriteName = "chara4_face2";
						break;
					
					case "Hirako":
						uisCharaLarge.spriteName = "chara5";
						uisFaceLarge.spriteName = "chara5_face2";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 3:
				// 開いた後目表情//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face3";
						break;
					
					case "Oogi":
						uisCharaLarge.spriteName = "chara2";
						uisFaceLarge.spriteName = "chara2_face3";
						break;
					
					case "Asa":
						uisCharaLarge.spriteName = "chara3";
						uisFaceLarge.spriteName = "chara3_face3";
						break;
					
					case "Sakaki":
						uisCharaLarge.spriteName = "chara4";
						uisFaceLarge.spriteName = "chara4_face3";
						break;
					
					case "Hirako":
						uisCharaLarge.spriteName = "chara5";
						uisFaceLarge.spriteName = "chara5_face3";
						break;
				}
				break;
			
			case 4:
				// 口を開いたときの表情(いわゆるセリフを言う時の口の形)//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face4";
						break;
					
					case "Oogi":
						uisCharaLarge.spriteName = "chara2";
						uisFaceLarge.spriteName = "chara2_face4";
						break;
					
					case "Asa":
						uisCharaLarge.spriteName = "chara3";
						uisFaceLarge.spriteName = "chara3_face4";
						break;
					
					case "Sakaki":
						uisCharaLarge.spriteName = "chara4";
						uisFaceLarge.spriteName = "chara4_face4";
						break;
					
					case "Hirako":
						uisCharaLarge.spriteName = "chara5";
						uisFaceLarge.spriteName = "chara5_face4";
						break;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			// Expressions 5 to 8 return early for names without matching sprites, after
			// goFaceLarge has been activated and bIsText set. Expression 6 has a sprite here only
			// for "Suzu", so other names, including "Hirako", return early.
			case 5:
				// 困惑した表情 //
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face5";
						break;
					
					case "Sakaki":
						uisCharaLarge.spriteName = "chara4";
						uisFaceLarge.spriteName = "chara4_face5";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 6:
				// 怖い顔//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face6";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 7:
				// 挑戦的な顔//
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face7";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
			
			case 8:
				// 滅茶苦茶怒った顔 //
				goFaceLarge.SetActive(true);
				bIsText = true;
				// キャラ別の処理分岐(カスタム)-ここから- //
				switch( charaName ) {
					case "Suzu":
						uisCharaLarge.spriteName = "chara1";
						uisFaceLarge.spriteName = "chara1_face8";
						break;
					
					default:
						return;
				}
				// キャラ別の処理分岐(カスタム)-ここまで- //
				break;
		}
	}




	
	// キーインプットメソッドから呼び出される文章クリアEvent //
	protected void charTextReset()
	{
		// Clears all dialogue. Both face methods are called with faceNo 0, which hides the
		// portraits but also switches goTextBase back on. For that reason goText and goTextBase
		// are turned off after the two calls, and bIsText is cleared last. It is called from zoom
		// end, from waitForKuji and from the game-over sequence.
		goTextAreaOpen.SetActive(false);
		faceChange         ( 0, 0, string.Empty );
		largefaceChange    ( 0, 0, string.Empty );
		goText.SetActive(false);
		goTextBase.SetActive(false);
		bIsText = false;
		
		// The hint button is enabled again only when bHintOkFlg allows hints in this scene.
		if ( bHintOkFlg ) {
			hintOn();
		}
		
		if ( bHintShowFlg ) {
			bHintShowFlg = false;
		}
	}




	// イラストなし処理 //
	protected void noSmallChar()
	{
		// Hides the frame, the static face and the animated face of the small portrait.
		// noLargeChar below does the same for the large portrait, and both are used by faceNo 0.
		goCharaSmall.SetActive(false);
		goFaceSmall.SetActive(false);
		goFaceSmallAnim.SetActive(false);
	}
	protected void noLargeChar()
	{
		goCharaLarge.SetActive(false);
		goFaceLarge.SetActive(false);
		goFaceLargeAnim.SetActive(false);
	}





	/***********************************************************************
	 * キーインプットメソッドの内容
	***********************************************************************/
	/**左右矢印の非表示メソッド **/
	protected void footerOff()
	{
		// Used after a bell-mode tap on a zoom target or a lock digit. Both view arrows stay
		// hidden until footerOn or another restore path shows them again.
		goFooterBtnLeft.SetActive(false);
		goFooterBtnRight.SetActive(false);
	}

	/**左右矢印の表示メソッド **/
	protected void footerOn()
	{
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}


	/** View7が左右の矢印の輪に入っていないか(ステージ1、ステージ2はbStg2V7Flgまで) **/
	protected bool isView7OutOfRing()
	{
		// True on stage 1, and on stage 2 until bStg2V7Flg is set; in those cases the arrows cycle
		// through views 1 to 6 only. On every other stage, view 7 sits between view 6 and view 1.
		// PlayerPrefs.GetInt returns 0 for an absent key, so with no stage stored this is false.
		return PlayerPrefs.GetInt("NowStageNo") == 1 ||
			(PlayerPrefs.GetInt("NowStageNo") == 2 && ! bStg2V7Flg );
	}

	/**View切り替えメソッド(通常) **/
	protected void baseFooterViewChangeClick ( int paramViewNumber )
	{
		// panelViewNumberの変更 //
		panelViewNumber = paramViewNumber;
		// panelView : Off //
		goPanelView1.SetActive( false );
		// Every view and the zoom backdrop are hidden before the chosen view is shown. When
		// paramViewNumber is 1 to 7, exactly one view is active afterwards.
		goPanelView2.SetActive( false );
		goPanelView3.SetActive( false );
		goPanelView4.SetActive( false );
		goPanelView5.SetActive( false );
		goPanelView6.SetActive( false );
		goPanelView7.SetActive( false );
		goPanelZoom.SetActive( false );
		
		// Each case also points the arrows at the view's neighbours in the ring through
		// intArgument. On stage 1, view 1 gets right 2 and left 6, and view 6 gets right 1, which
		// closes a six-view loop. On stage 3, view 1's left arrow goes to 7, and view 7 links back
		// to 6 and 1.
		switch( panelViewNumber ) {
			case 1:
				goPanelView1.SetActive( true );
				goFooterBtnRight.SetActive( true );
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnRight.intArgument = 2;
				// ステージごとの左指定番号 //
				if ( isView7OutOfRing() ) {
					gbmFooterBtnLeft.intArgument = 6;
				} else {
					gbmFooterBtnLeft.intArgument = 7;
				}
				break;
			
			case 2:
				goPanelView2.SetActive( true );
				goFooterBtnRight.SetActive( true );
				gbmFooterBtnRight.intArgument = 3;
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 1;
				break;
			
			case 3:
				goPanelView3.SetActive( true );
				goFooterBtnRight.SetActive( true );
				gbmFooterBtnRight.intArgument = 4;
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 2;
				break;
			
			case 4:
				goPanelView4.SetActive( true );
				goFooterBtnRight.SetActive( true );
				gbmFooterBtnRight.intArgument = 5;
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 3;
				break;
			
			case 5:
				goPanelView5.SetActive( true );
				goFooterBtnRight.SetActive( true );
				gbmFooterBtnRight.intArgument = 6;
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 4;
				break;
			
			case 6:
				goPanelView6.SetActive( true );
				goFooterBtnRight.SetActive( true );
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 5;
				// ステージごとの右指定番号 //
				if ( isView7OutOfRing() ) {
					gbmFooterBtnRight.intArgument = 1;
				} else {
					gbmFooterBtnRight.intArgument = 7;
				}
				break;
			
			case 7:
				goPanelView7.SetActive( true );
				goFooterBtnRight.SetActive( true );
				gbmFooterBtnRight.intArgument = 1;
				goFooterBtnLeft.SetActive( true );
				gbmFooterBtnLeft.intArgument = 6;
				break;
		}
		// 背景を変える //
		goBgPrefab = Resources.Load("Prefabs/Bg/Bg" + panelViewNumber.ToString()) as GameObject;
		// Requires a background prefab for the view with a UIAtlas on it, for example
		// "Prefabs/Bg/Bg4" for view 4. Its atlas becomes the replacement of the shared uiaBg
		// atlas, so sprites drawn from uiaBg switch to that view's art. UnloadUnusedAssets then
		// frees whatever the previous background left unreferenced.
		uiaBgPrefab = goBgPrefab.GetComponent<UIAtlas>();
		uiaBg.replacement = uiaBgPrefab;
		
		//使ってないアセットのメモリ開放
		Resources.UnloadUnusedAssets();
	}


	/** Zoom内コメント挿入メソッド **/
	protected void baseComment ( string zoomType ) 
	{
		// Comments on a tapped scene object, and does nothing during a ghost encounter. In bell
		// mode the tap counts as a bell touch instead. Otherwise zoomType chooses the line. An
		// unknown key only disables the hint button and enables bcTextBase, without changing the
		// dialogue.
		if ( bGhostEveActiveFlg ) {
			return;
		}
		hintOff();
		bcTextBase.enabled = true;
		if( bItemChoiceSuzuFlg ) {
			// suzuChoiceTouch shows its own bell line and leaves bell mode, so the comment for
			// zoomType is skipped completely.
			suzuChoiceTouch();
		} else {
			switch ( zoomType ) {
				// 鳥居１-//
				case "ToriiComment":
					faceChange(                 1,                 0, "Suzu");
					uisTextDefo.spriteName =    "def_serif02";
					break;
				
				case "OmokaruComment":
					faceChange(                 1,                 0, "Suzu");
					uisTextDefo.spriteName =    "def_serif03";
					break;
				
				case "TyozuComment":
					faceChange(                 1,                 0, "Suzu");
					uisTextDefo.spriteName =    "def_serif05";
					break;
				
				case "ChinowaComment":
					faceChange(                 1,                 0, "Suzu");
					uisTextDefo.spriteName =    "def_serif04";
					break;
				
				case "StoneComment":
					faceChange(                 1,                 0, "Suzu");
					uisTextDefo.spriteName =    "def_serif06";
					break;
				
				// View7にいるキャラとの会話 //
				case "AsaInView7":
					// The four "InView7" keys call Reset on the large portrait's position tween
					// before enabling it, so the movement replays from its start on every tap
					// instead of staying at its end.
					goCharaLarge.GetComponent<TweenPosition>().Reset();
					goCharaLarge.GetComponent<TweenPosition>().enabled = true;
					largefaceChange(            3,                 0, "Asa");
					uisTextDefo.spriteName =    "stage02_serif18";
					break;
				
				case "SakakiInView7":
					goCharaLarge.GetComponent<TweenPosition>().Reset();
					goCharaLarge.GetComponent<TweenPosition>().enabled = true;
					largefaceChange(            2,                 0, "Sakaki");
					uisTextDefo.spriteName =    "stage04_serif17";
					break;
				
				case "OogiInView7":
					goCharaLarge.GetComponent<TweenPosition>().Reset();
					goCharaLarge.GetComponent<TweenPosition>().enabled = true;
					largefaceChange(            2,                 0, "Oogi");
					uisTextDefo.spriteName =    "stage06_serif11";
					break;
				
				case "HirakoInView7":
					goCharaLarge.GetComponent<TweenPosition>().Reset();
					goCharaLarge.GetComponent<TweenPosition>().enabled = true;
					largefaceChange(            3,                 0, "Hirako");
					uisTextDefo.spriteName =    "stage09_serif21";
					break;
			}
		}
	}



	/***********************************************************************
	 * ヒント機能
	 * 								hintOff
	 * 								hintOn
	 * 								hintTalk
	***********************************************************************/
	/** ヒントボタンを押せなくする **/
	protected void hintOff()
	{
		// Disables the hint button's collider, restarts its color tween from white and switches
		// the button to "button_hint2". hintOn reverses each step.
		goHint.GetComponent<BoxCollider>().enabled = false;
		goHintImg.GetComponent<TweenColor>().Reset();
		goHintImg.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
		goHintImg.GetComponent<TweenColor>().enabled = true;
		uisHintImg.spriteName = "button_hint2";
	}

	/** ヒントボタンを押せるようにする **/
	protected void hintOn()
	{
		// The color is forced back to opaque white after Reset, so the button does not stay on
		// whatever frame the color tween had reached when it was stopped.
		goHint.GetComponent<BoxCollider>().enabled = true;
		goHintImg.GetComponent<TweenColor>().Reset();
		goHintImg.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
		goHintImg.GetComponent<TweenColor>().enabled = false;
		uisHintImg.spriteName = "button_hint1";
	}

	/** ステージごとのヒントをランダムで表示 **/
	protected void hintTalk()
	{
		// The button sound plays even when the check below refuses to show a hint.
		audio.PlayOneShot(bgmButton);
		// Only one hint is shown at a time, and none are shown while a line is up or during an
		// encounter. charTextReset or zoom end clears bHintShowFlg again.
		if ( bHintShowFlg || bGhostEveActiveFlg || bIsText ) {
			return;
		}
		// Hints use the large portrait with defoNo 1, so uisText carries the sprite, and the
		// text-base handler becomes "commentCler". "Suzu" with expression 1 is applied first, and
		// some hints then replace it with a different expression.
		bHintShowFlg = true;
		goCharaLarge.GetComponent<TweenPosition>().Reset();
		goCharaLarge.GetComponent<TweenPosition>().enabled = true;
		bcTextBase.enabled = true;
		gbmTextBase.functionName = "commentCler";
		largefaceChange(                      1,             1, "Suzu");
		
		int hintNo;
		// Stage 1 draws a number from 1 to 4, and stages 2 to 10 from 1 to 3, because the integer
		// Random.Range excludes its upper bound. For example, on stage 4 a roll of 2 shows
		// "stage04_serif27" with expression 3. On a stage outside 1 to 10 no hint sprite is set,
		// and uisText keeps its last sprite.
		switch( PlayerPrefs.GetInt("NowStageNo") ) {
			case 1:
				hintNo = UnityEngine.Random.Range(1, 5);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage01_serif11";
						largefaceChange(          3,             1, "Suzu");
						break;
					
					case 2:
						uisText.spriteName = "stage01_serif12";
						largefaceChange(          3,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage01_serif13";
						break;
					
					case 4:
						uisText.spriteName = "stage01_serif14";
						largefaceChange(          4,             1, "Suzu");
						break;
				}
				break;
			
			case 2:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage02_serif19";
						break;
					
					case 2:
						uisText.spriteName = "stage02_serif20";
						largefaceChange(          6,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage02_serif21";
						break;
				}
				break;
			
			case 3:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage03_serif14";
						break;
					
					case 2:
						uisText.spriteName = "stage03_serif15";
						break;
					
					case 3:
						uisText.spriteName = "stage03_serif16";
						break;
				}
				break;
			
			case 4:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage04_serif26";
						largefaceChange(          6,             1, "Suzu");
						break;
					
					case 2:
						uisText.spriteName = "stage04_serif27";
						largefaceChange(          3,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage04_serif28";
						largefaceChange(          6,             1, "Suzu");
						break;
				}
				break;
			
			case 5:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage05_serif06";
						break;
					
					case 2:
						uisText.spriteName = "stage05_serif07";
						largefaceChange(          3,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage05_serif08";
						break;
				}
				break;
			
			case 6:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage06_serif12";
						break;
					
					case 2:
						uisText.spriteName = "stage06_serif13";
						break;
					
					case 3:
						uisText.spriteName = "stage06_serif14";
						largefaceChange(          3,             1, "Suzu");
						break;
				}
				break;
			
			case 7:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage07_serif08";
						break;
					
					case 2:
						uisText.spriteName = "stage07_serif09";
						largefaceChange(          6,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage07_serif10";
						largefaceChange(          4,             1, "Suzu");
						break;
				}
				break;
			
			case 8:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage08_serif06";
						break;
					
					case 2:
						uisText.spriteName = "stage08_serif07";
						largefaceChange(          2,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage08_serif08";
						largefaceChange(          4,             1, "Suzu");
						break;
				}
				break;
			
			case 9:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage09_serif26";
						largefaceChange(          3,             1, "Suzu");
						break;
					
					case 2:
						uisText.spriteName = "stage09_serif27";
						largefaceChange(          2,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage09_serif28";
						largefaceChange(          6,             1, "Suzu");
						break;
				}
				break;
			
			case 10:
				hintNo = UnityEngine.Random.Range(1, 4);
				switch( hintNo ) {
					case 1:
						uisText.spriteName = "stage10_serif10";
						break;
					
					case 2:
						uisText.spriteName = "stage10_serif11";
						largefaceChange(          2,             1, "Suzu");
						break;
					
					case 3:
						uisText.spriteName = "stage10_serif12";
						largefaceChange(          3,             1, "Suzu");
						break;
				}
				break;
		}
	}



	/** Zoom内おみくじ選択 **/
	protected void challengeOmikuji()
	{
		// Draws a random result for the zoomed item. The Kuji_Change child and its Collider child
		// are looked up on every call, so goZmItemOmikuji has to be the instance that
		// baseZoomStartClick created for "Omikuji".
		audio.PlayOneShot (bgmKachi6);
		// 背景からおみくじをもってくる//
		goZmChallengeKuji = goZmItemOmikuji.transform.FindChild("Kuji_Change").gameObject;
		uisZmChallengeKuji = goZmChallengeKuji.GetComponent<UISprite>();
		twpZmChallengeKuji = goZmChallengeKuji.GetComponent<TweenPosition>();
		goZmChallengeKujiChild = goZmChallengeKuji.transform.FindChild("Collider").gameObject;
		int selectRandomNo;
		// Stages 3 and 5 draw 1 to 6, and the other stages draw 1 to 5. The sixth result, the only
		// one that activates the Collider child, therefore exists only on those two stages. Each
		// result sets its own sprite; for example 4 gives "stg00_item_omikuji4".
		if ( PlayerPrefs.GetInt("NowStageNo") == 3 || PlayerPrefs.GetInt("NowStageNo") == 5 ) {
			selectRandomNo = UnityEngine.Random.Range(1, 7);
		} else {
			selectRandomNo = UnityEngine.Random.Range(1, 6);
		}
		switch ( selectRandomNo ) {
			case 1:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji1";
				goZmChallengeKujiChild.SetActive(false);
				break;
			
			case 2:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji2";
				goZmChallengeKujiChild.SetActive(false);
				break;
			
			case 3:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji3";
				goZmChallengeKujiChild.SetActive(false);
				break;
			
			case 4:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji4";
				goZmChallengeKujiChild.SetActive(false);
				break;
			
			case 5:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji5";
				goZmChallengeKujiChild.SetActive(false);
				break;
			
			case 6:
				uisZmChallengeKuji.spriteName = "stg00_item_omikuji6";
				goZmChallengeKujiChild.SetActive(true);
				break;
		}
		// The item's own collider is turned off so it cannot be drawn again during this zoom. The
		// reaction coroutine and the position tween both start in this frame.
		goZmItemOmikuji.GetComponent<BoxCollider>().enabled = false;
		
		StartCoroutine(waitForKuji(selectRandomNo));

		twpZmChallengeKuji.enabled = true;
	}

	private IEnumerator waitForKuji(int kujiNo)
	{
		// GameinfoScript.bGbMngFlg stays false through the one-second wait and is restored after
		// the line is set. The earlier dialogue and the hint button are cleared immediately; the
		// line for kujiNo then appears with bcTextBase disabled.
		GameinfoScript.bGbMngFlg = false;
		charTextReset();
		hintOff();
		yield return new WaitForSeconds(1.0f);
		
		bcTextBase.enabled = false;
		switch ( kujiNo ) {
			case 1:
				faceChange(                    2,                 0, "Suzu");
				uisTextDefo.spriteName =       "stage03_serif02";
				break;
			
			case 2:
				faceChange(                    1,                 0, "Suzu");
				uisTextDefo.spriteName =       "stage03_serif03";
				break;
			
			case 3:
				faceChange(                    6,                 0, "Suzu");
				uisTextDefo.spriteName =       "stage03_serif04";
				break;
			
			case 4:
				faceChange(                    1,                 0, "Suzu");
				uisTextDefo.spriteName =       "stage03_serif05";
				break;
			
			case 5:
				faceChange(                    1,                 0, "Suzu");
				uisTextDefo.spriteName =       "stage03_serif06";
				break;
			
			case 6:
				// Result 6 has a separate line on stage 5; on stage 3 the other branch runs. The
				// Collider child accepts taps only after this line appears, because its
				// BoxCollider is enabled here, while challengeOmikuji only activated the object.
				if ( PlayerPrefs.GetInt("NowStageNo") == 5 ) {
					faceChange(                2,                 0, "Suzu");
					uisTextDefo.spriteName =   "stage05_serif05";
				} else {
					faceChange(                5,                 0, "Suzu");
					uisTextDefo.spriteName =   "stage03_serif07";
				}
				goZmChallengeKujiChild.GetComponent<BoxCollider>().enabled = true;
				break;
		}
		GameinfoScript.bGbMngFlg = true;
	}



	/** Zoom開始クリックメソッド **/
	protected void baseZoomStartClick ( string zoomType, int itemNo ) 
	{
		// Opens a close-up unless bell mode is on; in bell mode the tap is a bell touch and both
		// arrows are hidden. zoomType and itemNo are stored on both footer buttons, whose handler
		// becomes "zoomEndClick", so the cancel tap passes the same pair back to baseZoomEndClick
		// for cleanup.
		hintOff();
		if ( bItemChoiceSuzuFlg ) {
			suzuChoiceTouch();
			footerOff();
		} else {
			goPanelZoom.SetActive( true );
			bIsZoom = true;
			// Both arrows show the cancel sprite while zoomed, so either of them ends the zoom
			// instead of changing the view.
			uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
			uisFooterBtnRightImg.spriteName = "play_camera_cancel";
			gbmFooterBtnLeft.functionName = "zoomEndClick";
			gbmFooterBtnRight.functionName = "zoomEndClick";
			
			gbmFooterBtnLeft.intArgument  = itemNo;
			gbmFooterBtnRight.intArgument = itemNo;
			gbmFooterBtnLeft.strArgument  = zoomType;
			gbmFooterBtnRight.strArgument = zoomType;
			gbmFooterBtnLeft.arrFlg = true;
			gbmFooterBtnRight.arrFlg = true;
			
			// closeボタンCase文//
			switch( zoomType ) {
				//ZmItem
				case "Omikuji":
					// Item keys create a fresh prefab under ParentZmItemObj through
					// instantZmItemStateChange, which leaves its collider off. Omikuji enables the
					// collider and routes taps to challengeOmikuji only once bItemGetOmikujiFlg is
					// set. Match stays tappable for "itemGet" until bItemGetMatchFlg is set.
					ParentZmItemObj.SetActive(true);
					goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;
					instantZmItemStateChange(goZmItemOmikuji);
					faceChange(                       1,                 0, "Suzu");
					uisTextDefo.spriteName =          "stage03_serif01";
					if ( bItemGetOmikujiFlg ) {
						goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
						goZmItemOmikuji.GetComponent<GameButtonManager>().functionName = "challengeOmikuji";
					}
					break;
				
				case "Match":
					ParentZmItemObj.SetActive(true);
					goZmItemMatch = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmMatch")) as GameObject;
					instantZmItemStateChange(goZmItemMatch);
					// On stage 4 the Match zoom shows its line through goText, with defoNo 1 and
					// uisText, and disables bcTextBase. On other stages this zoom shows no line.
					if ( PlayerPrefs.GetInt("NowStageNo") == 4 ) {
						bcTextBase.enabled = false;
						faceChange(                      1,                 1, "Suzu");
						uisText.spriteName =             "stage04_serif10";
					}
					if ( ! bItemGetMatchFlg ) {
						goZmItemMatch.GetComponent<BoxCollider>().enabled = true;
						goZmItemMatch.GetComponent<GameButtonManager>().functionName = "itemGet";
						goZmItemMatch.GetComponent<GameButtonManager>().strArgument = "Match";
					} else {
						goZmItemMatch.GetComponent<BoxCollider>().enabled = false;
					}
					break;
				
				
				case "Kuji":
					ParentZmItemObj.SetActive(true);
					goZmItemKuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikujiAfterChange")) as GameObject;
					instantZmItemStateChange(goZmItemKuji);
					uisTextDefo.spriteName = "TextItem_driver";
					faceChange(                   1,                 0, "Suzu");
					break;
				
				
				//Zoomのあと、zoom内で挿入する資源引用
				case "ZmEma":
					// Keys starting with "Zm" reuse panels that already exist in the scene and
					// only toggle them on. baseZoomEndClick hides the same panel again, and
					// zmScenePanelAllOff can hide all seven at once.
					goZmEma.SetActive(true);
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif11";
					bcTextBase.enabled = false;
					break;
				
				case "ZmLeftFox":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif08";
					goZmLeftFox.SetActive(true);
					bcTextBase.enabled = false;
					break;
				
				case "ZmRightFox":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif08";
					goZmRightFox.SetActive(true);
					bcTextBase.enabled = false;
					break;
				
				case "ZmHaiden":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif12"; 
					goZmHaiden.SetActive(true);
					bcTextBase.enabled = false;
					break;
				
				case "ZmOmikuji":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif10"; 
					goZmOmikuji.SetActive(true);
					bcTextBase.enabled = false;
					break;
				
				case "ZmTyozuUse":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif07"; 
					goZmTyozuUse.SetActive(true);
					bcTextBase.enabled = false;
					break;
				
				case "ZmToriiToro":
					faceChange(                   1,                 0, "Suzu");
					uisTextDefo.spriteName = "def_serif09";
					goZmToriiToro.SetActive(true);
					bcTextBase.enabled = false;
					
					break;
			}
		}
	}

	/** Zoom終了クリックメソッド **/
	protected void baseZoomEndClick( string zoomType, int itemNo  )
	{
		// Closes a close-up and restores normal view navigation. Selection highlights, dialogue,
		// the zoom backdrop, the zoom item parent and bell mode are all reset before the current
		// view is shown again.
		hintOn();
		if ( bHintShowFlg ) {
			bHintShowFlg = false;
		}
		// The "Aube" and "Mizuguchi" keys close without the cancel sound; every other key plays
		// it.
		if ( zoomType != "Aube" && zoomType != "Mizuguchi" ) {
			audio.PlayOneShot(bgmCancel);
		}
		itemChoiceAlloff(                );
		charTextReset(                   );
		chgItemChoiceBg(        false, itemNo );
		goPanelZoom.SetActive(           false        );
		ParentZmItemObj.SetActive(      false        );
		goZmBg2.SetActive(               false        );
		bIsZoom = false;
		goFooterBtnRight.SetActive(true  );
		goFooterBtnLeft.SetActive(true );
		gbmFooterBtnLeft.arrFlg = false;
		gbmFooterBtnRight.arrFlg = false;
		gbmFooterBtnLeft.strArgument  = string.Empty;                            
		gbmFooterBtnRight.strArgument = string.Empty;
		// The arrows get their arrow sprites back and call "footerViewChangeClick" again, with
		// strArgument emptied and arrFlg cleared, which undoes what baseZoomStartClick set.
		uisFooterBtnLeftImg.spriteName  = "play_camera_left";
		uisFooterBtnRightImg.spriteName = "play_camera_rite";
		
		gbmFooterBtnLeft.functionName  = "footerViewChangeClick";
		gbmFooterBtnRight.functionName = "footerViewChangeClick";
		
		
		// All views are hidden, and the one in panelViewNumber comes back with the same arrow
		// targets that baseFooterViewChangeClick assigns. The background atlas is not reloaded
		// because the view number has not changed.
		goPanelView1.SetActive( false );
		goPanelView2.SetActive( false );
		goPanelView3.SetActive( false );
		goPanelView4.SetActive( false );
		goPanelView5.SetActive( false );
		goPanelView6.SetActive( false );
		goPanelView7.SetActive( false );
		goPanelZoom.SetActive( false );
		
		// All four slot selection flags are cleared before the per-key cleanup below, which clears
		// the selection flag of its own slot again.
		itemChoiceItem1Flg = false;
		itemChoiceItem2Flg = false;
		itemChoiceItem3Flg = false;
		itemChoiceItem4Flg = false;
		suzuChoiceOff(                         );
		
		switch( panelViewNumber ) {
			case 1:
				goPanelView1.SetActive( true );
				gbmFooterBtnRight.intArgument = 2;
				if ( isView7OutOfRing() ) {
					gbmFooterBtnLeft.intArgument = 6;
				} else {
					gbmFooterBtnLeft.intArgument = 7;
				}
				break;
			
			case 2:
				goPanelView2.SetActive( true );
				gbmFooterBtnRight.intArgument = 3;
				gbmFooterBtnLeft.intArgument = 1;
				break;
			
			case 3:
				goPanelView3.SetActive( true );
				gbmFooterBtnRight.intArgument = 4;
				gbmFooterBtnLeft.intArgument = 2;
				break;
			
			case 4:
				goPanelView4.SetActive( true );
				gbmFooterBtnRight.intArgument = 5;
				gbmFooterBtnLeft.intArgument = 3;
				break;
			
			case 5:
				goPanelView5.SetActive( true );
				gbmFooterBtnRight.intArgument = 6;
				gbmFooterBtnLeft.intArgument = 4;
				break;
			
			case 6:
				goPanelView6.SetActive( true );
				gbmFooterBtnLeft.intArgument = 5;
				if ( isView7OutOfRing() ) {
					gbmFooterBtnRight.intArgument = 1;
				} else {
					gbmFooterBtnRight.intArgument = 7;
				}
				break;
			
			case 7:
				goPanelView7.SetActive( true );
				gbmFooterBtnRight.intArgument = 1;
				gbmFooterBtnLeft.intArgument = 6;
				break;
		}

	    // Cleanup per key. Item1 to Item4 hide the slot's zoom object and point its icon back at
	    // "itemChoiceOn" with the slot number and key. Inventory keys destroy the zoom instance
	    // and re-arm the icon only once the item is owned. "Zm" panel keys hide their panel and
	    // clear the dialogue again.
	    switch( zoomType ) {
			case "Item1":
				goZmItem1.gameObject.SetActive( false );
				chgItemChoiceBg( false, itemNo );
				item1IconGbm.functionName = "itemChoiceOn";
				item1IconGbm.intArgument = itemNo;
				item1IconGbm.strArgument = "Item1";
				itemChoiceItem1Flg = false;
				break;
				
				
			case "Item2":
				goZmItem2.gameObject.SetActive( false );
				chgItemChoiceBg( false, itemNo );
				item2IconGbm.functionName = "itemChoiceOn";
				item2IconGbm.intArgument = itemNo;
				item2IconGbm.strArgument = "Item2";
				itemChoiceItem2Flg = false;
				break;
				
				
			case "Item3":
				goZmItem3.gameObject.SetActive( false );
				chgItemChoiceBg( false, itemNo );
				item3IconGbm.functionName = "itemChoiceOn";
				item3IconGbm.intArgument = itemNo;
				item3IconGbm.strArgument = "Item3";
				itemChoiceItem3Flg = false;
				break;
				
				
			case "Item4":
				goZmItem4.gameObject.SetActive( false );
				chgItemChoiceBg( false, itemNo );
				item4IconGbm.functionName = "itemChoiceOn";
				item4IconGbm.intArgument = itemNo;
				item4IconGbm.strArgument = "Item4";
				itemChoiceItem4Flg = false;
				break;
				
				
			case "Omikuji":
				if ( bItemGetOmikujiFlg ) {
					Destroy(goZmItemOmikuji);
					gbmIconOmikuji.functionName = "itemChoiceOn";
					bItemChoiceOmikujiFlg = false;
				}
				break;
				
				
			case "Kuji":
				if ( bItemGetKujiFlg ) {
					Destroy(goZmItemKuji);
					gbmIconKuji.functionName = "itemChoiceOn";
					bItemChoiceKujiFlg = false;
				}
				break;
				
				
			case "Match":
				if ( bItemGetMatchFlg ) {
					Destroy(goZmItemMatch);
					gbmIconMatch.functionName = "itemChoiceOn";
					bItemChoiceMatchFlg = false;
				}
				break;
				
				
			case "Katashiro":
				if ( bItemGetKatashiroFlg ) {
					Destroy(goZmItemKatashiro );
					gbmIconKatashiro.functionName = "itemChoiceOn";
					bItemChoiceKatashiroFlg = false;
				}
				break;
				
				
			case "Age2":
				if ( bItemGetAge2Flg ) {
					Destroy(goZmItemAge2);
					gbmIconAge2.functionName = "itemChoiceOn";
					bItemChoiceAge2Flg = false;
				}
				break;
				
				
			case "Age3":
				if ( bItemGetAge3Flg ) {
					Destroy(goZmItemAge3);
					gbmIconAge3.functionName = "itemChoiceOn";
					bItemChoiceAge3Flg = false;
				}
				break;
				
				
			case "Age4":
				if ( bItemGetAge4Flg ) {
					Destroy(goZmItemAge4);
					gbmIconAge4.functionName = "itemChoiceOn";
					bItemChoiceAge4Flg = false;
				}
				break;
				
				
			case "Age5":
				if ( bItemGetAge5Flg ) {
					Destroy(goZmItemAge5);
					gbmIconAge5.functionName = "itemChoiceOn";
					bItemChoiceAge5Flg = false;
				}
				break;
				
				
			case "Memo":
				if ( bItemGetMemoFlg ) {
					Destroy(goZmItemMemo);
					gbmIconMemo.functionName = "itemChoiceOn";
					bItemChoiceMemoFlg = false;
				}
				break;
				
				
			case "Stone5":
				if ( bItemGetStone5Flg ) {
					Destroy(goZmItemStone5);
					gbmIconStone5.functionName = "itemChoiceOn";
					bItemChoiceStone5Flg = false;
				}
				break;
				
				
			case "Stone10":
				if ( bItemGetStone10Flg ) {
					Destroy(goZmItemStone10);
					gbmIconStone10.functionName = "itemChoiceOn";
					bItemChoiceStone10Flg = false;
				}
				break;
				
				
			case "Ofuda1":
				if ( bItemGetOfuda1Flg ) {
					Destroy(goZmItemOfuda1);
					gbmIconOfuda1.functionName = "itemChoiceOn";
					bItemChoiceOfuda1Flg = false;
				}
				break;
				
				
			case "Ofuda2":
				if ( bItemGetOfuda2Flg ) {
					Destroy(goZmItemOfuda2);
					gbmIconOfuda2.functionName = "itemChoiceOn";
					bItemChoiceOfuda2Flg = false;
				}
				break;
				
				
			case "Ofuda3":
				if ( bItemGetOfuda3Flg ) {
					Destroy(goZmItemOfuda3);
					gbmIconOfuda3.functionName = "itemChoiceOn";
					bItemChoiceOfuda3Flg = false;
				}
				break;
				
				
			case "KatashiroBreak":
				if ( bItemGetKatashiroBreakFlg ) {
					Destroy(goZmItemKatashiroBreak);
					gbmIconKatashiroBreak.functionName = "itemChoiceOn";
					bItemChoiceKatashiroBreakFlg = false;
				}
				break;
				
				
			case "MemoTorii1":
				if ( bItemGetMemoTorii1Flg ) {
					Destroy(goZmItemMemoTorii1);
					gbmIconMemoTorii1.functionName = "itemChoiceOn";
					bItemChoiceMemoTorii1Flg = false;
				}
				break;
				
				
			case "MemoTorii2":
				if ( bItemGetMemoTorii2Flg ) {
					Destroy(goZmItemMemoTorii2);
					gbmIconMemoTorii2.functionName = "itemChoiceOn";
					bItemChoiceMemoTorii2Flg = false;
				}
				break;
			
			
			case "ZmEma":
				goZmEma.SetActive(false);
				charTextReset();
				break;
			
			case "ZmLeftFox":
				goZmLeftFox.SetActive(false);
				charTextReset();
				break;
			
			case "ZmRightFox":
				goZmRightFox.SetActive(false);
				charTextReset();
				break;
			
			case "ZmHaiden":
				goZmHaiden.SetActive(false);
				charTextReset();
				break;
			
			case "ZmOmikuji":
				goZmOmikuji.SetActive(false);
				charTextReset();
				break;
			
			case "ZmTyozuUse":
				goZmTyozuUse.SetActive(false);
				charTextReset();
				break;
			
			case "ZmToriiToro":
				goZmToriiToro.SetActive(false);
				charTextReset();
				break;
		}
		//使ってないアセットのメモリ開放
		Resources.UnloadUnusedAssets();
	}



	/** Zoom中ボックススイッチを押した時にボロボロと消えるかのメソッド **/
	protected void baseZoomEndItemGet()
	{
		// Zoom exit used after an item is taken from the close-up. It restores the footer and the
		// views like baseZoomEndClick, but removes zoom items by destroying the children of every
		// destroyObjs parent. It plays no cancel sound and does not reset the dialogue or
		// bHintShowFlg.
		hintOn();
		itemChoiceAlloff(                 );
		goFooterBtnLeft.SetActive(true  );
		goFooterBtnRight.SetActive(true );
		gbmFooterBtnLeft.strArgument  = string.Empty;                            
		gbmFooterBtnRight.strArgument = string.Empty;
		// destroyAllZmItem only forwards to checkDestroyObj, so only objects placed under a
		// destroyObjs parent are removed.
		destroyAllZmItem(                 );
		
		goFooterBtnRight.SetActive(true );
		goFooterBtnLeft.SetActive(true  );
		uisFooterBtnLeftImg.spriteName  = "play_camera_left";
		uisFooterBtnRightImg.spriteName = "play_camera_rite";
		gbmFooterBtnLeft.functionName  = "footerViewChangeClick";
		gbmFooterBtnRight.functionName = "footerViewChangeClick";
		gbmFooterBtnLeft.arrFlg  = false;
		gbmFooterBtnRight.arrFlg = false;
		ParentZmItemObj.SetActive(false);
		goZmBg2.SetActive(false);
		bIsZoom = false;
		
		
		goPanelView1.SetActive( false );
		goPanelView2.SetActive( false );
		goPanelView3.SetActive( false );
		goPanelView4.SetActive( false );
		goPanelView5.SetActive( false );
		goPanelView6.SetActive( false );
		goPanelView7.SetActive( false );
		goPanelZoom.SetActive( false );
		
		itemChoiceItem1Flg = false;
		itemChoiceItem2Flg = false;
		itemChoiceItem3Flg = false;
		itemChoiceItem4Flg = false;
		suzuChoiceOff(                    );
		
		
		// This uses the same view ring as zoom end.
		switch( panelViewNumber ) {
			case 1:
				goPanelView1.SetActive( true );
				gbmFooterBtnRight.intArgument = 2;
				if ( isView7OutOfRing() ) {
					gbmFooterBtnLeft.intArgument = 6;
				} else {
					gbmFooterBtnLeft.intArgument = 7;
				}
				break;
			
			case 2:
				goPanelView2.SetActive( true );
				gbmFooterBtnRight.intArgument = 3;
				gbmFooterBtnLeft.intArgument = 1;
				break;
			
			case 3:
				goPanelView3.SetActive( true );
				gbmFooterBtnRight.intArgument = 4;
				gbmFooterBtnLeft.intArgument = 2;
				break;
			
			case 4:
				goPanelView4.SetActive( true );
				gbmFooterBtnRight.intArgument = 5;
				gbmFooterBtnLeft.intArgument = 3;
				break;
			
			case 5:
				goPanelView5.SetActive( true );
				gbmFooterBtnRight.intArgument = 6;
				gbmFooterBtnLeft.intArgument = 4;
				break;
			
			case 6:
				goPanelView6.SetActive( true );
				gbmFooterBtnLeft.intArgument = 5;
				if ( isView7OutOfRing() ) {
					gbmFooterBtnRight.intArgument = 1;
				} else {
					gbmFooterBtnRight.intArgument = 7;
				}
				break;
			
			case 7:
				goPanelView7.SetActive( true );
				gbmFooterBtnRight.intArgument = 1;
				gbmFooterBtnLeft.intArgument = 6;
				break;
		}
		
		//使ってないアセットのメモリ開放
		Resources.UnloadUnusedAssets();
	}





	/***********************************************************************
	 * メニュー部分 - アイテムアイコンでメソッドを絞る
	 * 								itemIconGbmChange
	 * 								itemGetNo
	 * 								chkItemGetJudge
	 * 								chgItemChoiceBg
	 * 								ofItemIconChoiceOtherBg
	 * 								destroyAllItem
	 * 								zmScenePanelAllOff
	 * 								itemChoiceAlloff
	 * 								
	***********************************************************************/
	/** itemループ用アイテムGbm切り替え **/
	protected void itemIconGbmChange( GameButtonManager itemIconGbm, int itemNo, String itemType, String functionName )
	{
		// Rewires one icon button in a single step: the handler name, the slot number and the item
		// key it passes on. itemChoiceOn uses it so that the next tap on a selected icon calls
		// "zoomStartClick".
		itemIconGbm.functionName = functionName;
		itemIconGbm.intArgument  = itemNo;
		itemIconGbm.strArgument  = itemType;
	}

	/** 空のアイコンNoを取得 **/
	protected int itemGetNo()
	{
		// Claims the first free slot from 1 up to iItemGetMax and marks it taken before returning
		// its number. For example, with slots 1 and 2 taken it returns 3 and sets bItemGetFlg3. It
		// returns 0 when every slot is taken. An iItemGetMax above 4 adds no slots, because only
		// four cases exist. costItemIcon frees a slot again.
		for(int i = 1; i <= iItemGetMax; i++) {
			switch( i ) {
				case 1:
					if ( ! bItemGetFlg1 ) {
						bItemGetFlg1 = true;
						return i;
					}
					break;
				
				case 2:
					if ( ! bItemGetFlg2 ) {
						bItemGetFlg2 = true;
						return i;
					}
					break;
				
				case 3:
					if ( ! bItemGetFlg3 ) {
						bItemGetFlg3 = true;
						return i;
					}
					break;
				
				case 4:
					if ( ! bItemGetFlg4 ) {
						bItemGetFlg4 = true;
						return i;
					}
					break;
			}
		}
		return 0;
	}

	/** アイテム取得判定 **/
	protected Boolean chkItemGetJudge()
	{
		// Same scan as itemGetNo, but nothing is claimed. It returns true when at least one slot
		// up to iItemGetMax is free, so callers can check before committing a slot.
		for(int i = 1; i <= iItemGetMax; i++) {
			switch( i ) {
				case 1:
					if ( ! bItemGetFlg1 ) {
						return true;
					}
					break;
				
				case 2:
					if ( ! bItemGetFlg2 ) {
						return true;
					}
					break;
				
				case 3:
					if ( ! bItemGetFlg3 ) {
						return true;
					}
					break;
				
				case 4:
					if ( ! bItemGetFlg4 ) {
						return true;
					}
					break;
			}
		}
		return false;
	}
	
	/** アイテムのポジションを変える **/
	protected void itemIconPosition( GameObject targetObj, int itemNo )
	{
		// Places an icon at one of four fixed slot positions with the shared icon scale. Any
		// itemNo outside 1 to 4 leaves the transform unchanged.
		switch( itemNo ) {
			case 1:
				targetObj.transform.localPosition = v3IconPosition1;
				targetObj.transform.localScale = v3IconScale;
				break;
			
			case 2:
				targetObj.transform.localPosition = v3IconPosition2;
				targetObj.transform.localScale = v3IconScale;
				break;
			
			case 3:
				targetObj.transform.localPosition = v3IconPosition3;
				targetObj.transform.localScale = v3IconScale;
				break;
			
			case 4:
				targetObj.transform.localPosition = v3IconPosition4;
				targetObj.transform.localScale = v3IconScale;
				break;
		}
	}

	/** 選択背景カスタム - オン・オフ **/
	protected void chgItemChoiceBg ( bool fActive, int itemNo )
	{
		// Shows or hides the highlight of one slot. The other slots, and any itemNo outside 1 to
		// 4, are left alone.
		switch( itemNo ) {
			case 1:
				goItemChoiceBg1.SetActive( fActive );
				break;
			
			case 2:
				goItemChoiceBg2.SetActive(  fActive );
				break;
			
			case 3:
				goItemChoiceBg3.SetActive(  fActive );
				break;
			
			case 4:
				goItemChoiceBg4.SetActive(  fActive );
				break;
		}
	}

	/** 選択しているアイテムアイコン以外のアイテムアイコン背景をカスタム **/
	protected void ofItemIconChoiceOtherBg ( int itemNo )
	{
		// All four highlights go off and then only itemNo's highlight comes on, so at most one
		// slot is highlighted. An itemNo outside 1 to 4 leaves all of them hidden.
		goItemChoiceBg1.SetActive( false );
		goItemChoiceBg2.SetActive( false );
		goItemChoiceBg3.SetActive( false );
		goItemChoiceBg4.SetActive( false );
		
		switch( itemNo ) {
			case 1:
				goItemChoiceBg1.SetActive( true );
				break;
			
			case 2:
				goItemChoiceBg2.SetActive( true );
				break;
			
			case 3:
				goItemChoiceBg3.SetActive( true );
				break;
			
			case 4:
				goItemChoiceBg4.SetActive( true );
				break;
		}
	}

	/** zm系アイテム削除 **/
	protected void destroyAllZmItem()
	{
		checkDestroyObj();
	}
	
	/** Zmのパネルの削除(プレハブ化したやつ用) **/
	protected void zmScenePanelAllOff()
	{
		// Hides all seven reusable zoom panels, whichever one is currently open.
		goZmEma.SetActive(false);
		goZmLeftFox.SetActive(false);
		goZmRightFox.SetActive(false);
		goZmHaiden.SetActive(false);
		goZmOmikuji.SetActive(false);
		goZmTyozuUse.SetActive(false);
		goZmToriiToro.SetActive(false);
	}

	/** 選択状態のアイテム削除 **/
	protected void itemChoiceAlloff()
	{
		// Deselects every item. All highlights go off, and each item that was selected gets its
		// flag cleared and its icon handler set back to "itemChoiceOn", so its next tap selects it
		// instead of zooming. Items that were not selected are left untouched.
		goItemChoiceBg1.SetActive( false );
		goItemChoiceBg2.SetActive( false );
		goItemChoiceBg3.SetActive( false );
		goItemChoiceBg4.SetActive( false );
		
		if ( bItemChoiceOmikujiFlg ) {
			bItemChoiceOmikujiFlg = false;
			gbmIconOmikuji.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceKujiFlg ) {
			bItemChoiceKujiFlg = false;
			gbmIconKuji.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceMatchFlg ) {
			bItemChoiceMatchFlg = false;
			gbmIconMatch.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceKatashiroFlg ) {
			bItemChoiceKatashiroFlg = false;
			gbmIconKatashiro.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceAge2Flg ) {
			bItemChoiceAge2Flg = false;
			gbmIconAge2.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceAge3Flg ) {
			bItemChoiceAge3Flg = false;
			gbmIconAge3.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceAge4Flg ) {
			bItemChoiceAge4Flg = false;
			gbmIconAge4.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceAge5Flg ) {
			bItemChoiceAge5Flg = false;
			gbmIconAge5.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceMemoFlg ) {
			bItemChoiceMemoFlg = false;
			gbmIconMemo.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceStone5Flg ) {
			bItemChoiceStone5Flg = false;
			gbmIconStone5.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceStone10Flg ) {
			bItemChoiceStone10Flg = false;
			gbmIconStone10.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceOfuda1Flg ) {
			bItemChoiceOfuda1Flg = false;
			gbmIconOfuda1.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceOfuda2Flg ) {
			bItemChoiceOfuda2Flg = false;
			gbmIconOfuda2.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceOfuda3Flg ) {
			bItemChoiceOfuda3Flg = false;
			gbmIconOfuda3.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceKatashiroBreakFlg ) {
			bItemChoiceKatashiroBreakFlg = false;
			gbmIconKatashiroBreak.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceMemoTorii1Flg ) {
			bItemChoiceMemoTorii1Flg = false;
			gbmIconMemoTorii1.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceMemoTorii2Flg ) {
			bItemChoiceMemoTorii2Flg = false;
			gbmIconMemoTorii2.functionName = "itemChoiceOn";
		}
		if ( bItemChoiceDaikichiFlg ) {
			bItemChoiceDaikichiFlg = false;
			gbmIconDaikichi.functionName = "itemChoiceOn";
		}
	}

	/** itemIconクリック用メソッド **/
	protected void itemChoiceOn( string[] argumentArr )
	{
		// Handler for a tap on an item icon. argumentArr[0] is the slot number and argumentArr[1]
		// the item key; int.Parse throws if the first entry is not a number. The tapped slot is
		// highlighted and the item's icon is rewired so its next tap calls "zoomStartClick".
		audio.PlayOneShot(bgmItemselect);
		int    paramItemNo   = int.Parse( argumentArr[0] );
		String paramItemType = argumentArr[1];
		
		// オフ判定用値//
		int callType = 0;
		
		// viewNoがModeで縛られているかどうか//
		if( ! bIsZoom ) {
			// あるとき（だめーす！ほかのトレードをだめーす！//
			if ( bItemChoiceOmikujiFlg ) {
				// Outside a zoom, any selected item is deselected first. callType ends as the
				// index of the last item found selected, from 1 to 18, but only whether it is
				// non-zero matters: if it is, all highlights are cleared before the new slot is
				// lit.
				callType = 1;
				bItemChoiceOmikujiFlg = false;
				gbmIconOmikuji.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceKujiFlg ) {
				callType = 2;
				bItemChoiceKujiFlg = false;
				gbmIconKuji.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceMatchFlg ) {
				callType = 3;
				bItemChoiceMatchFlg = false;
				gbmIconMatch.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceKatashiroFlg ) {
				callType = 4;
				bItemChoiceKatashiroFlg = false;
				gbmIconKatashiro.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceAge2Flg ) {
				callType = 5;
				bItemChoiceAge2Flg = false;
				gbmIconAge2.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceAge3Flg ) {
				callType = 6;
				bItemChoiceAge3Flg = false;
				gbmIconAge3.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceAge4Flg ) {
				callType = 7;
				bItemChoiceAge4Flg = false;
				gbmIconAge4.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceAge5Flg ) {
				callType = 8;
				bItemChoiceAge5Flg = false;
				gbmIconAge5.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceMemoFlg ) {
				callType = 9;
				bItemChoiceMemoFlg = false;
				gbmIconMemo.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceStone5Flg ) {
				callType = 10;
				bItemChoiceStone5Flg = false;
				gbmIconStone5.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceStone10Flg ) {
				callType = 11;
				bItemChoiceStone10Flg = false;
				gbmIconStone10.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceOfuda1Flg ) {
				callType = 12;
				bItemChoiceOfuda1Flg = false;
				gbmIconOfuda1.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceOfuda2Flg ) {
				callType = 13;
				bItemChoiceOfuda2Flg = false;
				gbmIconOfuda2.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceOfuda3Flg ) {
				callType = 14;
				bItemChoiceOfuda3Flg = false;
				gbmIconOfuda3.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceKatashiroBreakFlg ) {
				callType = 15;
				bItemChoiceKatashiroBreakFlg = false;
				gbmIconKatashiroBreak.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceMemoTorii1Flg ) {
				callType = 16;
				bItemChoiceMemoTorii1Flg = false;
				gbmIconMemoTorii1.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceMemoTorii2Flg ) {
				callType = 17;
				bItemChoiceMemoTorii2Flg = false;
				gbmIconMemoTorii2.functionName = "itemChoiceOn";
			}
			if ( bItemChoiceDaikichiFlg ) {
				callType = 18;
				bItemChoiceDaikichiFlg = false;
				gbmIconDaikichi.functionName = "itemChoiceOn";
			}
		} else {
			// Inside a zoom, each owned item whose handler name is not empty has its slot
			// highlight turned off, using the slot number stored on its button, and is deselected.
			// callType stays 0 on this path.
			if ( bItemGetOmikujiFlg && gbmIconOmikuji.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconOmikuji.intArgument );
				gbmIconOmikuji.functionName = "itemChoiceOn";
				bItemChoiceOmikujiFlg = false;
			}
			if ( bItemGetKujiFlg && gbmIconKuji.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconKuji.intArgument );
				gbmIconKuji.functionName = "itemChoiceOn";
				bItemChoiceKujiFlg = false;
			}
			if ( bItemGetMatchFlg && gbmIconMatch.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconMatch.intArgument );
				gbmIconMatch.functionName = "itemChoiceOn";
				bItemChoiceMatchFlg = false;
			}
			if ( bItemGetKatashiroFlg && gbmIconKatashiro.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconKatashiro.intArgument );
				gbmIconKatashiro.functionName = "itemChoiceOn";
				bItemChoiceKatashiroFlg = false;
			}
			if ( bItemGetAge2Flg && gbmIconAge2.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconAge2.intArgument );
				gbmIconAge2.functionName = "itemChoiceOn";
				bItemChoiceAge2Flg = false;
			}
			if ( bItemGetAge3Flg && gbmIconAge3.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconAge3.intArgument );
				gbmIconAge3.functionName = "itemChoiceOn";
				bItemChoiceAge3Flg = false;
			}
			if ( bItemGetAge4Flg && gbmIconAge4.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconAge4.intArgument );
				gbmIconAge4.functionName = "itemChoiceOn";
				bItemChoiceAge4Flg = false;
			}
			if ( bItemGetAge5Flg && gbmIconAge5.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconAge5.intArgument );
				gbmIconAge5.functionName = "itemChoiceOn";
				bItemChoiceAge5Flg = false;
			}
			if ( bItemGetMemoFlg && gbmIconMemo.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconMemo.intArgument );
				gbmIconMemo.functionName = "itemChoiceOn";
				bItemChoiceMemoFlg = false;
			}
			if ( bItemGetStone5Flg && gbmIconStone5.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconStone5.intArgument );
				gbmIconStone5.functionName = "itemChoiceOn";
				bItemChoiceStone5Flg = false;
			}
			if ( bItemGetStone10Flg && gbmIconStone10.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconStone10.intArgument );
				gbmIconStone10.functionName = "itemChoiceOn";
				bItemChoiceStone10Flg = false;
			}
			if ( bItemGetOfuda1Flg && gbmIconOfuda1.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconOfuda1.intArgument );
				gbmIconOfuda1.functionName = "itemChoiceOn";
				bItemChoiceOfuda1Flg = false;
			}
			if ( bItemGetOfuda2Flg && gbmIconOfuda2.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconOfuda2.intArgument );
				gbmIconOfuda2.functionName = "itemChoiceOn";
				bItemChoiceOfuda2Flg = false;
			}
			if ( bItemGetOfuda3Flg && gbmIconOfuda3.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconOfuda3.intArgument );
				gbmIconOfuda3.functionName = "itemChoiceOn";
				bItemChoiceOfuda3Flg = false;
			}
			if ( bItemGetKatashiroBreakFlg && gbmIconKatashiroBreak.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconKatashiroBreak.intArgument );
				gbmIconKatashiroBreak.functionName = "itemChoiceOn";
				bItemChoiceKatashiroBreakFlg = false;
			}
			if ( bItemGetMemoTorii1Flg && gbmIconMemoTorii1.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconMemoTorii1.intArgument );
				gbmIconMemoTorii1.functionName = "itemChoiceOn";
				bItemChoiceMemoTorii1Flg = false;
			}
			if ( bItemGetMemoTorii2Flg && gbmIconMemoTorii2.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconMemoTorii2.intArgument );
				gbmIconMemoTorii2.functionName = "itemChoiceOn";
				bItemChoiceMemoTorii2Flg = false;
			}
			if ( bItemGetDaikichiFlg && gbmIconDaikichi.functionName != string.Empty ) {
				chgItemChoiceBg( false, gbmIconDaikichi.intArgument );
				gbmIconDaikichi.functionName = "itemChoiceOn";
				bItemChoiceDaikichiFlg = false;
			}
		}
		
		// Example outside a zoom: with Match selected in slot 2, tapping Memo in slot 3 clears
		// Match, sets callType to 3, hides all highlights and then lights slot 3 for Memo.
		if ( callType != 0 ) {
			ofItemIconChoiceOtherBg( paramItemNo );
		}
		chgItemChoiceBg( true, paramItemNo );
		// Keys are matched exactly, and the Age items use "Age02" to "Age05" here. An unmatched
		// key still leaves its slot highlighted but rewires nothing. Inside a zoom, the icon's
		// arrFlg is also set.
		switch( paramItemType ) {
			case "Omikuji":
				
				itemIconGbmChange(      gbmIconOmikuji         ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceOmikujiFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconOmikuji         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconOmikuji.arrFlg = true;
				}
				break;
			
			
			case "Kuji":
				
				itemIconGbmChange(      gbmIconKuji       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceKujiFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconKuji         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconKuji.arrFlg = true;
				}
				break;
			
			
			case "Match":
				
				itemIconGbmChange(      gbmIconMatch      ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceMatchFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconMatch        ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconMatch.arrFlg = true;
				}
				break;
			
			
			case "Katashiro":
				
				itemIconGbmChange(      gbmIconKatashiro       ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceKatashiroFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconKatashiro       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconKatashiro.arrFlg = true;
				}
				break;
			
			
			case "Age02":
				
				itemIconGbmChange(      gbmIconAge2       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceAge2Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconAge2         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconAge2.arrFlg = true;
				}
				break;
			
			
			case "Age03":
				
				itemIconGbmChange(      gbmIconAge3       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceAge3Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconAge3         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconAge3.arrFlg = true;
				}
				break;
			
			
			case "Age04":
				
				itemIconGbmChange(      gbmIconAge4       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceAge4Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconAge4         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconAge4.arrFlg = true;
				}
				break;
			
			
			case "Age05":
				
				itemIconGbmChange(      gbmIconAge5       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceAge5Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconAge5         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconAge5.arrFlg = true;
				}
				break;
			
			
			case "Memo":
				
				itemIconGbmChange(      gbmIconMemo       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceMemoFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconMemo         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconMemo.arrFlg = true;
				}
				break;
			
			
			case "Stone5":
				
				itemIconGbmChange(      gbmIconStone5       ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceStone5Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconStone5       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconStone5.arrFlg = true;
				}
				break;
			
			
			case "Stone10":
				
				itemIconGbmChange(      gbmIconStone10      ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceStone10Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconStone10       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconStone10.arrFlg = true;
				}
				break;
			
			
			case "Ofuda1":
				
				itemIconGbmChange(      gbmIconOfuda1      ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceOfuda1Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconOfuda1       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconOfuda1.arrFlg = true;
				}
				break;
			
			
			case "Ofuda2":
				
				itemIconGbmChange(      gbmIconOfuda2     ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceOfuda2Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconOfuda2       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconOfuda2.arrFlg = true;
				}
				break;
			
			
			case "Ofuda3":
				
				itemIconGbmChange(      gbmIconOfuda3     ,           paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceOfuda3Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconOfuda3       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconOfuda3.arrFlg = true;
				}
				break;
			
			
			case "KatashiroBreak":
				
				itemIconGbmChange(      gbmIconKatashiroBreak          ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceKatashiroBreakFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconKatashiroBreak          ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconKatashiroBreak.arrFlg = true;
				}
				break;
			
			
			case "MemoTorii1":
				
				itemIconGbmChange(      gbmIconMemoTorii1         ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceMemoTorii1Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconMemoTorii1         ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconMemoTorii1.arrFlg = true;
				}
				break;
			
			
			case "MemoTorii2":
				
				itemIconGbmChange(      gbmIconMemoTorii2       ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceMemoTorii2Flg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconMemoTorii2       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconMemoTorii2.arrFlg = true;
				}
				break;
			
			
			case "Daikichi":
				
				itemIconGbmChange(      gbmIconDaikichi                ,       paramItemNo , paramItemType , "zoomStartClick");
				bItemChoiceDaikichiFlg = true;
				if ( bIsZoom ) {
					itemIconGbmChange(                  gbmIconDaikichi       ,       paramItemNo , paramItemType , "zoomStartClick");
					gbmIconDaikichi.arrFlg = true;
				}
				break;
		}
	}
	// アイテム選択時ZoomITem用のメソッド - ここまで- //
	/***********************************************************************
	 * メニュー部分 - アイテムアイコンでメソッドを絞る
	***********************************************************************/





	/***********************************************************************
	 * 鈴を制御するメソッド
	 * 								suzuChoiceOn
	 * 								suzuChoiceOff
	 * 								suzuChoiceTouch
	***********************************************************************/
	protected void suzuChoiceOn()
	{
		// Enters bell mode: the bell button shows its on sprite, and its next tap calls
		// suzuChoiceOff. On stage 10 the panel's InputTargetScript is disabled first and is
		// enabled again only on the arrow path below.
		if ( PlayerPrefs.GetInt("NowStageNo") == 10 ) {
			goPanel.GetComponent<InputTargetScript>().enabled = false;
		}
		bItemChoiceSuzuFlg = true;
		uisFooterSuzuBg.spriteName = "button_special_on";
		gbmFooterSuzu.functionName = "suzuChoiceOff";

		// With bChangeSuzuFlg set and no zoom open, bell mode hides the header, the item icons and
		// the arrows. Unless bLastEndGhostAttackFlg is set, it also spawns the ArrowSuzu prefab at
		// (-300, 0) and enables panel input. In every other case only the button sound plays.
		if ( bChangeSuzuFlg && ! bIsZoom ) {

			audio.PlayOneShot(bgmKisimi);
			goHeader.SetActive(false);
			ParentItemIconObj.SetActive(false);
			goFooterBtnLeft.SetActive(false);
			goFooterBtnRight.SetActive(false);
			if ( ! bLastEndGhostAttackFlg ) {
				goAttackArrow = Instantiate(Resources.Load("Prefabs/ArrowSuzu")) as GameObject;
				goAttackArrow.transform.parent = goPanel.transform;
				goAttackArrow.transform.localPosition = new Vector3(-300f, 0f, 0f);
				goAttackArrow.transform.localScale = new Vector3(1f, 1f, 1f);
				
				goPanel.GetComponent<InputTargetScript>().enabled = true;
			}
		} else {
			audio.PlayOneShot(bgmButton);
		}
	}

	protected void suzuChoiceOff()
	{
		// Leaves bell mode and resets the bell button so it calls suzuChoiceOn. Without
		// bChangeSuzuFlg that is all it does, since suzuChoiceOn hides the header, icons and
		// arrows only when bChangeSuzuFlg is set.
		bcFooterSuzu.enabled = true;
		bItemChoiceSuzuFlg = false;
		uisFooterSuzuBg.spriteName = "button_special_off";
		gbmFooterSuzu.functionName = "suzuChoiceOn";

		if ( bChangeSuzuFlg ) {
			goHeader.SetActive(true);
			ParentItemIconObj.SetActive(true);
			
			bMatoFlg = false;
			goFooterBtnLeft.SetActive(true);
			goFooterBtnRight.SetActive(true);
			goPanel.GetComponent<InputTargetScript>().enabled = false;
			// Every object tagged "Mato" is destroyed. matoActiveCheck records whether at least
			// one was found, and only then is the panel's bActiveFlg cleared; with none found,
			// bActiveFlg keeps its value.
			bool matoActiveCheck = false;
			GameObject[] matoObj = GameObject.FindGameObjectsWithTag("Mato");
			foreach(GameObject objDe in matoObj) {
				Destroy(objDe);
				if ( ! matoActiveCheck ) {
					matoActiveCheck = true;
				}
			}
			if ( matoActiveCheck ) {
				goPanel.GetComponent<InputTargetScript>().bActiveFlg = false;
				goFooterBtnLeft.SetActive(true);
				goFooterBtnRight.SetActive(true);
			}
			Destroy(goAttackArrow);
		} else {
			return;
		}
	}

	protected void suzuChoiceTouch()
	{
		// Handles a bell-mode tap on something other than the ghost; baseComment,
		// baseZoomStartClick and inputLockPanel route here. It does nothing outside bell mode or
		// during an encounter. Otherwise it shows a bell line, "stage10_serif06" with
		// bChangeSuzuFlg and "def_serif14" without, and leaves bell mode through suzuChoiceOff.
		if ( bItemChoiceSuzuFlg ) {
			if ( bGhostEveActiveFlg ) {
				return;
			}
			hintOff();
			bcTextBase.enabled = true;
			gbmTextBase.functionName  = "commentCler";
			faceChange(                       1,             0, "Suzu");
			if( bChangeSuzuFlg ) {
				goPanel.transform.GetComponent<InputTargetScript>().enabled = false;
				bMatoFlg = true;
				uisTextDefo.spriteName = "stage10_serif06";
			} else {
				uisTextDefo.spriteName = "def_serif14";
			}
			suzuChoiceOff();
		}
	}





	private void suzuSelfAttackCancel()
	{
		// Resets bell mode in one step. The dialogue is cleared, goMato and the arrow are
		// destroyed, the bell button is set back to call suzuChoiceOn, and the header, icons and
		// arrows are shown again without checking bChangeSuzuFlg.
		bIsText = false;
		charTextReset();
		Destroy(goMato);
		Destroy(goAttackArrow);
		bcFooterSuzu.enabled = true;
		bItemChoiceSuzuFlg = false;
		uisFooterSuzuBg.spriteName = "button_special_off";
		gbmFooterSuzu.functionName = "suzuChoiceOn";
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
		goHeader.SetActive(true);
		ParentItemIconObj.SetActive(true);
	}



	/** 鈴以外アイテム消費メソッド **/
	protected void costItemIcon ( GameObject targetObj, GameButtonManager targetGbm )
	{
		// Consumes an item. The slot number is read from the icon's button before the icon is
		// destroyed. That slot's taken flag and highlight are then cleared, so itemGetNo can hand
		// the slot out again. A button whose intArgument is outside 1 to 4 frees no slot.
		int selfNo   = targetGbm.intArgument;
		Destroy(targetObj);
		switch( selfNo ) {
			case 1:
				bItemGetFlg1 = false;
				goItemChoiceBg1.SetActive( false );
				break;
			
			
			case 2:
				bItemGetFlg2 = false;
				goItemChoiceBg2.SetActive( false );
				break;
			
			
			case 3:
				bItemGetFlg3 = false;
				goItemChoiceBg3.SetActive( false );
				break;
			
			
			case 4:
				bItemGetFlg4 = false;
				goItemChoiceBg4.SetActive( false );
				break;
		}
	}





	/***********************************************************************
	 * stg1 stg2を数字で解くstg
	***********************************************************************/
	/** ナンバーパネルが正解かを調べるメソッド **/
	protected void openNumberPanel()
	{
		if ( PlayerPrefs.GetInt("NowStageNo") == 1 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 2 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 3 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 4 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 5 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 6 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 7 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 8 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 9 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		} else if ( PlayerPrefs.GetInt("NowStageNo") == 10 ) {
			if ( iLockPanelInput1 == 7 && 
				 iLockPanelInput2 == 7 &&
				 iLockPanelInput3 == 7 &&
				 iLockPanelInput4 == 7 ) {
			}
		}
	}

	/** パズルのナンバー押下処理 **/
	protected void inputLockPanel( string[] argumentArr )
	{
		// Handler for the up and down arrows of the four-digit lock. In bell mode both outer
		// branches do the same thing, a bell touch plus hidden arrows, and the digits stay as they
		// are.
		audio.PlayOneShot(bgmIshi);
		if ( bChangeSuzuFlg && bItemChoiceSuzuFlg ) {
			suzuChoiceTouch();
			footerOff();
		} else {
			if ( bItemChoiceSuzuFlg ) {
				suzuChoiceTouch();
				footerOff();
			} else {
				// argumentArr[0] chooses the digit from 1 to 4, and argumentArr[1] is "up" or
				// "down"; any other direction string changes nothing. int.Parse throws on a first
				// entry that is not a number.
				int    paramPuzzleNo = int.Parse( argumentArr[0] );
				String paramUpDown   = argumentArr[1];

				// ほんとどうにか自動化できないかねぇ //
				if ( paramUpDown == "up" ) {
					switch( paramPuzzleNo ) {
						case 1:
							// Digits wrap around. "up" from iLockPanelMaxNum goes to 0, and "down"
							// from 0 goes to iLockPanelMaxNum; with a maximum of 9, up from 9
							// gives 0 and down from 0 gives 9. The button shows the sprite
							// "number" followed by the digit, and openNumberPanel runs after every
							// change.
							if ( iLockPanelInput1 >= iLockPanelMaxNum ) {
								iLockPanelInput1 = 0;
							} else {
								iLockPanelInput1++;
							}
							uisNoButton1.spriteName = "number" + iLockPanelInput1.ToString();
							openNumberPanel();
							break;
						
						case 2:
							if ( iLockPanelInput2 >= iLockPanelMaxNum ) {
								iLockPanelInput2 = 0;
							} else {
								iLockPanelInput2++;
							}
							uisNoButton2.spriteName = "number" + iLockPanelInput2.ToString();
							openNumberPanel();
							break;
						
						case 3:
							if ( iLockPanelInput3 >= iLockPanelMaxNum ) {
								iLockPanelInput3 = 0;
							} else {
								iLockPanelInput3++;
							}
							uisNoButton3.spriteName = "number" + iLockPanelInput3.ToString();
							openNumberPanel();
							break;
						
						case 4:
							if ( iLockPanelInput4 >= iLockPanelMaxNum ) {
								iLockPanelInput4 = 0;
							} else {
								iLockPanelInput4++;
							}
							uisNoButton4.spriteName = "number" + iLockPanelInput4.ToString();
							openNumberPanel();
							break;
					}
				} else if ( paramUpDown == "down" ) {
					switch( paramPuzzleNo ) {
						case 1:
							if ( iLockPanelInput1 <= 0 ) {
								iLockPanelInput1 = iLockPanelMaxNum;
							} else {
								iLockPanelInput1--;
							}
							uisNoButton1.spriteName = "number" + iLockPanelInput1.ToString();
							openNumberPanel();
							break;
						
						case 2:
							if ( iLockPanelInput2 <= 0 ) {
								iLockPanelInput2 = iLockPanelMaxNum;
							} else {
								iLockPanelInput2--;
							}
							uisNoButton2.spriteName = "number" + iLockPanelInput2.ToString();
							openNumberPanel();
							break;
						
						case 3:
							if ( iLockPanelInput3 <= 0 ) {
								iLockPanelInput3 = iLockPanelMaxNum;
							} else {
								iLockPanelInput3--;
							}
							uisNoButton3.spriteName = "number" + iLockPanelInput3.ToString();
							openNumberPanel();
							break;
						
						case 4:
							if ( iLockPanelInput4 <= 0 ) {
								iLockPanelInput4 = iLockPanelMaxNum;
							} else {
								iLockPanelInput4--;
							}
							uisNoButton4.spriteName = "number" + iLockPanelInput4.ToString();
							openNumberPanel();
							break;
					}
				}
			}
		}
	}
	/***********************************************************************
	 * stg1 stg2を数字で解くstg - おわり
	***********************************************************************/





	/***********************************************************************
	 * ヘルプメソッド
	 * 								showHelp
	 * 								closeHelp
	 * 								closeHint
	***********************************************************************/
	/** ヘルプパネルのスポーンメソッド **/
	public void showHelp()
	{
		// Spawns the help panel under goPanel, scaled up to 1.14. closeHelp destroys the instance
		// held in goHelpPanel.
		audio.PlayOneShot(bgmButton);
		goHelpPanel = Instantiate(Resources.Load("Prefabs/HelpPanel")) as GameObject;
		goHelpPanel.transform.parent = goPanel.transform;
		goHelpPanel.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);
		goHelpPanel.transform.localScale = new Vector3(1.14f, 1.14f, 1.14f);
	}
	
	/** ヘルプパネルのデスメソッド **/
	public void closeHelp()
	{
		Destroy(goHelpPanel);
	}

	/** ヒントを消す **/
	public void closeHint()
	{
		Destroy(goHintPanel);
	}





	/***********************************************************************
	 * ゴーストEvent
	 * 								ghostEncount
	 * 								suzuDance
	 * 								ghostTouch
	 * 								waitForSuzuUse
	 * 								waitForPlayFlashBg
	 * 								defoGameOverScene
	 * 								WaitForDefoGameOver
	***********************************************************************/
	/** ランダムイベント **/
	protected void ghostEncount()
	{
		// ランダムで値が入る「ランダム値」//
		int randomRange = UnityEngine.Random.Range(1, 100);
		// The integer Random.Range excludes its upper bound, so randomRange is 1 to 99 and
		// randomRange2 is 1 or 2. Only 23, 46, 69 and 92 pass the check below, so each call starts
		// an encounter with a chance of 4 in 99. Nothing happens unless bGhostEncountInSceneFlg is
		// set.
		int randomRange2 = UnityEngine.Random.Range(1, 3);

		if( bGhostEncountInSceneFlg ) {
			// ひとつで割れる値//
			if ( randomRange % 23 == 0 ) {
				// ミニ事件の表示//
				bGhostAttackFlg = true;
				// おはらい始められる条件//
				bGhostEveActiveFlg = true;
				
				// アイコンぜんぶに対し、入力できなくする防御コライダー//
				iconColliderOff();

				// ゴーストイベントの発生 //
				goGhostEnc = Instantiate(Resources.Load("Prefabs/Ghost/Ghost")) as GameObject;
				// The encounter sets the countdown and the encounter-active flag, blocks the item
				// icons and spawns the ghost. Its spot depends on the view: a randomRange2 of 2
				// chooses the first position and scale, and 1 the second. For example, view 3 puts
				// it at (283, -144) or (-145, -152), both at scale 1.18.
				goGhostEnc.transform.parent = goPanel.transform;
				// それぞれのViewNoによっておばけの登場位置、大きさを変える//
				if ( panelViewNumber == 1 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(101, 113, 0);
						goGhostEnc.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(-87, -170, 0);
						goGhostEnc.transform.localScale = new Vector3(1f, 1f, 1f);
					}
				} else if ( panelViewNumber == 2 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(145, -225, 0);
						goGhostEnc.transform.localScale = new Vector3(0.84f, 0.84f, 0.84f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(15f, -155f, 0);
						goGhostEnc.transform.localScale = new Vector3(0.43f, 0.43f, 0.43f);
					}
				} else if ( panelViewNumber == 3 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(283, -144, 0);
						goGhostEnc.transform.localScale = new Vector3(1.18f, 1.18f, 1.18f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(-145, -152, 0);
						goGhostEnc.transform.localScale = new Vector3(1.18f, 1.18f, 1.18f);
					}
				} else if ( panelViewNumber == 4 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(209, -129, 0);
						goGhostEnc.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(-2, -70, 0);
						goGhostEnc.transform.localScale = new Vector3(0.52f, 0.52f, 0.52f);
					}
				} else if ( panelViewNumber == 5 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(273, 217, 0);
						goGhostEnc.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(-295, 197, 0);
						goGhostEnc.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
					}
				} else if ( panelViewNumber == 6 ) {
					if( randomRange2 % 2 == 0 ) {
						goGhostEnc.transform.localPosition = new Vector3(-52, -69, 0);
						goGhostEnc.transform.localScale = new Vector3(0.71f, 0.71f, 0.71f);
					} else {
						goGhostEnc.transform.localPosition = new Vector3(103, -193, 0);
						goGhostEnc.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					}
				} else if ( panelViewNumber == 7 ) {
					return;
				}
				// For views 1 to 6 both arrows are then hidden, so the view stays put while the
				// encounter runs.
				goFooterBtnLeft.SetActive(false);
				goFooterBtnRight.SetActive(false);
				// ここまで //
			} else {
				return;
			}
		}
	}
	
	/** 鈴のダンススタートメソッド **/
	protected void suzuDance()
	{
		// Plays the bell sound and the bell animation. waitForSuzuDance removes the animation
		// after 1.5 s and then leaves bell mode.
		audio.PlayOneShot(bgmSuzunooto);
		StartCoroutine(waitForSuzuDance());
	}
	
	private IEnumerator waitForSuzuDance()
	{
		goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
		goSuzuUse.transform.parent = goPanel.transform;
		goSuzuUse.transform.localPosition = new Vector3(0, 0, 0);
		goSuzuUse.transform.localScale = new Vector3(1, 1, 1);
		
		yield return new WaitForSeconds(1.5f);
		
		Destroy(goSuzuUse);
		goSuzuUse = null;
		suzuChoiceOff();
	}
	
	/** おばけをタッチ→瘴気払い終了メソッド **/
	protected void ghostTouch()
	{
		// Wins the encounter when the bell is used on the ghost before the countdown runs out. The
		// countdown and encounter flags are cleared, the icon blocker is removed, bell mode ends
		// immediately and waitForSuzuUse fades the ghost. Outside bell mode a touch does nothing.
		if ( bItemChoiceSuzuFlg ) {
			audio.PlayOneShot(bgmSuzunooto);
			goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
			goSuzuUse.transform.parent = goPanel.transform;
			goSuzuUse.transform.localPosition = new Vector3(0, 0, 0);
			goSuzuUse.transform.localScale = new Vector3(1, 1, 1);
			// ミニ事件の終了//
			bGhostAttackFlg = false;
			fGhostAttackCount = 0.0f;
			// おばけをタッチしたときにおはらいを始められないようにする条件//
			bGhostEveActiveFlg = false;
			// =活動終了//
			Destroy(goIconColliderOff);
			goIconColliderOff = null;
			suzuChoiceOff();
			StartCoroutine(waitForSuzuUse());
		} else {
			return;
		}
	}

	private IEnumerator waitForSuzuUse()
	{
		// GameinfoScript.bGbMngFlg is false for the 2.5 s sequence: one second of bell animation,
		// one second of fade and shake on goGhostEnc, and a 0.5 s pause before the default line
		// and the arrows return.
		GameinfoScript.bGbMngFlg = false;
		yield return new WaitForSeconds(1.0f);
		
		if ( goSuzuUse.activeInHierarchy ) {
			Destroy(goSuzuUse);
		}
		
		// The ghost fades through its alpha tween and gets a small horizontal shake. It is
		// destroyed a second later if it is still active.
		goGhostEnc.GetComponent<TweenAlpha>().enabled = true;
		iTween.ShakePosition (goGhostEnc, iTween.Hash("x", 0.01f));

		yield return new WaitForSeconds(1.0f);
		if ( goGhostEnc.activeInHierarchy ) {
			Destroy(goGhostEnc);
		}

		yield return new WaitForSeconds(0.5f);

		bcTextBase.enabled = true;
		faceChange(1, 0, "Suzu");
		uisTextDefo.spriteName = "def_serif01";
		
		GameinfoScript.bGbMngFlg = true;
		
		//アイテム使用時メタ切手ボタンを左右に出すのでここで表示しておく
		goFooterBtnLeft.SetActive(true);
		goFooterBtnRight.SetActive(true);
	}

	protected IEnumerator waitForPlayFlashBg( )
	{
		// Flicker effect that callers run with StartCoroutine. The loop runs for i from 0 to 10,
		// giving 11 flashes. Each flash stays on screen for a random 0.01 to 0.03 s and is
		// followed by a gap of the same range, about 0.22 to 0.66 s in total before frame
		// rounding. A new FlashBg instance is created and destroyed on every pass.
		for(int i = 0; i <= 10; i++ ) {
			
			GameObject goFlashBg;
			goFlashBg = Instantiate(Resources.Load("Prefabs/FlashBg")) as GameObject;
			goFlashBg.transform.parent = goPanel.transform;
			goFlashBg.transform.localPosition = new Vector3(0, 0, 0);
			goFlashBg.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			
			yield return new WaitForSeconds( UnityEngine.Random.Range(0.01f, 0.03f) );
			
			Destroy(goFlashBg);
			yield return new WaitForSeconds( UnityEngine.Random.Range(0.01f, 0.03f) );
		}
	}
	
	private void defoGameOverScene()
	{
		// Loss sequence, started from the progress-bar path of baseUpdate. Audio stops, the
		// dialogue clears, and the GameOver panel is spawned over goPanel. The header, the icons
		// and view 7 are hidden, unused assets are released, and the timed part runs in
		// WaitForDefoGameOver.
		audio.Stop();
		charTextReset();
		
		// ゲームオーバーのパネルをだす //
		goPanelDefoGameOver = Instantiate( Resources.Load("Prefabs/GameOver") ) as GameObject;
		goPanelDefoGameOver.transform.parent = goPanel.transform;
		goPanelDefoGameOver.transform.localPosition = new Vector3( 1.0f, 0.0f, 0.0f );
		goPanelDefoGameOver.transform.localScale = new Vector3( 1.01f, 1.01f, 1.0f );
		
		// パネルの不要な背景オフ //
		goHeader.SetActive(false);
		ParentItemIconObj.SetActive(false);
		goPanelView7.SetActive(false);
		
		// アセットのアンロード //
		Resources.UnloadUnusedAssets();
		
		StartCoroutine(WaitForDefoGameOver());
	}
	
	private IEnumerator WaitForDefoGameOver()
	{
		// GameinfoScript.bGbMngFlg stays false until the Button child appears, about 4 s later.
		// The splash uses the same six positions as one bloodScreen layout, 0.1 s apart instead of
		// 0.2, with one random scale between 1.0 and 3.0 per prefab type.
		GameinfoScript.bGbMngFlg = false;
		
		// 血の飛び散りアニメーション開始//
		float bloodScale1 = UnityEngine.Random.Range(1.0f, 3.0f);
		float bloodScale2 = UnityEngine.Random.Range(1.0f, 3.0f);
		float bloodScale3 = UnityEngine.Random.Range(1.0f, 3.0f);
		
		goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-199f, 170f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
	
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(67f, -258f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
	
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-148f, -285f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		
		yield return new WaitForSeconds(0.1f);
		
		goBlood1 = Instantiate(Resources.Load("Prefabs/Ghost/blood1")) as GameObject;
		goBlood1.transform.parent = goBloods.transform;
		goBlood1.transform.localPosition = new Vector3(-39f, 105f, 0f);
		goBlood1.transform.localScale = new Vector3(bloodScale1, bloodScale1, bloodScale1);
	
		yield return new WaitForSeconds(0.1f);
		
		goBlood2 = Instantiate(Resources.Load("Prefabs/Ghost/blood2")) as GameObject;
		goBlood2.transform.parent = goBloods.transform;
		goBlood2.transform.localPosition = new Vector3(-167f, -297f, 0f);
		goBlood2.transform.localScale = new Vector3(bloodScale2, bloodScale2, bloodScale2);
	
		yield return new WaitForSeconds(0.1f);
		
		goBlood3 = Instantiate(Resources.Load("Prefabs/Ghost/blood3")) as GameObject;
		goBlood3.transform.parent = goBloods.transform;
		goBlood3.transform.localPosition = new Vector3(-184f, -97f, 0f);
		goBlood3.transform.localScale = new Vector3(bloodScale3, bloodScale3, bloodScale3);
		
		// 背景暗転開始 - ここから　- //
		goPanelDefoGameOver.transform.FindChild("BlackBg").gameObject.GetComponent<TweenAlpha>().enabled = true;

		// The BlackBg child's alpha tween starts as the last splash lands and runs through this
		// 2.5 s wait. The blood is then removed by tag, the panel's own AudioSource plays and its
		// Text child appears, and the Button child follows one second later.
		yield return new WaitForSeconds(2.5f);
		
		// 血のエフェクト削除 //
		GameObject[] goDestroyTargets = GameObject.FindGameObjectsWithTag("Blood");
		foreach ( GameObject goTarget in goDestroyTargets ) {
			Destroy(goTarget);
		}

		// 音と顔表示 - ここから　-//
		goPanelDefoGameOver.GetComponent<AudioSource>().Play();
		goPanelDefoGameOver.transform.FindChild("Text").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		
		goPanelDefoGameOver.transform.FindChild("Button").gameObject.SetActive(true);
		
		GameinfoScript.bGbMngFlg = true;
	}
	/** ゴーストEvent - ここまで **/





	/***********************************************************************
	 * 全ステージ共通メソッド
	 * 					clearStageSave
	 * 					goTopScene
	 * 					gallareyCommpAsk
	***********************************************************************/
	protected void clearStageSave ()
	{
		// Records the highest cleared stage. If "NowStageNo" exists, "MaxClrStageNo" is raised to
		// it unless it is already higher: a maximum of 3 with a current stage of 5 gives 5, while
		// 7 with 5 stays 7. An absent maximum reads as 0 and is always raised. Without
		// "NowStageNo", the current stage is set to 1 and the maximum is not touched.
		if ( PlayerPrefs.HasKey("NowStageNo") ) {
			Debug.Log("MaxClrStageNo" + PlayerPrefs.GetInt("MaxClrStageNo"));
			Debug.Log("NowStageNo" + PlayerPrefs.GetInt("NowStageNo"));
			if ( PlayerPrefs.GetInt("MaxClrStageNo") <= PlayerPrefs.GetInt("NowStageNo") ) {
				PlayerPrefs.SetInt("MaxClrStageNo", PlayerPrefs.GetInt("NowStageNo") );
			}
		} else {
			PlayerPrefs.SetInt("NowStageNo", 1);
		}
	}

	/** トップシーンへ **/
	protected void goTopScene()
	{
		// Loads the scene by the name "TopScene", so a scene with that name has to be in the
		// build's scene list.
		Application.LoadLevel("TopScene");
	}

	/** ギャラリー全クリア判定 **/
	protected void gallareyCommpAsk()
	{
		// Sets "GalleryAllComp" to 1 once all five gallery keys read 1; an absent key reads as 0
		// and blocks it. Nothing here ever sets the flag back to 0.
		if    ( PlayerPrefs.GetInt("iGalleryNo01") == 1 && PlayerPrefs.GetInt("iGalleryNo02") == 1
			 && PlayerPrefs.GetInt("iGalleryNo03") == 1 && PlayerPrefs.GetInt("iGalleryNo04") == 1
			 && PlayerPrefs.GetInt("iGalleryNo05") == 1 ) {
			PlayerPrefs.SetInt("GalleryAllComp", 1);
		}
	}
}
