/*
 * Holds the stage 2 drawer puzzle on top of GameManager. objAwake runs baseAwake, finds the Shelf
 * in view 5 and the Sister beneath it, and caches the shelf's BoxCollider and UISprite. It then
 * resets the sprite, hides the sister, marks the scene as having a ghost, stores 2 as NowStageNo
 * and enables hints.
 */
using UnityEngine;

public class ViewObj2 : GameManager{

	protected GameObject goShelfInView5;			//引き出しオブジェクト
	protected GameObject goSisterInShelf;			//引き出しの中の姉妹オブジェクト

	protected BoxCollider bcShelfInView5;			//BoxColliderを格納する変数
	protected UISprite uisShelfInView5;				//UISpriteを格納する変数

	protected bool bSisterEveFlg = false;			//引き出しタッチ後の連続処理を防ぐフラグ

    //尾の力バッフ用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	public AudioClip bgmGatyagatya;			//引き出し連打音
	public AudioClip bgmDrawer;				//引き出しゴトッ
	public AudioClip bgmGyaaaa_d;			//幽霊の声変わり

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//引き出し
		this.goShelfInView5 = this.goPanelView5.transform.FindChild("Shelf").gameObject;
		// The sister is looked up under the shelf, not the panel, so hiding the shelf would also
		// hide her.
		this.goSisterInShelf = this.goShelfInView5.transform.FindChild("Sister").gameObject;

		//BoxCollider
		this.bcShelfInView5 = this.goShelfInView5.GetComponent<BoxCollider>();

		//UISprite
		this.uisShelfInView5 = this.goShelfInView5.GetComponent<UISprite>();
		// The sprite is reset by name to this frame each time objAwake runs, whatever the prefab
		// held.
		this.uisShelfInView5.spriteName = "stg02_bg5_hikidashi1";
	
		//引き出しの姉妹は隠しておく（タッチしたら見えるように）
		this.goSisterInShelf.SetActive(false);

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 2);

		// Hints are on from the start of this stage.
		this.bHintOkFlg = true;
    }
}
