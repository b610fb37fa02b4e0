/*
 * Drives the stage-select screen. It fades in, unlocks stage buttons from the saved highest
 * cleared stage, and plays a button scale pulse and then a fade-out before loading a chosen stage
 * or the top scene. Awake caches the back button and ten stage buttons under goMainPanel, and
 * Start relies on that cache. goToStage and goToTop each start a coroutine that clears
 * GameinfoScript.bGbMngFlg before its transition.
 */
using UnityEngine;
using System.Collections;

public class StageSelectManager : MonoBehaviour
{
	public GameObject goMainPanel;
	private GameObject[] goStages;
	private GameObject goReturnBtn;
	public AudioClip bgmMystery;

	void Awake()
	{
		PlayerPrefs.SetInt("IsTop", 0);
		goReturnBtn = goMainPanel.transform.FindChild("Buttons/BackBtn").gameObject;
		// Size 11 so stage n sits at index n; slot 0 stays null and the loops start at 1.
		goStages = new GameObject[11];
		goStages[1] = goMainPanel.transform.FindChild("Stages/1").gameObject;
		goStages[2] = goMainPanel.transform.FindChild("Stages/2").gameObject;
		goStages[3] = goMainPanel.transform.FindChild("Stages/3").gameObject;
		goStages[4] = goMainPanel.transform.FindChild("Stages/4").gameObject;
		goStages[5] = goMainPanel.transform.FindChild("Stages/5").gameObject;
		goStages[6] = goMainPanel.transform.FindChild("Stages/6").gameObject;
		goStages[7] = goMainPanel.transform.FindChild("Stages/7").gameObject;
		goStages[8] = goMainPanel.transform.FindChild("Stages/8").gameObject;
		goStages[9] = goMainPanel.transform.FindChild("Stages/9").gameObject;
		goStages[10] = goMainPanel.transform.FindChild("Stages/10").gameObject;
	}
	// Use this for initialization
	void Start ()
	{
		// The fade-in runs as a coroutine alongside the button setup below, and its overlay is
		// destroyed after one second.
		StartCoroutine(WaitForBlackOut());

		// With no save yet, every button is locked and unclickable except stage 1.
		if(!PlayerPrefs.HasKey("MaxClrStageNo"))
		{
			for(int i=1; i<=10; i++)
			{
				goStages[i].GetComponent<UISprite>().spriteName = "button_stageback_lock";	//ボタン押下制御
				goStages[i].GetComponent<BoxCollider>().enabled = false;
			}
			goStages[1].GetComponent<UISprite>().spriteName = "stage01";
			goStages[1].GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			// Unlocks up to the stage after the highest cleared one, capped at 10. For example, 3
			// cleared gives stages 1–4, and 10 cleared gives min(11, 10) = 10. Buttons above the
			// limit keep whatever state they have in the scene.
			int iMaxClrStageNo = Mathf.Min(PlayerPrefs.GetInt("MaxClrStageNo")+1, goStages.Length - 1);
			for(int i=1; i<=iMaxClrStageNo; i++)
			{
				// "00" pads the number, so stage 4 uses "stage04" and stage 10 uses "stage10".
				goStages[i].GetComponent<UISprite>().spriteName = "stage" + i.ToString("00");	//ボタン押下制御
				goStages[i].GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
	
	private void goToStage(int stageNo)
	{
		StartCoroutine(WaitForNextStage(stageNo));
	}

	IEnumerator WaitForNextStage(int stageNo)
	{	
		GameinfoScript.bGbMngFlg = false;
		
		audio.PlayOneShot(bgmMystery);
		int i = stageNo;
		// The pulse runs for one second, then the tween is stopped and the scale is reset to 1 so
		// the button does not freeze mid-pulse.
		goStages[i].GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goStages[i].GetComponent<TweenScale>().enabled = false;
		goStages[i].transform.localScale = new Vector3(1f, 1f, 1f);
		yield return new WaitForSeconds(0.1f);
		// The fade overlay is parented to the panel and given a one-second fade that matches the
		// wait before the scene load.
		GameObject goBlackOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlackOut.transform.parent = goMainPanel.transform;
		goBlackOut.transform.localPosition = new Vector3(0, 0, 0);
		goBlackOut.transform.localScale = new Vector3(1f, 1f, 1f);
		goBlackOut.GetComponent<TweenAlpha>().duration = 1.0f;
		yield return new WaitForSeconds(1.0f);
		// Scene names follow the stage number, for example "Stage5".
		Application.LoadLevel("Stage" + stageNo);
	}

	IEnumerator WaitForBlackOut()
	{
		GameObject goBlackIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
		goBlackIn.transform.parent = goMainPanel.transform;
		goBlackIn.transform.localPosition = new Vector3(0, 0, 0);
		goBlackIn.transform.localScale = new Vector3(1f, 1f, 1f);
		goBlackIn.GetComponent<TweenAlpha>().duration = 1.0f;
		yield return new WaitForSeconds(1.0f);
		Destroy(goBlackIn);
		goBlackIn = null;
	}
	private void goToTop()
	{
		StartCoroutine(WaitForTopStage());
	}

	IEnumerator WaitForTopStage()
	{
		GameinfoScript.bGbMngFlg = false;
		
		// Same pulse, fade-out and one-second wait as a stage transition, but on the back button
		// and ending in TopScene.
		goReturnBtn.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goReturnBtn.GetComponent<TweenScale>().enabled = false;
		goReturnBtn.transform.localScale = new Vector3(1f, 1f, 1f);
		yield return new WaitForSeconds(0.1f);
		GameObject goBlackOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
		goBlackOut.transform.parent = goMainPanel.transform;
		goBlackOut.transform.localPosition = new Vector3(0, 0, 0);
		goBlackOut.transform.localScale = new Vector3(1f, 1f, 1f);
		goBlackOut.GetComponent<TweenAlpha>().duration = 1.0f;
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("TopScene");
	}

}
