/*
 * Holds the stage 5 katashiro drag, haiden door and ema state on top of GameManager. objAwake runs
 * baseAwake, looks up the step and drag katashiro, the chinowa zoom, and the key, door and ema
 * under goZmHaiden. It shows the step katashiro and disables both the sprite and the collider of
 * the drag copy. It shows or hides the saisen-box ema from a gallery value saved in PlayerPrefs.
 * Last it stores 5 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj5 : GameManager{

	protected GameObject goKatashiroOnStep;			//踏み段にある型代
	protected GameObject goDragKatashiro;			//ドラッグする型代

	protected GameObject goZmKeyHaidenShelf;		// 拝殿の鍵
	protected GameObject goZmHaidenShelf;			// 拝殿の扉

	//尾の力バッフ用パーティクル
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

	protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	protected GameObject goZmChinowaUse;			//ズームシーン用茅の輪
	protected GameObject goZmItemDaikichi;			//変更する達磨の小吉オブジェクトフラグ
	protected GameObject goZmEmaInSaisenBox;		//賽銭箱を写小吉の絵馬オブジェクト

	protected int touchDaikichiNo = 0;				//小吉を探していた回数のFlag
	protected bool bDaikichiChangeFlg = false;		//絵馬が変わったかどうかのフラグ
	protected bool bHaidenKeyOpenFlg = false;		//拝殿の鍵を開けたかどうかのフラグ
	protected bool bAubeGetFlg = false;				//赤い紐を入手したかどうかのフラグ

	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads in the same
	/// run. objAwake never resets it.
	/// </summary>
	public static bool bKatashiroGimFlg = false;	//拘束されてるか

	public AudioClip bgmKuji;						//小吉
	public AudioClip bgmUnlock;						//解錠


    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//踏み段にある型代と型代ドラッグ用
		this.goKatashiroOnStep = this.goPanelView1.transform.FindChild("Katashiro").gameObject;
		// The slash path reaches DragKatashiro inside the Panel child of view 4.
		this.goDragKatashiro = this.goPanelView4.transform.FindChild("Panel/DragKatashiro").gameObject;

		//茅の輪ズームシーン
		this.goZmChinowaUse = this.goPanelZoom.transform.FindChild("ZmStg05Tinowa").gameObject;

		//ズームシーンの本殿の扉
		this.goZmKeyHaidenShelf = this.goZmHaiden.transform.FindChild("Key").gameObject;
		this.goZmHaidenShelf = this.goZmHaiden.transform.FindChild("Shelf").gameObject;
		this.goZmEmaInSaisenBox = this.goZmHaiden.transform.FindChild("Ema").gameObject;

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;
	
		//型代つかんでる処理
		this.goKatashiroOnStep.SetActive(true);

		//型代ドラッグが出来ないようにCollider、UISpriteのチェック外す
		this.goDragKatashiro.GetComponent<UISprite>().enabled = false;
		// Disabling the sprite hides the drag katashiro, and disabling its BoxCollider keeps it
		// from receiving touches. The object itself stays active.
		this.goDragKatashiro.GetComponent<BoxCollider>().enabled = false;

		//絵馬の違いに応じて表示非表示の判定
		if(PlayerPrefs.GetInt("iGalleryNo03") == 1){
			// An absent iGalleryNo03 key reads as 0, which shows the ema; only a stored 1 hides
			// it.
			this.goZmEmaInSaisenBox.SetActive(false);
		}else{
			this.goZmEmaInSaisenBox.SetActive(true);
		}

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 5);

		this.bHintOkFlg = true;
    }
}
