/*
 * Holds the shared state for a stage scene: many protected references into a UI hierarchy rooted
 * at goPanel, plus item flags, counters, tuning values and sound clips. baseObjAwake fills most of
 * the references by walking fixed child paths under goPanel. It then caches the UISprite,
 * GameButtonManager, BoxCollider, TweenPosition, UISpriteAnimation and UISlider components found
 * on them. goPanel must be assigned before baseObjAwake runs, because every lookup starts from it.
 * Many fields, such as the item, icon, ghost, fog and help-panel references, are not set by
 * baseObjAwake and keep their defaults after it returns.
 */
using UnityEngine;

public class GameManagerObj : MonoBehaviour
{
	protected bool bItemGetFlg1 = false;
	protected bool bItemGetFlg2 = false;
	protected bool bItemGetFlg3 = false;
	protected bool bItemGetFlg4 = false;
	protected bool bIsZoom = false;
	protected bool bIsText = false;

	//クロック関係
	protected int clockHour;
	protected int clockMinute;
	protected System.DateTime clockNowDt;
	protected int clockSecretNumber;
	protected string strClockHour;
	protected string strClockMinute;
	protected string strClockTime;
	/// <summary>
	/// Static, so one count is shared by every GameManagerObj and keeps its value across scene
	/// loads; baseObjAwake does not touch it.
	/// </summary>
	public static int clockInstances = 0;

	//DestroyばらまくGameobject配列
	public GameObject[] destroyObjs;
	
	
	///パネル
	public GameObject goPanel;
	
	//ヒント
	protected GameObject goHint;
	protected GameObject goHintImg;
	protected UISprite uisHintImg;
	protected GameButtonManager gbmHint;
	
	//イントロ
	protected GameObject goIntro;
	protected GameObject goStageName;
	protected UISprite uisStageName;
	
	///ヘルプPanel
	protected GameObject goHelpPanel;
	protected GameObject goHintPanel;
	protected GameObject goHintText;
	protected UISprite uisHintText;
	
	//血
	protected GameObject goBloods;
	public GameObject[] goDestoroyBloods;
	//おみくじ
	protected GameObject goOmikujiInZmOmikuji;
	
	//えま
	protected GameObject goEmaget;
	
	//Footer左ボタン
	protected GameObject goFooter;
	protected GameObject goFooterBtnLeft;
	protected BoxCollider bcFooterBtnLeft;
	protected GameButtonManager gbmFooterBtnLeft;
	protected GameObject goFooterBtnLeftImg;
	protected UISprite uisFooterBtnLeftImg;
	
	//Footer右ボタン
	protected GameObject goFooterBtnRight;
	protected BoxCollider bcFooterBtnRight;
	protected GameButtonManager gbmFooterBtnRight;
	protected GameObject goFooterBtnRightImg;
	protected UISprite uisFooterBtnRightImg;
	
	//幽霊のみ、すずを鳴らせる状態enable
	protected GameObject goFooterSuzu;
	protected BoxCollider bcFooterSuzu;
	protected GameButtonManager gbmFooterSuzu;
	protected GameObject goFooterSuzuImg;
	protected UISprite uisFooterSuzuImg;
	
	//すずのアイテム選択画像
	protected GameObject goItemChoiceSuzu;
	
	//すずのぼんやり
	protected GameObject goFooterSuzuBg;
	protected UISprite uisFooterSuzuBg;
	
	//場面転換矢印
	protected GameObject goAttackArrow;

	//progressbar
	protected GameObject goProgressBar;
	protected UISlider uislProgressBar;
	
	protected GameObject goPanelDefoGameOver;
	protected GameObject goNoButton1;
	protected GameObject goNoButton2;
	protected GameObject goNoButton3;
	protected GameObject goNoButton4;
	protected UISprite uisNoButton1;
	protected UISprite uisNoButton2;
	protected UISprite uisNoButton3;
	protected UISprite uisNoButton4;
	protected GameObject goPanelView1;
	protected GameObject goPanelView2;
	protected GameObject goPanelView3;
	protected GameObject goPanelView4;
	protected GameObject goPanelView5;
	protected GameObject goPanelView6;
	protected GameObject goPanelView7;
	
