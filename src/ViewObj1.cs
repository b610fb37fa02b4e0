/*
 * Holds the stage 1 scene objects and progress flags on top of GameManager. objAwake runs
 * baseAwake first, then finds the zoomed ema child under the inherited goZmEma. It then stores 1
 * as NowStageNo in PlayerPrefs, disables the footer suzu BoxCollider and calls hintOff.
 */
using UnityEngine;

public class ViewObj1 : GameManager{

	protected GameObject goTutorialArrow1;			// 頬ずりの歩き方チュートリアルの矢印
	protected GameObject goTutorialArrow2;			// 頬ずりの歩き方チュートリアルの矢印

	protected GameObject goEmaInZmEma;				// zoomいる絵馬

    protected GameObject goZmItemAube;				// ズームシーン探索リストの赤い紐アイテムオブジェクト

	protected bool bSuzuEncFlg = false;				// 鈴入手したかフラグ
	protected bool bFirstGhostEncFlg = false;		// 幽霊シーン遭遇未経験フラグ
	protected bool bTansuTouchFlg = false;			// 探索ボタンを押したかどうかのフラグ

    protected void objAwake(){

		//各ゲームオブジェクトの設定などはbaseAwakeへ

		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//ズームシーンの絵馬
		goEmaInZmEma = this.goZmEma.transform.FindChild("ZmStg01Ema").gameObject;

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 1);

		//フッターの鈴のBoxColliderは無効にしておく
		this.bcFooterSuzu.enabled = false;

		//ヒントボタンを制御させない
		hintOff();
    	
    }
}
