/*
 * Holds the stage 3 objects, counters and flags on top of GameManager. objAwake runs baseAwake,
 * finds the haiden key and door under goZmHaiden and the used ema in view 3. It then marks the
 * scene as having a ghost and shows or hides that ema from a gallery value saved in PlayerPrefs.
 * Last it stores 3 as NowStageNo and enables hints.
 */
using UnityEngine;

public class ViewObj3 : GameManager{

	//尾の力バッフ用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

	protected GameObject goEmaInView3;				//使用済絵馬

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト
	
	//ズームシーン探索リストに入れる達磨の小吉の表示位置を変える用
	protected GameObject goZmItemDaikichi;
	
	protected GameObject goZmKeyHaidenShelf;		// 拝殿の鍵
	protected GameObject goZmHaidenShelf;			// 拝殿の扉

	/// <summary>
	/// Starts at 0, and both flags below start false.
	/// </summary>
	protected int touchDaikichiNo = 0;				//小吉を探していた回数のFlag
	protected bool bDaikichiChangeFlg = false;		//小吉が入手リストに入ったか（小吉からおみくじへ）のフラグ
	protected bool bHaidenKeyOpenFlg = false;		//拝殿の鍵を開けたかどうかのフラグ

	public AudioClip bgmKuji;						//小吉
	public AudioClip bgmUnlock;						//解錠

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//ズームシーンの本殿の扉
		this.goZmKeyHaidenShelf = this.goZmHaiden.transform.FindChild("Key").gameObject;
		this.goZmHaidenShelf = this.goZmHaiden.transform.FindChild("Shelf").gameObject;

		//使用済み絵馬
		this.goEmaInView3 = this.goPanelView3.transform.FindChild("Ema2").gameObject;

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//絵馬の違いに応じて表示非表示の判定
		if(PlayerPrefs.GetInt("iGalleryNo02") == 1){
			// PlayerPrefs.GetInt returns 0 for an absent key, so on first play iGalleryNo02 reads
			// 0 and the ema is shown; only a stored 1 hides it.
			this.goEmaInView3.SetActive(false);
		}else{
			this.goEmaInView3.SetActive(true);
		}

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 3);

		this.bHintOkFlg = true;
    }
}