	//全体（ズーム系）
	protected GameObject goPanelZoom;
	
	//ヘッダー
	protected GameObject goHeader;
	protected GameObject goHeaderHint;
	protected GameObject goHeaderHome;
	protected GameObject goItemChoiceBg1;
	protected GameObject goItemChoiceBg2;
	protected GameObject goItemChoiceBg3;
	protected GameObject goItemChoiceBg4;
	
	//ズームエリア
	protected GameObject goZmEma;
	protected GameObject goZmLeftFox;
	protected GameObject goZmRightFox;
	protected GameObject goZmHaiden;
	protected GameObject goZmOmikuji;
	protected GameObject goZmTyozuUse;
	protected GameObject goZmToriiToro;
	
	///item
	protected GameObject ParentItemIconObj;
	/// <summary>
	/// Public but hidden from the Inspector; baseObjAwake overwrites it with the "Zoom/ZmItem"
	/// child, so any serialized value is replaced.
	/// </summary>
	[HideInInspector]
	public GameObject ParentZmItemObj;
	
	//アイテム1
	protected bool item1GetFlg = false;
	protected bool itemChoiceItem1Flg = false;
	protected GameObject item1Obj;
	protected GameObject item1IconObj;
	protected GameButtonManager item1IconGbm;
	
	//アイテム2
	protected bool item2GetFlg = false;
	protected bool itemChoiceItem2Flg = false;
	protected GameObject item2Obj;
	protected GameObject item2IconObj;
	protected GameButtonManager item2IconGbm;
	
	//アイテム3
	protected bool item3GetFlg = false;
	protected bool itemChoiceItem3Flg = false;
	protected GameObject item3Obj;
	protected GameObject item3IconObj;
	protected GameButtonManager item3IconGbm;
	
	//アイテム4
	protected bool item4GetFlg = false;
	protected bool itemChoiceItem4Flg = false;
	protected GameObject item4Obj;
	protected GameObject item4IconObj;
	protected GameButtonManager item4IconGbm;
	
	//アイテムアイコン
	protected GameObject goIconOmikuji;
	protected GameObject goIconKuji;
	protected GameObject goIconMatch;
	protected GameObject goIconKatashiro;
	protected GameObject goIconAge2;
	protected GameObject goIconAge3;
	protected GameObject goIconAge4;
	protected GameObject goIconAge5;
	protected GameObject goIconMemo;
	protected GameObject goIconStone5;
	protected GameObject goIconStone10;
	protected GameObject goIconOfuda1;
	protected GameObject goIconOfuda2;
	protected GameObject goIconOfuda3;
	protected GameObject goIconKatashiroBreak;
	protected GameObject goIconMemoTorii1;
	protected GameObject goIconMemoTorii2;
	protected GameObject goIconDaikichi;
	protected GameObject goIconColliderOff;
	protected GameButtonManager gbmIconOmikuji;
	protected GameButtonManager gbmIconKuji;
	protected GameButtonManager gbmIconMatch;
	protected GameButtonManager gbmIconKatashiro;
	protected GameButtonManager gbmIconAge2;
	protected GameButtonManager gbmIconAge3;
	protected GameButtonManager gbmIconAge4;
	protected GameButtonManager gbmIconAge5;
	protected GameButtonManager gbmIconMemo;
	protected GameButtonManager gbmIconStone5;
	protected GameButtonManager gbmIconStone10;
	protected GameButtonManager gbmIconOfuda1;
	protected GameButtonManager gbmIconOfuda2;
	protected GameButtonManager gbmIconOfuda3;
	protected GameButtonManager gbmIconKatashiroBreak;
	protected GameButtonManager gbmIconMemoTorii1;
	protected GameButtonManager gbmIconMemoTorii2;
	protected GameButtonManager gbmIconDaikichi;
	
