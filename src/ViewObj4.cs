/*
 * Holds the stage 4 objects and flags on top of GameManager. objAwake runs baseAwake, finds the
 * rope and sister under goZmHaiden, Sister3 in view 7, the cloth torii under goZmToriiToro and the
 * LightOn object in view 2. It hides the view 7 sister, the cloth torii and the light. It then
 * marks a ghost, stores 4 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj4 : GameManager{

	protected GameObject goNawa;					//黄変した縄
	protected GameObject goSister;					//鈴を触る姉妹
	
	/// <summary>
	/// Sister3 in view 7 is a separate object from goSister in the haiden zoom, and it starts
	/// hidden.
	/// </summary>
	protected GameObject goSisterInView7;			// 鈴を取る姉妹

    //もやっとパーティクル用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

	protected GameObject goLightOn;					//ライトONのオブジェクト

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	protected GameObject goHuroshiki;				//布の鳥居（布の鳥居のボタンを押した時の反応オブジェクト）

	/// <summary>
	/// Starts at 0, and all four flags below start false.
	/// </summary>
	protected int iNawaTouchNo = 0;					//黄変した縄の調べた回数

	protected bool bSisterEventCompFlg = false;		//姉妹にタッチ後のフラグ
	protected bool bToroSuzuUseFlg = false;			//布の鳥居のボタン押した後のフラグ
	protected bool bLightOnFlg = false;				//ライトONにしたかのフラグ
	protected bool bAubeGetFlg = false;				//赤い紐を取ったかのフラグ

	public AudioClip bgmGyaaaaa_d;			//幽霊悲鳴
	public AudioClip bgmMatch;				//マッチ

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//ズーム先の縄
		this.goNawa = this.goZmHaiden.transform.FindChild("nawa").gameObject;

		//ズーム先の姉妹
		this.goSister = this.goZmHaiden.transform.FindChild("Sister").gameObject;

		//inView7の姉妹
		this.goSisterInView7 = this.goPanelView7.transform.FindChild("Sister3").gameObject;

		//布の鳥居
		this.goHuroshiki = this.goZmToriiToro.transform.FindChild("ZmStg04ToriiObj").gameObject;

		//ズームシーンのライトON状態
		this.goLightOn = this.goPanelView2.transform.FindChild("LightOn").gameObject;

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//inView7の姉妹を隠しておく
		this.goSisterInView7.SetActive(false);

		//ズームシーンの布の鳥居はOFF
		this.goHuroshiki.SetActive(false);

		//ズームシーンのライトONを非表示
		this.goLightOn.SetActive(false);

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 4);

		// Hints are enabled after the hidden-object setup above.
		this.bHintOkFlg = true;

    }
}
