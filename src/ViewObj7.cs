/*
 * Holds the stage 7 fox-and-offering puzzle on top of GameManager: left and right fox objects,
 * cached ear sprites, four ear tap counters with matching correct flags, and offering-name
 * strings. objAwake runs baseAwake, then looks up the memo, the offering haiden with its Age2 to
 * Age5 children, the OverRay3 overlay and each fox's parts. It caches the four ear UISprites,
 * marks a ghost, and shows or hides view 2's EmaTouch from a gallery value saved in PlayerPrefs.
 * Last it stores 7 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj7 : GameManager{
	protected GameObject goMemoInView6;				//猫のお年賀の右ページ

	//尾の力バッフ用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	protected GameObject goZmOsonaeHaiden;			//供えた拝殿のズームオブジェクト
	protected GameObject goZmBg3;					//供えた拝殿の閉じた瞼オブジェクト

	protected GameObject goZmAge2;					//ズームシーン探索リストの写真オブジェクト
	protected GameObject goZmAge3;					//ズームシーン探索リストのカタシロのマーカー写真オブジェクト
	protected GameObject goZmAge4;					//ズームシーン探索リストの稲荷おみくじミニ版の写真オブジェクト
	protected GameObject goZmAge5;					//Zoomその５、変更のぞく

	protected GameObject goLeftFoxEye;				//ズームの左狐の目のオブジェクト
	protected GameObject goLeftAge;					//ズームの左狐のお供え物オブジェクト
	protected GameObject goLeftFoxEarLeft;			//ズームの左狐の左耳
	protected GameObject goLeftFoxEarRight;			//ズームの左狐の右耳
	
	protected GameObject goRightFoxEye;				//ズームの右狐の目のオブジェクト
	protected GameObject goRightAge;				//ズームの右狐のお供え物オブジェクト
	protected GameObject goRightFoxEarLeft;			//ズームの右狐の左耳
	protected GameObject goRightFoxEarRight;		//ズームの右狐の右耳
	
	protected UISprite uisLeftFoxEarLeft;			//ズームの左狐の左耳
	protected UISprite uisLeftFoxEarRight;			//ズームの左狐の右耳
	
	protected UISprite uisRightFoxEarLeft;			//ズームの右狐の左耳
	protected UISprite uisRightFoxEarRight;			//ズームの右狐の右耳


	/// <summary>
	/// String fields with no initializer start as null until an offering name is stored.
	/// </summary>
	protected string sLeftOsonaeAgeName;			//供えた左狐の名前保存用
	protected string sRightOsonaeAgeName;			//供えた右狐の名前保存用

	/// <summary>
	/// Starts at 1, while the four ear tap counters below start at 0.
	/// </summary>
	protected int ageGetNo = 1;						//備え物ナンバー
	
	protected int LeftFoxEarLeftTouchNo = 0;		//ズームの左狐の左耳のタッチ回数変数
	protected int LeftFoxEarRightTouchNo = 0;		//ズームの左狐の右耳のタッチ回数変数
	protected int RightFoxEarLeftTouchNo = 0;		//ズームの右狐の左耳のタッチ回数変数
	protected int RightFoxEarRightTouchNo = 0;		//ズームの右狐の右耳のタッチ回数変数

	/// <summary>
	/// Both eye flags start true, but every ear flag starts false, so no ear counts as correct at
	/// first.
	/// </summary>
	protected bool bLeftFoxEyeOpenFlg = true;		//ズームの左狐の目を開けたかかどうかのフラグ
	protected bool bRightFoxEyeOpenFlg = true;		//ズームの右狐の目を開けたかかどうかのフラグ

	protected bool bLeftFoxEarLeftFlg = false;		//ズームの左狐の左耳が正解かどうかのフラグ
	protected bool bLeftFoxEarRightFlg = false;		//ズームの左狐の右耳が正解かどうかのフラグ
	protected bool bRightFoxEarLeftFlg = false;		//ズームの右狐の左耳が正解かどうかのフラグ
	protected bool bRightFoxEarRightFlg = false;	//ズームの右狐の右耳が正解かどうかのフラグ

	protected bool bFoxCompFlg = false;				//最後の狐クリアフラグ

	public AudioClip bgmFox;						//省略項目探すてるやつ

	public AudioClip bgmMystery;					// 推測
	public AudioClip bgmIron;


    protected void objAwake(){

		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//猫のお年賀のメモ
		this.goMemoInView6 = this.goPanelView6.transform.FindChild("Memo").gameObject;

		//供えた拝殿
		this.goZmOsonaeHaiden = this.goPanelZoom.transform.FindChild("ZmStg07Age").gameObject;
		// Only Age2 to Age5 are looked up here; all four are children of the offering haiden zoom.
		this.goZmAge2 = this.goZmOsonaeHaiden.transform.FindChild("Age2").gameObject;
		this.goZmAge3 = this.goZmOsonaeHaiden.transform.FindChild("Age3").gameObject;
		this.goZmAge4 = this.goZmOsonaeHaiden.transform.FindChild("Age4").gameObject;
		this.goZmAge5 = this.goZmOsonaeHaiden.transform.FindChild("Age5").gameObject;
		// OverRay3 sits directly under goPanelZoom, not under the offering haiden.
		this.goZmBg3 = this.goPanelZoom.transform.FindChild("OverRay3").gameObject;

		//ズーム用の狐のオブジェクト左右どちらのも
		this.goLeftFoxEye = this.goZmLeftFox.transform.FindChild("Eye").gameObject;
		this.goLeftAge = this.goZmLeftFox.transform.FindChild("Age").gameObject;
		this.goLeftFoxEarLeft = this.goZmLeftFox.transform.FindChild("EarLeftChange").gameObject;
		this.goLeftFoxEarRight = this.goZmLeftFox.transform.FindChild("EarRightChange").gameObject;
		
		this.goRightFoxEye = this.goZmRightFox.transform.FindChild("Eye").gameObject;
		this.goRightAge = this.goZmRightFox.transform.FindChild("Age").gameObject;
		this.goRightFoxEarLeft = this.goZmRightFox.transform.FindChild("EarLeftChange").gameObject;
		this.goRightFoxEarRight = this.goZmRightFox.transform.FindChild("EarRightChange").gameObject;

		//ズーム用のUISpriteはよく使うのでこちらも保持する
		this.uisLeftFoxEarLeft = this.goLeftFoxEarLeft.GetComponent<UISprite>();
		this.uisLeftFoxEarRight = this.goLeftFoxEarRight.GetComponent<UISprite>();

		this.uisRightFoxEarLeft = this.goRightFoxEarLeft.GetComponent<UISprite>();
		this.uisRightFoxEarRight = this.goRightFoxEarRight.GetComponent<UISprite>();
		
		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//ズーム用の絵馬の表示判定
		if(PlayerPrefs.GetInt("iGalleryNo04") == 1){
			// Both branches look up EmaTouch in view 2. A stored 1 hides it, and any other value,
			// including the 0 read for an absent key, shows it.
			this.goPanelView2.transform.FindChild("EmaTouch").gameObject.SetActive(false);
		}else{
			this.goPanelView2.transform.FindChild("EmaTouch").gameObject.SetActive(true);
		}

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 7);

		// Hints are enabled once the fox and ema setup is done.
		this.bHintOkFlg = true;
    }
}