	//ズームアイテム
	protected GameObject goZmItemOmikuji;
	protected GameObject goZmItemKuji;
	protected GameObject goZmItemMatch;
	protected GameObject goZmItemKatashiro;
	protected GameObject goZmItemAge2;
	protected GameObject goZmItemAge3;
	protected GameObject goZmItemAge4;
	protected GameObject goZmItemAge5;
	protected GameObject goZmItemMemo;
	protected GameObject goZmItemStone5;
	protected GameObject goZmItemStone10;
	protected GameObject goZmItemOfuda1;
	protected GameObject goZmItemOfuda2;
	protected GameObject goZmItemOfuda3;
	protected GameObject goZmItemKatashiroBreak;
	protected GameObject goZmItemMemoTorii1;
	protected GameObject goZmItemMemoTorii2;
	protected GameObject goZmItemEma;
	protected GameObject goZmItem1;
	protected GameObject goZmItem2;
	protected GameObject goZmItem3;
	protected GameObject goZmItem4;
	protected GameObject goZmItem5;
	protected GameObject goZmItem6;
	
	
	//取得アイテムフラグ
	protected bool bItemGetOmikujiFlg;
	protected bool bItemGetKujiFlg;
	protected bool bItemGetMatchFlg;
	protected bool bItemGetKatashiroFlg;
	protected bool bItemGetAge2Flg;
	protected bool bItemGetAge3Flg;
	protected bool bItemGetAge4Flg;
	protected bool bItemGetAge5Flg;
	protected bool bItemGetMemoFlg;
	protected bool bItemGetStone5Flg;
	protected bool bItemGetStone10Flg;
	protected bool bItemGetOfuda1Flg;
	protected bool bItemGetOfuda2Flg;
	protected bool bItemGetOfuda3Flg;
	protected bool bItemGetKatashiroBreakFlg;
	protected bool bItemGetMemoTorii1Flg;
	protected bool bItemGetMemoTorii2Flg;
	protected bool bItemGetDaikichiFlg;
	
	/////アイテム選択
	protected bool bItemChoiceSuzuFlg;
	protected bool bItemChoiceOmikujiFlg;
	protected bool bItemChoiceKujiFlg;
	protected bool bItemChoiceMatchFlg;
	protected bool bItemChoiceKatashiroFlg;
	protected bool bItemChoiceAge2Flg;
	protected bool bItemChoiceAge3Flg;
	protected bool bItemChoiceAge4Flg;
	protected bool bItemChoiceAge5Flg;
	protected bool bItemChoiceMemoFlg;
	protected bool bItemChoiceStone5Flg;
	protected bool bItemChoiceStone10Flg;
	protected bool bItemChoiceOfuda1Flg;
	protected bool bItemChoiceOfuda2Flg;
	protected bool bItemChoiceOfuda3Flg;
	protected bool bItemChoiceKatashiroBreakFlg;
	protected bool bItemChoiceMemoTorii1Flg;
	protected bool bItemChoiceMemoTorii2Flg;
	protected bool bItemChoiceDaikichiFlg;
	
	///キャラさん
	protected GameObject goTextAreaOpen; //ここが、ステージによって変わる
	protected GameObject goText;
	protected GameObject goTextDefo;
	protected UISprite uisText;
	protected UISprite uisTextDefo;
	protected GameObject goTextBase;
	protected BoxCollider bcTextBase;
	protected GameButtonManager gbmTextBase;

	protected GameObject goCharaLarge; //ここが、ステージによって変わる
	protected UISprite uisCharaLarge;
	protected GameObject goFaceLargeAnim;
	protected UISpriteAnimation uisaFaceLargeAnim;
	protected TweenPosition twpCharaLarge; //立ち絵
	protected GameObject goFaceLarge;
	protected UISprite uisFaceLarge;
	
