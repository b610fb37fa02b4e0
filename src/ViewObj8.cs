/*
 * Holds the stage 8 stone-fragment and puzzle-piece state on top of GameManager. objAwake runs
 * baseAwake, finds hahen1 in view 2 and hahen2 in view 3, and the water-basin zoom under
 * goPanelZoom. Under that zoom it finds the text panel and its base and text, plus the Pzl05 and
 * Pzl10 pieces. It caches the text sprite, marks a ghost, stores 8 as NowStageNo and enables
 * hints.
 */
using UnityEngine;

public class ViewObj8 : GameManager{

	protected GameObject goHahen1;					//最初の墓碑
	protected GameObject goHahen2;					//おわり墓碑
	protected GameObject goZmMizuguchi;				//供えた拝殿のズームオブジェクト

	protected GameObject goTextPanel2;				//テキスト３
	protected GameObject goTextPanel2Text;			//テキスト３
	protected GameObject goTextPanel2Base;			//テキスト３の乗っかる土台
	
	//尾の力バッフ用
    public ParticleSystem pV7Particle;				//パーティクルオブジェクト

	protected GameObject goZmPzlPeace5;				//一個目のパズルのピース
	protected GameObject goZmPzlPeace10;			//二個目のパズルのピース

    protected GameObject goZmItemAube;				//ズームシーン探索リストで最初に表示させている赤い紐アイテムオブジェクト

	protected UISprite uisTextPanel2Text;			//テキストパネル２のUISprite用

	/// <summary>
	/// Starts at 7, while iCorrectPieceNum starts at 0.
	/// </summary>
	protected int iPieceNum = 7;					//パズルのピースの数、とりあえず７で作っておく
	protected int iCorrectPieceNum = 0;				//正解のパズルのピース判定用変数

	/// <summary>
	/// With no initializer, this int field starts at 0.
	/// </summary>
	protected int commentTouchNo;					//マネジャーのコメントをタップした数

	protected bool bStone5SetFlg = false;			//ズームでパズル５を置いたかどうかのフラグ
	protected bool bStone10SetFlg = false;			//ズームでパズル１０を置いたかどうかのフラグ

	public AudioClip bgmPuzzle;						//穴埋め

    protected void objAwake(){
		
		//各ゲームオブジェクトの設定などはbaseAwakeへ
		
		//各シーンのUIとSceneIDをGameManager(継承元)へ渡す
		baseAwake();

		//このシーンでのみ使うゲームオブジェクトはここで設定する

		//墓碑
		this.goHahen1 = this.goPanelView2.transform.FindChild("hahen1").gameObject;
		this.goHahen2 = this.goPanelView3.transform.FindChild("hahen2").gameObject;

		//住居おとしのズーム
		this.goZmMizuguchi = this.goPanelZoom.transform.FindChild("ZmStg08Tyouzu").gameObject;

		//住居おとしのズームのテキストオブジェクト
		this.goTextPanel2 = this.goZmMizuguchi.transform.FindChild("TextAreaOpen").gameObject;
		// The text object is two levels down, at TextBase/Text_Change; goTextPanel2Base then
		// resolves the TextBase level itself.
		this.goTextPanel2Text = this.goTextPanel2.transform.FindChild("TextBase/Text_Change").gameObject;
		this.goTextPanel2Base = this.goTextPanel2.transform.FindChild("TextBase").gameObject;

		//ズーム上で添えるピースのオブジェクト
		this.goZmPzlPeace5 = this.goZmMizuguchi.transform.FindChild("Pzl05").gameObject;
		// Only the Pzl05 and Pzl10 pieces are looked up, matching the two set flags below, which
		// both start false.
		this.goZmPzlPeace10 = this.goZmMizuguchi.transform.FindChild("Pzl10").gameObject;

		//テキストを差し替えるUISprite
		this.uisTextPanel2Text = this.goTextPanel2Text.GetComponent<UISprite>();

		//このシーンでは幽霊が出る
		this.bGhostEncountInSceneFlg = true;

		//NowStageNoをPlayerPrefsへ設定する
		PlayerPrefs.SetInt("NowStageNo", 8);

		// Hints are enabled for this stage.
		this.bHintOkFlg = true;
    }
}
