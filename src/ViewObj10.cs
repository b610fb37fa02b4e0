/*
 * Holds the stage 10 state on top of GameManager: six torii fires, each with its own tap counter
 * and correct flag, plus the sisters in view 7, the end-scene panels and the sound clips. objAwake
 * runs baseAwake first, then resolves each object by child name under the inherited panel and zoom
 * references. It hides every fire, the arrow and the broken katashiro, and shows the four standing
 * sisters in place of the downed ones. Unlike stages 2 to 9, which set bGhostEncountInSceneFlg to
 * true, this stage starts it false. It stores 10 as NowStageNo and turns hints on.
 */
using UnityEngine;

public class ViewObj10 : GameManager{

	/// <summary>
	/// The six fire objects line up by number with touchFire1No to touchFire6No and bCorrectFire1
	/// to bCorrectFire6, so a change to one fire means changing its counter and flag too.
	/// </summary>
	protected GameObject goToriiFire1;				//鳥居の火１
	protected GameObject goToriiFire2;				//鳥居の火２
	protected GameObject goToriiFire3;				//鳥居の火３
	protected GameObject goToriiFire4;				//鳥居の火４
	protected GameObject goToriiFire5;				//鳥居の火５
	protected GameObject goToriiFire6;				//鳥居の火６

	protected GameObject goMemoTorii1InView1;		//同梱資料１の鳥居
	protected GameObject goMemoTorii2InView5;		//同梱資料２の鳥居

	protected GameObject goKatashiroBreakInView2;	//壊れた型代
	
	protected GameObject goDownSistersInView7;		// 倒れた姉妹
	protected GameObject goSister1InView7;			// 姉妹その１
	protected GameObject goSister2InView7;			// 姉妹その２
	protected GameObject goSister3InView7;			// 姉妹その３
	protected GameObject goSister4InView7;			// 姉妹その４
	protected GameObject goStoneComment;			// 石のコメント

	protected GameObject goYesBtn;					// ゲームオーバー時の「リトライ」ボタンオブジェクト
	protected GameObject goNoBtn;					// ゲームオーバー時の「タイトル」ボタンオブジェクト

	protected GameObject goPanelGameOver;			// ゲームオーバー時パネル
	protected GameObject goPanelHappyEnd;			// ハッピーエンド時パネル
	protected GameObject goSisterKatashiro;			// エンドシーンの型代

    /// <summary>
    /// A public field is serialized by Unity, so this particle system is normally assigned in the
    /// Inspector and not in objAwake.
    /// </summary>
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	protected GameObject goArrowGetScene;			//枚方への行く先指さし矢印

	protected GameObject goLineEf;					//カレンダーのクリア時エフェクト

	/// <summary>
	/// Every counter starts at 0 and every correct flag starts at false, so the puzzle always
	/// begins unsolved when the component is created.
	/// </summary>
	protected int touchFire1No = 0;					//鳥居の火１タッチカウント変数
	protected int touchFire2No = 0;					//鳥居の火２タッチカウント変数
	protected int touchFire3No = 0;					//鳥居の火３タッチカウント変数
	protected int touchFire4No = 0;					//鳥居の火４タッチカウント変数
	protected int touchFire5No = 0;					//鳥居の火５タッチカウント変数
	protected int touchFire6No = 0;					//鳥居の火６タッチカウント変数

	protected bool bCorrectFire1 = false;			//鳥居の火１正解フラグ
	protected bool bCorrectFire2 = false;			//鳥居の火２正解フラグ
	protected bool bCorrectFire3 = false;			//鳥居の火３正解フラグ
	protected bool bCorrectFire4 = false;			//鳥居の火４正解フラグ
	protected bool bCorrectFire5 = false;			//鳥居の火５正解フラグ
	protected bool bCorrectFire6 = false;			//鳥居の火６正解フラグ

	/// <summary>
	/// Starts false and is separate from the six per-fire flags; nothing in objAwake derives it
	/// from them.
	/// </summary>
	protected bool bCorrectAllFireFlg = false;		//鳥居正解フラグ（３桁）
	protected bool bLastEveStartFlg = false;		//最後のイベント開始フラグ

	protected bool bLastGhostAttackFlg = false;		//最後イベント開始後の幽霊暴れさせるかどうかのフラグ
	protected bool bFireActiveFlg = false;			//正解後動かせない用