	protected GameObject goCharaSmall; //ここが、ステージによって変わる
	protected UISprite uisCharaSmall;
	protected GameObject goFaceSmallAnim;
	protected UISpriteAnimation uisaFaceSmallAnim;
	protected GameObject goFaceSmall;
	protected UISprite uisFaceSmall;
	
	protected GameObject goWhiteIn;
	protected GameObject goWhiteInOut;
	protected GameObject goLineEfect;
	protected GameObject goZmBg2;
	protected GameObject goSuzuUse;
	
	
	protected GameObject goGhostEnc;
	protected GameObject goGhostAttack;
	protected GameObject goBlood1;
	protected GameObject goBlood2;
	protected GameObject goBlood3;
	protected GameButtonManager gbmGhostEnc;
	
	
	protected GameObject goZmChallengeKuji;
	protected GameObject goZmChallengeKujiChild;
	protected UISprite uisZmChallengeKuji;
	protected TweenPosition twpZmChallengeKuji;

	protected GameObject goFog1;
	protected GameObject goFog2;
	protected GameObject goFog3;
	protected GameObject goFog4;

	
	protected GameObject goMato;
	
	//bgobj
	public GameObject goBg;
	public UIAtlas uiaBg;
	
	public GameObject goBgPrefab;
	public UIAtlas uiaBgPrefab;


	//共通オブジェクトアイコン
	protected GameObject goZmItemCommon;
	protected GameObject goItemIconCommon1;
	protected GameObject goItemIconCommon2;
	protected GameObject goItemIconCommon3;
	protected GameObject goItemIconCommon4;

	//位置とサイズ調整、取得最大数の調整
	protected int iItemGetMax = 4;
	protected Vector3 v3IconScale = new Vector3(1f, 1f, 0f);
	/// <summary>
	/// All four slots share y = 527 and step rightward by 106.8, 113.0 and 110.6 units (-252.3 to
	/// -145.5 to -32.5 to 78.1), so the gaps are not uniform and each slot is placed on its own.
	/// </summary>
	protected Vector3 v3IconPosition1 = new Vector3(-252.3f, 527f, 0f);
	protected Vector3 v3IconPosition2 = new Vector3(-145.5f, 527f, 0f);
	protected Vector3 v3IconPosition3 = new Vector3(-32.5f, 527f, 0f);
	protected Vector3 v3IconPosition4 = new Vector3(78.1f, 527f, 0f);
	[HideInInspector]
	public Vector3 v3ZmItemScale = new Vector3(1f, 1f, 0f);
	[HideInInspector]
	public Vector3 v3ZmItemPosition = new Vector3(0f, 0f, 0f);

	//アニメーションロックするための
	protected int panelViewNumber = 1;
	protected int iLockPanelInput1 = 0;
	protected int iLockPanelInput2 = 0;
	protected int iLockPanelInput3 = 0;
	protected int iLockPanelInput4 = 0;
	protected int iLockPanelMaxNum = 9;
	protected float fBlinkTime = 0;
	protected float fClearBlinkTime = 0.8f;	//クリア
	protected float fGhostAttackLimmit = 3.0f;
	protected float fBloodOnRange = 0.5f;
	protected float fProgressLimmit = 0.1f;

	protected bool bGhostEncountInSceneFlg = false;
	protected float fGhostAttackCount = 0;
	protected bool bGhostAttackFlg = false;
	
	protected int iGhostTouchNo = 0;
	protected int iGhostTouchComp = 10;

	protected bool bGhostEveActiveFlg = false;
	protected bool bBloodActiveFlg = false;
	
	protected float fBloodOnCount = 0;

	protected float fProgressCount = 0;
	
	protected bool bProgressBarActiveFlg = false;
	
