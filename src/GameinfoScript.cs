/*
 * Static game state shared across scenes. Flags and counters are kept only in memory, while clear
 * progress and the help flag are kept in PlayerPrefs so they survive restarts.
 */
using UnityEngine;

public class GameinfoScript : MonoBehaviour {

	//////////////////////////////////////

	// マーケットパッチ
	public static string gamefeatIphone = "YOUR_GAMEFEAT_APP_ID";
	

	//////////////////////////////////

	private static bool AidFlg = false;			//ヒントを見たかどうか
	
	
	//Key名
	private static int clearStage = 0;

	//Key名
	private static int photoGetNo = 0;
	
	//活動中のステージ番号
	public static int challengeStageNum;

	private static int helpShowFlg=0;
	public static bool reloadFlg;

    //便利BOX用最新クリアステージ番号
    private static int recentClearStage = 1;

    //便利箱管理フラグ
    public static bool bGbMngFlg = true;
    
    //カウントダウン開始
    public static bool bCountDownFlg = false;
    
    public static int CountNo = 30;
    
    //タイトルで進行中フラグ
    public static bool bTitleContinueFlg = false;
    
	// Use this for initialization
	void Start () {
	}
	
	/**
	* ヘルプを最初に表示したとき
	*/

	public static int getAhelpShowFlg(){
		// Returns 0 until sethelpShowFlg has saved the key.
		helpShowFlg=PlayerPrefs.GetInt("helpShowFlg",0);
		return helpShowFlg;
	}
	
	public static void sethelpShowFlg(bool helpShow){
		// The argument is not used; the call always stores 1.
		int saveShow=1;
		PlayerPrefs.SetInt("helpShowFlg",saveShow);

	}



	
	/*
	 *  ヒントを見たかどうか
	 */  
	
	public static void setAidFlg(bool disaAid){
		AidFlg = disaAid;
	}


	public static bool getAidFlg(){
		return AidFlg;
	}
	
	
	public static void setClearStage(int stageNum){

		PlayerPrefs.SetInt( "MaxClrStageNo", stageNum );
	}
	
	public static int getClearStage(){
	
		// Returns 0 when MaxClrStageNo has never been saved, for example after a data wipe.
		return PlayerPrefs.GetInt( "MaxClrStageNo" );
	}

	public static int getRecentClearStage(){
		return recentClearStage;
		
	}

    public static void setRecentClearStage(int stageNo){
        recentClearStage = stageNo;
        
    }
    
    
	/// <summary>
	/// Removes every saved key, clear progress and the help flag included; in-memory statics keep
	/// their values.
	/// </summary>
	public static void deleteAllPlayerPrefs(){
		Debug.Log( "deleteAllPlayerPrefs completed!" );
		PlayerPrefs.DeleteAll();
	}
	
	public static void setAllPlayerPrefs(){

	}
}
