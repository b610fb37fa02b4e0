/*
 * Button handlers for moving between scenes, opening Android plugin screens through the current
 * activity, and showing the help panel. gameSceneMove checks the requested stage against the saved
 * clear progress and records it in challengeStageNum, which nextStageMove later reloads.
 */
using UnityEngine;

public class BtnActController : MonoBehaviour
{
	
	// Private
	protected GameObject goHelpPanel;
	
	// Public
	public GameObject goMainPanel;
	
	
	//**************************************
	// Methods
	//**************************************
	// Use this for initialization
	void Start ()
	{
	}
	
	
	public void gameSceneMove(int stageNum)
	{
		// Requests above 10 are capped, so a request for 12 loads Stage10 if that stage is
		// unlocked.
		if(stageNum>10){
			stageNum=10;
		}
		
		// Only stages up to one past the highest saved clear may load. With MaxClrStageNo at 3,
		// stages up to 4 load and 5 goes to TopScene; with no saved key the clear value is 0, so
		// only stage 1 opens.
		if(stageNum<=(GameinfoScript.getClearStage()+1)){ 
			GameinfoScript.challengeStageNum=stageNum;
			// Scene names are Stage plus the number: stage 3 loads Stage3.
			Application.LoadLevel("Stage" + stageNum); 
			}else{
	Application.LoadLevel("TopScene");

		}

	}
	
	public void roomSelectMove()
	{
		Application.LoadLevel("StageSelectScene");

	}
	
	public void hintMove()
	{
		Application.LoadLevel("HintScene");

	}
	
	//最初から
	public void homeMove()
	{
		Application.LoadLevel("TopScene");
	}
	
	/// <summary>
	/// Reloads the stage last stored by gameSceneMove, with the same Stage naming.
	/// </summary>
	public void nextStageMove(){
		int stageNo=GameinfoScript.challengeStageNum;
		Application.LoadLevel("Stage" + stageNo); 
		
	}
	
	//ギャラリーへ
	public void gallerySceneMove()
	{
		Application.LoadLevel("GalleryScene");
	}
	
	public void moreAppMove()
	{
		//GameFeat表示
		AndroidJavaClass jc = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		// Both plugin calls need the Android activity, which is read from UnityPlayer's static
		// currentActivity field.
		AndroidJavaClass jc2 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer" );
		
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject>( "currentActivity" );
		jc.CallStatic("show", jo);
		
	}  
	
	/**
	 * タイトル ヘルプ表示
	 */
	
	public void showHelp()
	{
		// ヘルプパネル
		goHelpPanel = Instantiate(Resources.Load("Prefabs/HelpPanel")) as GameObject;
		goHelpPanel.transform.parent        = goMainPanel.transform;
		goHelpPanel.transform.localPosition = new Vector3( 1f, 0f, 0f);
		goHelpPanel.transform.localScale    = new Vector3( 0.93f, 1f, 1f);
		
		// Until the StartGame key is saved, the panel gets depth 7001 and its Bg child 7000. This
		// keeps the background just under the panel, with both high in the draw order.
		if( !PlayerPrefs.HasKey("StartGame") ){
			goHelpPanel.GetComponent<UIWidget>().depth = 7001;
			goHelpPanel.transform.FindChild("Bg").gameObject.GetComponent<UIWidget>().depth = 7000;

		}

		goHelpPanel = null;
	}
	
	public void closeHelp()
	{
		Destroy(this.gameObject);
	}
	
	/**
	 * アプリ宣伝
	 */
	public void callAppliPromotion(){
		
		AndroidJavaClass jc = new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
		AndroidJavaClass jc2 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer" );
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject>( "currentActivity" );
		jc.CallStatic("showWall", jo);
	}
    
    /**
	 * 公式SNS LINE
	 */
    public void callLine(){
        Application.OpenURL("http://link.example/line");
    }
    
    /**
	 * 公式SNS TWITTER
	 */
    public void callTwitter(){
        Application.OpenURL("http://link.example/twitter");
    }
    
    /**
     * 全データ破棄
     */
    public void deletePlefs(){
        // Wipes every saved key, MaxClrStageNo included, so stage unlocking starts over.
        UnityEngine.PlayerPrefs.DeleteAll();
		gameObject.GetComponent<TweenRotation>().enabled=true;
		Debug.Log("All Data Delete!!!!!!");

    }
}
