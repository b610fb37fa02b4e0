/*
 * Holds the stage 9 sister event and ofuda objects on top of GameManager. objAwake runs baseAwake,
 * finds the event scene in view 5, and two ema variants plus an ofuda under goZmEma. It finds two
 * more ofuda under the left-fox and omikuji zooms, and Sister4 in view 7. It shows the first ema
 * variant, hides the second, hides the view 7 sister and the ema ofuda, then marks a ghost, stores
 * 9 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj9 : GameManager{

	protected GameObject goSisterInView7;			// ４姉妹の登場するイベントシーン

	public ParticleSystem pV7Particle;				//パーティクルオブジェクト

	protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト
	
	protected bool bSisterTalkEvntFlg = false;		//お守りが出る姉妹のかわいらしいシーンのフラグ
	
	/// <summary>
	/// Both tap counters start at 0, and bSisterTalkEvntFlg starts false.
	/// </summary>
	protected int iTouchSisterNo = 0;				//姉妹にタップ処理が2回されないようにするのと
	protected int iTouchSuzuNo = 0;					//鈴が連続で反応しないようにするNoフラグ

	protected GameObject goZmSisterInEma;			//ズームシーン探索リスト入手直後で姉妹が見切れたものが見える方の絵馬
	protected GameObject goZmSuzuInEma;				//ズームシーン探索リスト入手を待ってやる姉妹＋鈴が映るほうの絵馬

	protected GameObject goZmOfuda3InEma;			//ずっと初めから隠しておいてお守り文字が入ってないものがズームシーン探索リストに入ったらONするもの
	protected GameObject goZmOfuda1InFoxLeft;		//ズームシーン探索リストに入ってるやつでイベント終了で点灯するもの
	protected GameObject goZmOfuda2InOmikuji;		//ズームシーン探索リストに入ってるやつでイベント終了で点灯するもの

	protected GameObject goEventSceneInTyozu;		//ズームシーン探索リストに入ってるやつでタップするとでるイベントシーン

	protected GameObject goLineEf;					//カレンダーのクリア時エフェクト

    public AudioClip bgmMystery;					// 推測
	public AudioClip bgmIron;

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//ズーム用のイベントシーンのオブジェクト
		this.goEventSceneInTyozu = this.goPanelView5.transform.FindChild("ZmStg09Event").gameObject;

		//ズーム用の姉妹付き絵馬
		this.goZmSisterInEma = this.goZmEma.transform.FindChild("ZmStg09Ema").gameObject;
		// The two ema variants are both children of goZmEma; objAwake shows ZmStg09Ema and hides
		// ZmStg09Ema2, so only one is visible at a time.
		this.goZmSuzuInEma = this.goZmEma.transform.FindChild("ZmStg09Ema2").gameObject;

		//ズーム用のお守りのオブジェクト3つ
		this.goZmOfuda3InEma = this.goZmEma.transform.FindChild("ZmStg09OfudaEma").gameObject;
		// These two ofuda are found under other zoom parents, the left fox and the omikuji, so
		// they stay as they are in the scene, unlike the ema ofuda that objAwake hides.
		this.goZmOfuda1InFoxLeft = this.goZmLeftFox.transform.FindChild("ZmStg09OfudaFoxLeft").gameObject;
		this.goZmOfuda2InOmikuji = this.goZmOmikuji.transform.FindChild("ZmStg09OfudaOmikuji").gameObject;

		//inView7にある姉妹の登場するイベントシーン
		this.goSisterInView7 = this.goPanelView7.transform.FindChild("Sister4").gameObject;
		
		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//ズームの姉妹おまもり（絵馬の中の処理）
		this.goZmSisterInEma.SetActive(true);
		this.goZmSuzuInEma.SetActive(false);

		//inView7の姉妹は隠しておく
		this.goSisterInView7.SetActive(false);

		//ズーム用の絵馬の右下付近に出るお守りのオブジェクト
		this.goZmOfuda3InEma.SetActive(false);

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 9);
    	
		// Hints are enabled after the visibility setup above.
		this.bHintOkFlg = true;
    }
}