	protected bool bSerif40Flg = false;				//最後のイベント開始後の姉妹ヒント文出してる最中フラグ

    /// <summary>
    /// Starts at 1, so a single completed ghost tap meets the count unless another value is
    /// assigned.
    /// </summary>
    protected int iEndGhostTouchComp = 1;			//終了時に幽霊タップフラグを何回で完了にさせる変数

	/// <summary>
	/// The public AudioClip fields are Inspector-assigned like the particle system; a clip left
	/// unassigned stays null.
	/// </summary>
	public AudioClip bgmHonoo;			//試す所、予備
	public AudioClip bgmIwa;			//石
	public AudioClip bgmBusu;			//busu
	public AudioClip bgmKatashiro;		//型代
	public AudioClip bgmWaku;
	public AudioClip bgmIron;
	public AudioClip bgmYumi02;			//弓２
	public AudioClip bgmWind;			//風
	public AudioClip bgmOnryou;			//私は・・・のイベント時のサウンド
	public AudioClip bgmOnryou2;		//幽霊に憑依されているときのサウンド
	public AudioClip bgmMystery;		//推測
    // Use this for initialization
    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//同梱資料１の鳥居
		this.goMemoTorii1InView1 = this.goPanelView1.transform.FindChild("MemoTorii1").gameObject;

		//同梱資料２の鳥居
		this.goMemoTorii2InView5 = this.goPanelView5.transform.FindChild("MemoTorii2").gameObject;

		//壊れた方代
		this.goKatashiroBreakInView2 = this.goPanelView2.transform.FindChild("KatashiroBreak").gameObject;

		//火種の数字オブジェクト
		this.goToriiFire1 = this.goPanelView2.transform.FindChild("Fire/1").gameObject;
		// FindChild accepts a slash path, so "Fire/2" is the child named 2 under Fire in view 2. A
		// missing path returns null, and reading .gameObject on it throws.
		this.goToriiFire2 = this.goPanelView2.transform.FindChild("Fire/2").gameObject;
		this.goToriiFire3 = this.goPanelView2.transform.FindChild("Fire/3").gameObject;
		this.goToriiFire4 = this.goPanelView2.transform.FindChild("Fire/4").gameObject;
		this.goToriiFire5 = this.goPanelView2.transform.FindChild("Fire/5").gameObject;
		this.goToriiFire6 = this.goPanelView2.transform.FindChild("Fire/6").gameObject;

		//倒れた姉妹
		this.goDownSistersInView7 = this.goPanelView7.transform.FindChild("SisterDown").gameObject;

		//三つ輪の姉妹
		this.goSister1InView7 = this.goPanelView7.transform.FindChild("Sister1").gameObject;
		this.goSister2InView7 = this.goPanelView7.transform.FindChild("Sister2").gameObject;
		this.goSister3InView7 = this.goPanelView7.transform.FindChild("Sister3").gameObject;
		this.goSister4InView7 = this.goPanelView7.transform.FindChild("Sister4").gameObject;
		this.goStoneComment = this.goPanelView7.transform.FindChild("StoneComment").gameObject;

		//枚方の矢印
		this.goArrowGetScene = this.goPanelView2.transform.FindChild("Arrow").gameObject;

		//最初は幽霊はいない
		this.bGhostEncountInSceneFlg = false;

		//火オブジェクトはOFF
		this.goToriiFire1.SetActive(false);
		// All six fires start hidden, so the fire puzzle shows nothing until later code activates
		// them.
		this.goToriiFire2.SetActive(false);
		this.goToriiFire3.SetActive(false);
		this.goToriiFire4.SetActive(false);
		this.goToriiFire5.SetActive(false);
		this.goToriiFire6.SetActive(false);

		this.goArrowGetScene.SetActive(false);

		//壊れた型代は隠しておく
		this.goKatashiroBreakInView2.SetActive(false);

		//姉妹倒れ
		this.goDownSistersInView7.SetActive(false);
		// The downed-sisters object is hidden while the four standing sisters are shown, so the
		// two states start out exclusive.
		this.goSister1InView7.SetActive(true);
		this.goSister2InView7.SetActive(true);
		this.goSister3InView7.SetActive(true);
		this.goSister4InView7.SetActive(true);
	
		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 10);

		// Hints are enabled for this stage, unlike stage 1, which calls hintOff instead.
		this.bHintOkFlg = true;
    }
		
}
