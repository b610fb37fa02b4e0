/*
 * Holds the stage 6 window-sister animation state on top of GameManager. objAwake runs baseAwake,
 * finds the Sister and SisterBody objects in view 1, and caches the sister's UISpriteAnimation and
 * TweenAlpha. It then marks a ghost, stores 6 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj6 : GameManager{

	protected GameObject goSisterInView1;			//窓の姉妹
	protected UISpriteAnimation uisaSisterInView1;	//窓の姉妹UISpriteAnimation
	
	protected TweenAlpha twaSisterInView1;			//窓の姉妹低下のTween

	protected GameObject goSisterBodyInView1;		//姉妹の足
    
    // お社集中モード用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	/// <summary>
	/// fSisterAnmTime starts at 0 against a limit of 30.0. objAwake advances neither value.
	/// </summary>
	protected float fSisterAnmTime = 0;					//窓の姉妹カウント変数
	protected float fSisterAnmLimitTime = 30.0f;		//窓の姉妹アニメーション変数

	protected bool bAubeGetFlg = false;				//赤い紐を入手したかどうかのフラグ
	protected bool bSisterEvFlg = false;				//姉妹アニメーション開始のフラグ

	public AudioClip bgmStatusdown;			//ステータスダウン

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトの参照を取る
		this.goSisterInView1 = this.goPanelView1.transform.FindChild("Sister").gameObject;
		this.goSisterBodyInView1 = this.goPanelView1.transform.FindChild("SisterBody").gameObject;
		
		//窓の姉妹のUISpriteAnimationの参照をとる
		this.uisaSisterInView1 = goSisterInView1.GetComponent<UISpriteAnimation>();
		// Both components come from the same Sister object; GetComponent returns null if either is
		// missing.
		this.twaSisterInView1 = goSisterInView1.GetComponent<TweenAlpha>();

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 6);

		// Hints are on for this stage.
		this.bHintOkFlg = true;
    }
}