	protected bool bChangeSuzuFlg = false;
	protected bool bMatoFlg = false;

	
	
	protected bool bLastEndGhostAttackFlg = false;

	//ヒントBOOLたち
	protected bool bHintOkFlg = false;
	protected bool bHintShowFlg = false;
	
	//初めて行くかでテキストボックス切り分け
	protected bool bFirstViewChange = false;
	protected bool bStg2V7Flg = false;
	
	//SE
	public AudioClip bgmButton;
	public AudioClip bgmCancel;
	public AudioClip bgmItem;
	public AudioClip bgmItemselect;
	public AudioClip bgmView;
	public AudioClip bgmZoom;
	public AudioClip bgmSuzunooto;
	public AudioClip bgmIshi;
	public AudioClip bgmKachi6;
	public AudioClip bgmAube;
	public AudioClip bgmTin;
	public AudioClip bgmEma;
	public AudioClip bgmHoeru;
	public AudioClip bgmKisimi;
	
	
	/// <summary>
	/// Static field of type GameManager, shared by all instances; it starts null and baseObjAwake
	/// does not assign it.
	/// </summary>
	public static GameManager clockActInstance = null;
	
	/// <summary>
	/// Not a Unity message name, so Unity never calls it by itself; it runs only when called.
	/// Lookups are ordered so each parent (goHeader, goPanelZoom, goZmOmikuji, goCharaLarge,
	/// goCharaSmall, goTextAreaOpen, goTextBase, goFooter and its buttons, goPanelView3,
	/// goProgressBar) is set before its children are searched. FindChild returns null for a missing
	/// path, so a renamed child throws at its .gameObject access and leaves every later field
	/// unset.
	/// </summary>
	protected void baseObjAwake() {
		//bgobj-------------------------------------------
		goBg = goPanel.transform.FindChild("BgCommon").gameObject;
		uiaBg = goBg.GetComponent<UIAtlas>();
		//bgobj-------------------------------------------

		//ヒント
		goHint = goPanel.transform.FindChild("Header/Hint").gameObject;
		// Searched under goHint, so goHint must be resolved on the line above.
		goHintImg = goHint.transform.FindChild("HintImg").gameObject;

		goHeader = goPanel.transform.FindChild("Header").gameObject;
		// Resolves to the same object as goHint, because "Hint" under Header and "Header/Hint"
		// under goPanel are one path.
		goHeaderHint = goHeader.transform.FindChild("Hint").gameObject;
		goHeaderHome = goHeader.transform.FindChild("Home").gameObject;
		
		///ズーム
		goPanelZoom = goPanel.transform.FindChild("Zoom").gameObject;
		// All seven zoom scenes are searched under goPanelZoom, which must be resolved first.
		goZmEma = goPanelZoom.transform.FindChild("ZmStg00Ema").gameObject;
		goZmLeftFox = goPanelZoom.transform.FindChild("ZmStg00FoxLeft").gameObject;
		goZmRightFox = goPanelZoom.transform.FindChild("ZmStg00FoxRight").gameObject;
		goZmHaiden = goPanelZoom.transform.FindChild("ZmStg00Haiden").gameObject;
		goZmOmikuji = goPanelZoom.transform.FindChild("ZmStg00Omikuji").gameObject;
		goZmTyozuUse = goPanelZoom.transform.FindChild("ZmStg00Tyozu").gameObject;
		goZmToriiToro = goPanelZoom.transform.FindChild("ZmStg00Torii").gameObject;
		// Looks inside goZmOmikuji for a child with its own name, ZmStg00Omikuji, so this is a
		// nested object and not goZmOmikuji itself.
		goOmikujiInZmOmikuji = goZmOmikuji.transform.FindChild("ZmStg00Omikuji").gameObject;

		
		///パネル1
		goPanelView1 = goPanel.transform.FindChild("View1").gameObject;

		///パネル2
		goPanelView2 = goPanel.transform.FindChild("View2").gameObject;

		///パネル3
		goPanelView3 = goPanel.transform.FindChild("View3").gameObject;
		
		///パネル4
		goPanelView4 = goPanel.transform.FindChild("View4").gameObject;
		
		///パネル5
		goPanelView5 = goPanel.transform.FindChild("View5").gameObject;
		///パネル6
		goPanelView6 = goPanel.transform.FindChild("View6").gameObject;
		
		///パネル7
		goPanelView7 = goPanel.transform.FindChild("View7").gameObject;

		//アイテムの選択状態の時の背景
		goItemChoiceBg1	= goHeader.transform.FindChild("HeaderBg/ItemChoiceBg1").gameObject;
		goItemChoiceBg2	= goHeader.transform.FindChild("HeaderBg/ItemChoiceBg2").gameObject;
		goItemChoiceBg3	= goHeader.transform.FindChild("HeaderBg/ItemChoiceBg3").gameObject;
		goItemChoiceBg4	= goHeader.transform.FindChild("HeaderBg/ItemChoiceBg4").gameObject;
	////////////////////キャラ////////////////////
		//大きい立ち絵と顔アニメーション
		goCharaLarge = goPanel.transform.FindChild("TextAreaOpen/CharaStandBase_Change").gameObject;
		goCharaSmall = goPanel.transform.FindChild("TextAreaOpen/TextBase/TextFaceBase_Change").gameObject;
		
		// Each face sprite and face animation is searched under its own portrait base, so the two
		// bases above must exist first.
		goFaceLarge = goCharaLarge.transform.FindChild("StandFace_Change").gameObject;
		goFaceLargeAnim = goCharaLarge.transform.FindChild("FaceAnim").gameObject;
		
		goFaceSmall = goCharaSmall.transform.FindChild("Face_Change").gameObject;
		goFaceSmallAnim = goCharaSmall.transform.FindChild("FaceAnim").gameObject;
		
		// GetComponent returns null instead of throwing when the component is absent, so a missing
		// UISpriteAnimation only fails later, where the field is used.
		uisaFaceSmallAnim = goFaceSmallAnim.GetComponent<UISpriteAnimation>();
		uisaFaceLargeAnim = goFaceLargeAnim.GetComponent<UISpriteAnimation>();
	////////////////////キャラ////////////////////
	
		//会話エリア（キャラごとに可変するため、goTextAreaOpenは、１〜２箇所で定義が済むようにした）
		goTextAreaOpen  		= goPanel.transform.FindChild("TextAreaOpen").gameObject;
		// goTextBase must be set before goText and goTextDefo, which are searched under it; the
		// small portrait lives under the same TextBase node.
		goTextBase				= goTextAreaOpen.transform.FindChild("TextBase").gameObject;
		goText				 	= goTextBase.transform.FindChild("Text_Change").gameObject;
		goTextDefo				= goTextBase.transform.FindChild("Text_DefoChange").gameObject;
		
		
		//Footer
		goFooter				= goPanel.transform.FindChild("Footer").gameObject;
		goFooterBtnRight		= goFooter.transform.FindChild("FooterRightBtn").gameObject;
		goFooterBtnRightImg		= goFooterBtnRight.transform.FindChild("Img").gameObject;
		goFooterBtnLeft			= goFooter.transform.FindChild("FooterLeftBtn").gameObject;
		goFooterBtnLeftImg		= goFooterBtnLeft.transform.FindChild("Img").gameObject;
		goFooterSuzu			= goFooter.transform.FindChild("FooterSuzu").gameObject;
		goFooterSuzuImg			= goFooterSuzu.transform.FindChild("Img").gameObject;
		// Only the bell button has a Bg child as well as an Img; the left and right buttons have
		// just Img.
		goFooterSuzuBg			= goFooterSuzu.transform.FindChild("Bg").gameObject;
		
		
		///Item
		ParentItemIconObj		= goPanel.transform.FindChild("ItemIcon").gameObject;
		// Overwrites the public ParentZmItemObj; goZmBg2 comes from the same Zoom branch, from its
		// OverRay2 child.
		ParentZmItemObj			= goPanel.transform.FindChild("Zoom/ZmItem").gameObject;
		goZmBg2					= goPanel.transform.FindChild("Zoom/OverRay2").gameObject;

		goBloods				= goPanel.transform.FindChild("Blood").gameObject;
		
		// Goes through Header from goPanel, so it does not need goHeader; the UISlider lookup and
		// the reset at the end both depend on it.
		goProgressBar			= goPanel.transform.FindChild("Header/ProgressBar").gameObject;
		
		///NoButton
		goNoButton1 = goPanelView3.transform.FindChild("NoButton/1").gameObject;
		goNoButton2 = goPanelView3.transform.FindChild("NoButton/2").gameObject;
		goNoButton3 = goPanelView3.transform.FindChild("NoButton/3").gameObject;
		goNoButton4 = goPanelView3.transform.FindChild("NoButton/4").gameObject;

		// These sprite lookups need every GameObject above to be resolved; a missing UISprite
		// leaves its field null without an error here.
		uisText = goText.GetComponent<UISprite>();
		uisTextDefo = goTextDefo.GetComponent<UISprite>();
		uisFooterBtnLeftImg = goFooterBtnLeftImg.GetComponent<UISprite>();
		uisFooterBtnRightImg = goFooterBtnRightImg.GetComponent<UISprite>();
		uisFooterSuzuImg = goFooterSuzuImg.GetComponent<UISprite>();
		uisFooterSuzuBg = goFooterSuzuBg.GetComponent<UISprite>();
		uisFaceLarge = goFaceLarge.GetComponent<UISprite>();
		uisFaceSmall = goFaceSmall.GetComponent<UISprite>();
		uisCharaLarge = goCharaLarge.GetComponent<UISprite>();
		uisCharaSmall = goCharaSmall.GetComponent<UISprite>();
		uisHintImg = goHintImg.GetComponent<UISprite>();
	
		uisNoButton1 = goNoButton1.GetComponent<UISprite>();
		uisNoButton2 = goNoButton2.GetComponent<UISprite>();
		uisNoButton3 = goNoButton3.GetComponent<UISprite>();
		uisNoButton4 = goNoButton4.GetComponent<UISprite>();
		
		// Button managers and colliders are cached from the same footer, hint and text-base
		// objects so later code can toggle input without searching again.
		gbmFooterBtnLeft = goFooterBtnLeft.GetComponent<GameButtonManager>();
		gbmFooterBtnRight = goFooterBtnRight.GetComponent<GameButtonManager>();
		gbmFooterSuzu = goFooterSuzu.GetComponent<GameButtonManager>();
		gbmHint = goHint.GetComponent<GameButtonManager>();
		gbmTextBase 			= goTextBase.GetComponent<GameButtonManager>();
	
		bcFooterBtnLeft			= goFooterBtnLeft.GetComponent<BoxCollider>();
		bcFooterBtnRight		= goFooterBtnRight.GetComponent<BoxCollider>();
		bcTextBase				= goTextBase.GetComponent<BoxCollider>();
		bcFooterSuzu			= goFooterSuzu.GetComponent<BoxCollider>();
		// The large portrait's TweenPosition is cached from its base object, not from the face
		// child.
		twpCharaLarge = goCharaLarge.GetComponent<TweenPosition>();

		uislProgressBar			= goProgressBar.GetComponent<UISlider>();
	
		// Sets the bar to full (1 on UISlider's 0 to 1 range) and hides it; these lines run last,
		// so if any earlier lookup throws, the bar keeps its scene state.
		uislProgressBar.value = 1f;
		goProgressBar.SetActive(false);
	}
}
