/*
 * Drives the stage-clear screen. Awake clears the IsTop pref, raises bGbMngFlg, caches the Next
 * button and shows an interstitial ad, and Start fades in from black. nextStage runs a timed
 * sequence that lowers bGbMngFlg, pulses the button, fades to black and loads the following stage,
 * then raises the flag again at the end.
 */
using UnityEngine;
using System.Collections;

public class ClearsneneMng : MonoBehaviour {
	public GameObject goMainPanel;
	private GameObject goNextButton;
    /**
	 * 壊れやすすぎるのでstart→Awakeに変更
	 */
	
	void Awake(){
		
		PlayerPrefs.SetInt("IsTop",		0);
		GameinfoScript.bGbMngFlg=true;
		// The Buttons/NextBtn child must exist under goMainPanel, or this lookup throws before the
		// ad is shown.
		goNextButton 				= goMainPanel.transform.FindChild("Buttons/NextBtn").gameObject;
		//広告		
		GameObject Adfurikun = GameObject.Find("AdfurikunUtility");
		AdfurikunUtility au = (AdfurikunUtility)Adfurikun.GetComponent("AdfurikunUtility");
		au.showIntersAd(Adfurikun, 0);
	}
	// Use this for initialization
	void Start () {
	
		StartCoroutine(WaitForBlackOut());
	}
	
	/*
	 * 
	 * ステージボタンイベント
	 * 「つぎへ」で遷移
	 */

	public void nextStage(){
		
		StartCoroutine(WaitForNextStage());
	}
	
	/*
	 * ブラックアウト处理
	 */
	private IEnumerator WaitForBlackOut(){
		
		GameObject goBlackIn;
		goBlackIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
		goBlackIn.transform.parent			= goMainPanel.transform;
		goBlackIn.transform.localPosition	= new Vector3( 0f, 0f, 0f );
		goBlackIn.transform.localScale		= new Vector3( 1f, 1f, 1f );
		goBlackIn.GetComponent<TweenAlpha>().duration = 1.0f;

		
		yield return new WaitForSeconds(1.0f);			
		Destroy (goBlackIn);
		goBlackIn = null;
	}
	
	private IEnumerator WaitForNextStage(){
        GameinfoScript.bGbMngFlg=false;
        goNextButton.GetComponent<TweenScale>().enabled=true;
		
		// The button pulses for one second; then its tween is stopped and its scale reset to 1 so
		// it does not stay mid-animation.
		yield return new WaitForSeconds(1.0f);
		
		
		goNextButton.GetComponent<TweenScale>().enabled=false;
		goNextButton.transform.localScale		= new Vector3( 1f, 1f, 1f );
		
		yield return new WaitForSeconds(0.1f);
		
		//ブラックアウト
		GameObject goBlackOut;
		goBlackOut=Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;

		goBlackOut.transform.parent			= goMainPanel.transform;
		goBlackOut.transform.localPosition	= new Vector3( 0f, 0f, 0f );
		goBlackOut.transform.localScale		= new Vector3( 1f, 1f, 1f );
		goBlackOut.GetComponent<TweenAlpha>().duration = 1.0f;
		
		yield return new WaitForSeconds(1.0f);
		//PlayerPrefsにステージ番号が入っているか確認
		if( PlayerPrefs.HasKey( "NowStageNo" ) )
		{
			//ステージ番号取得
			if( (PlayerPrefs.GetInt( "NowStageNo" )+1)<=10 ){	//念のためステージ数を超過していないか確認
				// The next stage is NowStageNo plus one. With 4 stored, Stage5 loads; with 10
				// stored, 11 exceeds the limit and TopScene loads instead.
				Application.LoadLevel("Stage"+(PlayerPrefs.GetInt( "NowStageNo" ) + 1).ToString());
			}
			else{
				Application.LoadLevel("TopScene");
			}
		}
		else				//ステージ番号が入っていない場合はトップへ
		{
			Application.LoadLevel("TopScene");
		}
		GameinfoScript.bGbMngFlg = true;
		}
	
	
}
