/*
 * Drives the gallery screen. On entry it clears the menu flag, fades in from black, and hides the
 * lock cover of each of five entries whose saved value is 1. Opening an entry loads its prefab
 * over the panel, and closing it destroys that prefab. Going back shrinks the back button, fades
 * to black and loads TopScene. The locks and the back button are found in Awake, before Start uses
 * them.
 */
using UnityEngine;
using System.Collections;

public class GalleryScene : MonoBehaviour {

    //--------
    //  UI  
    //--------
    public GameObject goPanel;
    private GameObject goReturnBtn;
    private GameObject Lock1;
    private GameObject Lock2;
    private GameObject Lock3;
    private GameObject Lock4;
    private GameObject Lock5;
    private GameObject goGalleryObj;
    private int iGalleryGetNo1;
    private int iGalleryGetNo2;
    private int iGalleryGetNo3;
    private int iGalleryGetNo4;
    private int iGalleryGetNo5;

    public AudioClip bgmButton;
    public AudioClip bgmCancel;

    //--------
    //  初期化  
    //--------
    void Awake () {
        PlayerPrefs.SetInt("IsTop", 0); //メニュー画面フラグオフ

        StartCoroutine(WaitForBlackOut());
        
        // Paths are relative to goPanel, so goPanel must be set in the Inspector before Awake
        // runs.
        Lock1 = goPanel.transform.FindChild("Lock/Lock1").gameObject;   //Hierarchyからオブジェクトを取得
        Lock2 = goPanel.transform.FindChild("Lock/Lock2").gameObject;   //Hierarchyからオブジェクトを取得
        Lock3 = goPanel.transform.FindChild("Lock/Lock3").gameObject;   //Hierarchyからオブジェクトを取得
        Lock4 = goPanel.transform.FindChild("Lock/Lock4").gameObject;   //Hierarchyからオブジェクトを取得
        Lock5 = goPanel.transform.FindChild("Lock/Lock5").gameObject;   //Hierarchyからオブジェクトを取得

        goReturnBtn = goPanel.transform.FindChild("Buttons/BackBtn").gameObject;    //Hierarchyからオブジェクトを取得

	}
	
    //--------
    //  開始 
    //--------
	void Start () {
        // GetInt returns 0 for a key that was never saved, so an entry stays locked until its key
        // holds exactly 1.
        iGalleryGetNo1 = PlayerPrefs.GetInt("iGalleryNo01");
        iGalleryGetNo2 = PlayerPrefs.GetInt("iGalleryNo02");
        iGalleryGetNo3 = PlayerPrefs.GetInt("iGalleryNo03");
        iGalleryGetNo4 = PlayerPrefs.GetInt("iGalleryNo04");
        iGalleryGetNo5 = PlayerPrefs.GetInt("iGalleryNo05");

        if (iGalleryGetNo1 == 1){ Lock1.SetActive(false); }
        if (iGalleryGetNo2 == 1){ Lock2.SetActive(false); }
        if (iGalleryGetNo3 == 1){ Lock3.SetActive(false); }
        if (iGalleryGetNo4 == 1){ Lock4.SetActive(false); }
        if (iGalleryGetNo5 == 1){ Lock5.SetActive(false); }
	}
	
	//-------
    //  処理  
	//-------
	void Update () {
	
	}

    //----------------
    //  暗転 フェードイン　
    //----------------
    private IEnumerator WaitForBlackOut()
    {
        // The fade object is parented to the panel and scaled by 1.2 to cover it. It is destroyed
        // after the same 1.5 seconds that its alpha tween runs.
        GameObject goBlackIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
        goBlackIn.transform.parent = goPanel.transform;
        goBlackIn.transform.localPosition = new Vector3(0, 0, 0);
        goBlackIn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        goBlackIn.GetComponent<TweenAlpha>().duration = 1.5f;

        yield return new WaitForSeconds(1.5f);

        Object.Destroy(goBlackIn);
        goBlackIn = null;
    }

    //--------------
    //  メニュー画面へ
    //--------------
    private void goToTop()
    {
        StartCoroutine(WaitForTopStage());
    }

    //--------------
    //  メニュー画面へ
    //--------------
    private IEnumerator WaitForTopStage()
    {
        // Clearing this shared flag makes GameButtonManager ignore every click for the rest of the
        // sequence. Nothing here sets it back before the scene changes.
        GameinfoScript.bGbMngFlg = false;  //ボタンガード開始

        //　ボタン縮小
        goReturnBtn.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(1.0f);

        goReturnBtn.GetComponent<TweenScale>().enabled = false;
        goReturnBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        //　待機時間
        yield return new WaitForSeconds(0.1f);

        //  暗転　
        GameObject goBlackOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
        goBlackOut.transform.parent = goPanel.transform;
        goBlackOut.transform.localPosition = new Vector3(0, 0, 0);
        goBlackOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        goBlackOut.GetComponent<TweenAlpha>().duration = 1.0f;

        yield return new WaitForSeconds(1.0f);
        Application.LoadLevel("TopScene");
    }

    /// <summary>
    /// SendMessage can call this by name even though it is private. For example, OpenNo 3 loads
    /// Prefabs/Gallery/Ema3.
    /// </summary>
    private void seeGallery(int OpenNo)
    {
        audio.PlayOneShot(bgmButton);

        string strId = OpenNo.ToString();
        goGalleryObj = Instantiate(Resources.Load("Prefabs/Gallery/Ema" + strId)) as GameObject;
        goGalleryObj.transform.parent = goPanel.transform;
        goGalleryObj.transform.localPosition = new Vector3(0, 0, 0);
        goGalleryObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    private void clearGallery()
    {
        audio.PlayOneShot(bgmCancel);

        // goGalleryObj holds only the object most recently created by seeGallery.
        Destroy(goGalleryObj);
        goGalleryObj = null;
    }
}
