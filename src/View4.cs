/*
 * Runs a scene with seven switchable view panels, scripted dialogue, zoom close-ups and item
 * pickups, on top of behaviour inherited from ViewObj4. Touch handlers such as nawaTouch,
 * lightTouch and aubeTouch call comment or longComment. These show a text sprite and, for
 * multi-part dialogue, rebind the text base button so its next tap runs the following step. A
 * chain can end in a zoom, a view change or the clear sequence. Every coroutine here except
 * WaitForBlink sets GameinfoScript.bGbMngFlg false at its start. Flags such as
 * bSisterEventCompFlg, bToroSuzuUseFlg, bLightOnFlg and bAubeGetFlg record progress and decide
 * which branch a later touch takes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class View4 : ViewObj4
{
    /// <summary>
    /// Positions inside the two-element string arrays taken by comment, zoomStartClick,
    /// zoomDoubleStartClick, zoomEndClick and zoomDoubleEndClick. Element IDX is parsed with
    /// int.Parse as a sound switch, and element STR holds the dialogue or zoom key, e.g. {"0",
    /// "stage04_serif22"}. A non-numeric first element makes int.Parse throw.
    /// </summary>
    enum COMMENT_TYPE_OBJ {
        IDX = 0, STR
    }
   
    private static Dictionary<string, int> arrView1ItemGetNo;

    private static Dictionary<string, int> arrView2ItemGetNo;

    private static Dictionary<string, int> arrView3ItemGetNo;

    private static Dictionary<string, int> arrView4ItemGetNo;

    private static Dictionary<string, int> arrView5ItemGetNo;

    private static Dictionary<string, int> arrView6ItemGetNo;

    private static Dictionary<string, int> arrView7ItemGetNo;

    /// <summary>
    /// objAwake runs in Awake so it has finished before this object's Start begins.
    /// </summary>
    private void Awake()
    {
        objAwake();
    }

    /// <summary>
    /// Start opens on view 1. If bFirstViewChange is still false here, footerViewChangeClick skips
    /// the ambient sound and clears view 1's ghost flag for this first call.
    /// </summary>
    private void Start()
    {
        baseStart();

        footerViewChangeClick(1);

        introTitle(4);

        creatFog();
    }

    private void Update()
    {
        baseUpdate();

        fBlinkTime += Time.deltaTime;
        // 3秒たったらコルーチンをスタート
        if (fClearBlinkTime < fBlinkTime) {

            // WaitForBlink zeroes fBlinkTime before its first yield, in this same frame, so the
            // threshold test fails on the next frame and only one coroutine starts per crossing.
            StartCoroutine(WaitForBlink());
        }
    }

    /// <summary>
    /// Pauses and rewinds both face animations, waits a random 5 to 15 seconds (float
    /// Random.Range), then Blink turns them back on. fBlinkTime keeps counting during that wait.
    /// </summary>
    IEnumerator WaitForBlink()
    {
        // 一応リセット
        fBlinkTime = 0;

        // enabled is only cleared while the object is active in the hierarchy, but Reset runs
        // either way.
        if (goFaceSmallAnim.activeInHierarchy) {
            uisaFaceSmallAnim.enabled = false;
        }

        uisaFaceSmallAnim.Reset();
       
        if (goFaceLargeAnim.activeInHierarchy) {
            uisaFaceLargeAnim.enabled = false;
        }

        uisaFaceLargeAnim.Reset();

        yield return new WaitForSeconds(Random.Range(5f, 15f));
        Blink();
    }

    /// <summary>
    /// Re-enables each face animation only if its object is active now; one that is inactive keeps
    /// whatever enabled state it had.
    /// </summary>
    void Blink()
    {
        if (goFaceSmallAnim.activeInHierarchy) {
            uisaFaceSmallAnim.enabled = true;
        }

        if (goFaceLargeAnim.activeInHierarchy) {
            uisaFaceLargeAnim.enabled = true;
        }
    }

    #region header_footer
    /// <summary>
    /// Clears dialogue through charTextReset and brings back both footer buttons, which comment
    /// hides while a line is up. It runs on every view change and on every zoom start and end.
    /// </summary>
    void commentCler()
    {
        charTextReset();

        goFooterBtnLeft.SetActive(true);
        goFooterBtnRight.SetActive(true);
    }

    /// <summary>
    /// Switches the visible view. Every view panel and the zoom panel are hidden first; then
    /// baseFooterViewChangeClick gets the number, followed by commentCler and, except for view 7,
    /// ghostEncount. bGhostEncountInSceneFlg is true for views 2 to 6, false for view 7, and true
    /// for view 1 only once bFirstViewChange is set. A number outside 1 to 7 just leaves all panels
    /// hidden.
    /// </summary>
    void footerViewChangeClick(int paramViewNumber)
    {
        // 雰囲気BGM
        if (bFirstViewChange) {
            // bFirstViewChange is only set at the end of the view-1 branch, so the ambient sound
            // plays on every switch after that first one.
            audio.PlayOneShot(bgmView);
        }

        goPanelView1.SetActive(false);
        goPanelView2.SetActive(false);
        goPanelView3.SetActive(false);
        goPanelView4.SetActive(false);
        goPanelView5.SetActive(false);
        goPanelView6.SetActive(false);
        goPanelView7.SetActive(false);
        goPanelZoom.SetActive(false);
        

        if (paramViewNumber == 1) {
            bGhostEncountInSceneFlg = true;

            if (!bFirstViewChange) {
                bGhostEncountInSceneFlg = false;
            }

            // pV7Particle is started only in the view-7 branch and stopped here and in the view-6
            // branch. Those are the two views that the footer arrows lead to from view 7 (see
            // sisterInView7On).
            pV7Particle.Stop();

            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();

            bFirstViewChange = true;
        }
        else if (paramViewNumber == 2) {
            bGhostEncountInSceneFlg = true;

            // panelViewNumber is read before baseFooterViewChangeClick runs, so this sees the
            // value from before this switch.
            if (bLightOnFlg && panelViewNumber == 2) {
                goLightOn.SetActive(true);
            }

            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();
        }
        else if (paramViewNumber == 3) {
            bGhostEncountInSceneFlg = true;
          
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();
        }
        else if (paramViewNumber == 4) {
            bGhostEncountInSceneFlg = true;
          
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();
        }
        else if (paramViewNumber == 5) {
            bGhostEncountInSceneFlg = true;
            
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();
        }
        else if (paramViewNumber == 6) {
            bGhostEncountInSceneFlg = true;
            pV7Particle.Stop();
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();
        }
        else if (paramViewNumber == 7) {
            // View 7 clears the ghost flag and skips ghostEncount, so no encounter is started from
            // this view.
            bGhostEncountInSceneFlg = false;
            pV7Particle.Play();

            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
        }

    }

    #endregion

    #region comment

    /// <summary>
    /// Shows one dialogue sprite chosen by key. The call does nothing once bAubeGetFlg is set, and
    /// while bIsText is true it only hides the footer buttons, so callers clear bIsText first.
    /// Single lines disable the text base collider and clear bIsText again. Chained lines leave
    /// bIsText true, enable the text base and bind it to longComment or zoomDoubleStartClick with
    /// the next key.
    /// </summary>
    void comment(string[] argumentArr)
    {
        if (bAubeGetFlg) {
            return;
        }

        //引数から変数に代入
        int iSE = int.Parse(argumentArr[(int)COMMENT_TYPE_OBJ.IDX]);
        string strSpriteName = argumentArr[(int)COMMENT_TYPE_OBJ.STR];

        //戻すボタンを消す(他の場所をタッチさせない)
        goFooterBtnLeft.SetActive(false);
        // Hidden before the bIsText check, so a call stopped by that check still leaves the
        // buttons hidden.
        goFooterBtnRight.SetActive(false);

        // フッター アイテム選択決定音
        if (iSE == 0) {
            // Here "0" plays the select sound; in zoomStartClick the same "0" means silent.
            audio.PlayOneShot(bgmItemselect);
        }

        if (bIsText) {
            return;
        }

        if (!bIsText) {
            //プレイヤー1のセリフを再生できずらくする
            bIsText = true;
            // baseComment gets the key before the switch; a key with no case below gets only what
            // baseComment does.
            baseComment(strSpriteName);




            switch (strSpriteName) {
                #region ---コメント
                case "stage04_serif01":
                    // Cases 01 to 04 are single lines: the text base is not clickable and bIsText
                    // is cleared, so the next touch can show another line at once. The footer
                    // buttons stay hidden unless the caller shows them again, as nawaTouch does.
                    bcTextBase.enabled = false;
                    faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                    uisText.spriteName = "stage04_serif01";
                    bIsText = false;
                    break;

                case "stage04_serif02":
                    bcTextBase.enabled = false;
                    faceChange((int)INT_DNM_FACE.ANGRY, 1, "Suzu");
                    uisText.spriteName = "stage04_serif02";
                    bIsText = false;
                    break;

                case "stage04_serif03":
                    bcTextBase.enabled = false;
                    faceChange((int)INT_DNM_FACE.ANGRY, 1, "Sakaki");
                    uisText.spriteName = "stage04_serif03";
                    bIsText = false;
                    break;
                    
                case "stage04_serif04":
                    bcTextBase.enabled = false;
                    faceChange((int)INT_DNM_FACE.ANGRY, 1, "Sakaki");
                    uisText.spriteName = "stage04_serif04";
                    bIsText = false;
                    break;

                case "stage04_serif05":
                    bcTextBase.enabled = true;
                    faceChange((int)INT_DNM_FACE.ANGRY, 1, "Suzu");
                    uisText.spriteName = "stage04_serif05";
                    // Tapping the text base now runs longComment("stage04_serif06"), starting the
                    // chain 06 to 09 that ends by opening the Match close-up.
                    gbmTextBase.functionName = "longComment";
                    gbmTextBase.strArgument = "stage04_serif06";
                    break;

                case "stage04_serif11":
                    // Reached only from itemGet("Match"); the chain 12 to 15 ends in
                    // sisterSceneChange. arrFlg false goes with longComment, which takes a single
                    // string.
                    bcFooterSuzu.enabled = false;
                    bcTextBase.enabled = true;
                    faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                    largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Sakaki");
                    uisText.spriteName = "stage04_serif11";
                    gbmTextBase.functionName = "longComment";
                    gbmTextBase.strArgument = "stage04_serif12";
                    gbmTextBase.arrFlg = false;
                    break;
                    
                case "stage04_serif18":
                    // Shown when Match is used in lightTouch before the Suzu item. It clears the
                    // item choice and gives the footer buttons back, since this line ends the
                    // exchange.
                    itemChoiceAlloff();
                    bcTextBase.enabled = false;
                    faceChange((int)INT_DNM_FACE.LAUGH, 1, "Suzu");
                    uisText.spriteName = "stage04_serif18";
                    goFooterBtnLeft.SetActive(true);
                    goFooterBtnRight.SetActive(true);
                    break;
                   
                case "stage04_serif19":
                    bcTextBase.enabled = true;
                    faceChange(6, 1, "Suzu");
                    uisText.spriteName = "stage04_serif19";
                    gbmTextBase.functionName = "longComment";
                    gbmTextBase.strArgument = "stage04_serif20";
                    gbmTextBase.arrFlg = false;
                    break;
                    
                case "stage04_serif21":
                    bcTextBase.enabled = false;
                    faceChange(6, 1, "Suzu");
                    uisText.spriteName = "stage04_serif21";
                    goFooterBtnLeft.SetActive(true);
                    goFooterBtnRight.SetActive(true);
                    break;
                   
                case "stage04_serif22":
                    bcTextBase.enabled = true;
                    faceChange((int)INT_DNM_FACE.LAUGH, 1, "Suzu");
                    uisText.spriteName = "stage04_serif22";
                    // arrFlg true goes with zoomDoubleStartClick, which takes a string array,
                    // unlike longComment.
                    gbmTextBase.functionName = "zoomDoubleStartClick";
                    gbmTextBase.strArgument = "Aube";
                    gbmTextBase.arrFlg = true;                
                    break;
                #endregion
            }
        }
    }

    /// <summary>
    /// Continues dialogue chains started in comment. Unlike comment it has no bIsText or
    /// bAubeGetFlg guard, which is how waitForSuzuAube still reaches serif25 after bAubeGetFlg is
    /// set. Every call plays the select sound. The chain ends are serif09 (Match zoom), serif15
    /// (sisterSceneChange), serif17 (sisterInView7On), serif20 (footer buttons back) and serif25
    /// (clearScene).
    /// </summary>
    void longComment(string textype)//長文用の処理。Functionname
    {
        audio.PlayOneShot(bgmItemselect);

        switch (textype) {
            #region ---長文コメント
            case "stage04_serif06":
                charTextReset();
                hintOff();
                bcTextBase.enabled = true;
                // Resetting the tween before enabling it replays goCharaLarge's movement from its
                // start each time a chain opens.
                goCharaLarge.GetComponent<TweenPosition>().Reset();
                goCharaLarge.GetComponent<TweenPosition>().enabled = true;
                largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Sakaki");
                uisText.spriteName = "stage04_serif06";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif07";
                // goSister, shown by WaitForSister, is hidden once this chain begins.
                goSister.SetActive(false);
                break;

            case "stage04_serif07":
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.LAUGH, 1, "Sakaki");
                uisText.spriteName = "stage04_serif07";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif08";
                break;
                
            case "stage04_serif08":
                bcTextBase.enabled = true;
                faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                largefaceChange((int)INT_DNM_FACE.LAUGH, 1, "Sakaki");
                uisText.spriteName = "stage04_serif08";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif09";
                break;
                    
            case "stage04_serif09":
                charTextReset();
                hintOff();
                bcFooterSuzu.enabled = false;
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Sakaki");
                uisText.spriteName = "stage04_serif09";
                gbmTextBase.functionName = "zoomDoubleStartClick";
                gbmTextBase.strArgument = "Match";
                gbmTextBase.arrFlg = true; 
                break;
                    
            case "stage04_serif12":
                bcFooterSuzu.enabled = false;
                charTextReset();
                hintOff();
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Sakaki");
                uisText.spriteName = "stage04_serif12";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif13";
                break;
                
            case "stage04_serif13":
                bcTextBase.enabled = true;
                faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Sakaki");
                uisText.spriteName = "stage04_serif13";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif14";
                break;
                
            case "stage04_serif14":
                charTextReset();
                hintOff();
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.SMILE, 1, "Sakaki");
                uisText.spriteName = "stage04_serif14";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif15";
                break;
                
            case "stage04_serif15":
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.SMILE, 1, "Sakaki");
                uisText.spriteName = "stage04_serif15";
                // No strArgument is set because sisterSceneChange takes no parameter.
                gbmTextBase.functionName = "sisterSceneChange";
                break;
                
            case "stage04_serif16":
                hintOff();
                bcTextBase.enabled = true;
                goCharaLarge.GetComponent<TweenPosition>().Reset();
                goCharaLarge.GetComponent<TweenPosition>().enabled = true;
                largefaceChange((int)INT_DNM_FACE.LAUGH, 1, "Sakaki");
                uisText.spriteName = "stage04_serif16";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage04_serif17";
                break;
                
            case "stage04_serif17":
                bcTextBase.enabled = true;
                largefaceChange((int)INT_DNM_FACE.LAUGH, 1, "Sakaki");
                uisText.spriteName = "stage04_serif17";
                // Ending the chain here hands control to sisterInView7On, which opens up the
                // lightTouch branches.
                gbmTextBase.functionName = "sisterInView7On";
                break;                  
               
            // Ends the exchange started by serif19 in comment: the text base is switched off and
            // both footer buttons come back.
            case "stage04_serif20":
                bcTextBase.enabled = false;
                faceChange((int)INT_DNM_FACE.SMILE, 1, "Suzu");
                uisText.spriteName = "stage04_serif20";
                goFooterBtnLeft.SetActive(true);
                goFooterBtnRight.SetActive(true);
                break;                  
                                  
            // Final line; its tap runs clearScene. The buttons are hidden so the view cannot be
            // left before that.
            case "stage04_serif25":
                bcTextBase.enabled = true;
                charTextReset();
                hintOff();
                largefaceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                uisText.spriteName = "stage04_serif25";
                gbmTextBase.functionName = "clearScene";
                goFooterBtnLeft.SetActive(false);
                goFooterBtnRight.SetActive(false);
                break;                 
            #endregion
        }
    }

    /// <summary>
    /// Ends the view-7 dialogue. It sets bSisterEventCompFlg, which lightTouch,
    /// zoomStartClick("Match") and itemGet test, and rewires the footer arrows so that left goes to
    /// view 6 and right to view 1, with an int argument. goIconMatch must exist here; the only
    /// route in runs through serif11, which only itemGet("Match") shows after creating that icon.
    /// </summary>
    void sisterInView7On()
    {
        commentCler();
        hintOn();

        goSisterInView7.SetActive(true);

        bcFooterSuzu.enabled = true;

        bSisterEventCompFlg = true;

        // Turns on the Match icon that itemGet left disabled while the sister event was
        // incomplete.
        goIconMatch.GetComponent<BoxCollider>().enabled = true;

        gbmFooterBtnLeft.functionName = "footerViewChangeClick";
        gbmFooterBtnRight.functionName = "footerViewChangeClick";
        gbmFooterBtnLeft.intArgument = 6;
        gbmFooterBtnRight.intArgument = 1;
        gbmFooterBtnLeft.arrFlg = false;
        gbmFooterBtnRight.arrFlg = false;
        gbmFooterBtnLeft.strArgument = string.Empty ;
        gbmFooterBtnRight.strArgument = string.Empty ;
        uisFooterBtnLeftImg.spriteName = "play_camera_left";//フッター右左矢印
        uisFooterBtnRightImg.spriteName = "play_camera_rite";//フッター右左矢印
    }

    void sisterSceneChange()
    {
        StartCoroutine(WaitForViewChange());
    }

    /// <summary>
    /// Fades to black, switches to view 7 and fades back in, with GameinfoScript.bGbMngFlg false
    /// throughout. Each fade prefab lives 0.5 seconds under goPanel, offset by 1 in local x and
    /// scaled 1.2. Dialogue resumes at serif16 after the fade-in.
    /// </summary>
    IEnumerator WaitForViewChange()
    {
        GameinfoScript.bGbMngFlg = false;

        //ブラック演出
        GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut"))as GameObject;
        goBlockOut.transform.parent = goPanel.transform;
        goBlockOut.transform.localPosition = new Vector3(1, 0, 0);
        goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockOut);

        footerViewChangeClick(7);
        // Must follow footerViewChangeClick, whose commentCler shows the footer buttons again.
        // Hiding them here keeps the view from being left during the serif16 dialogue.
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);

        //ブラック演出
        GameObject goBlockIn = Instantiate(Resources.Load("Prefabs/BlackIn"))as GameObject;
        goBlockIn.transform.parent = goPanel.transform;
        goBlockIn.transform.localPosition = new Vector3(1, 0, 0);
        goBlockIn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockIn); 
        longComment("stage04_serif16");

        GameinfoScript.bGbMngFlg = true;
    }

    /// <summary>
    /// Stops pV7Particle and starts the fade-out that saves the stage and loads ClearScene.
    /// </summary>
    protected void clearScene()
    {
        pV7Particle.Stop();
        StartCoroutine(WaitForClear());
    }

    /// <summary>
    /// Only a fade-out is made. After 0.5 seconds clearStageSave is called before
    /// Application.LoadLevel requests the scene change.
    /// </summary>
    IEnumerator WaitForClear()
    { 
        GameinfoScript.bGbMngFlg = false;
                    
        //ブラック演出
        GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut"))as GameObject;
        goBlockOut.transform.parent = goPanel.transform;
        goBlockOut.transform.localPosition = new Vector3(1, 0, 0);
        goBlockOut.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        
        yield return new WaitForSeconds(0.5f);
        clearStageSave();
        Application.LoadLevel("ClearScene");
    }

    /// <summary>
    /// Sets the footer buttons by keyword: "Left" or "Right" shows one, "Both" shows both, and
    /// "BothNone" hides both. Any other string leaves them as they are; the text is reset in all
    /// cases.
    /// </summary>
    void commentClerFooterChange(string footerBtn)
    {
        if (footerBtn == "Left") {
            goFooterBtnLeft.SetActive(true);
        } else if (footerBtn == "Right") {
            goFooterBtnRight.SetActive(true);
        } else if (footerBtn == "Both") {
            goFooterBtnLeft.SetActive(true);
            goFooterBtnRight.SetActive(true);
        } else if (footerBtn == "BothNone") {
            goFooterBtnLeft.SetActive(false);
            goFooterBtnRight.SetActive(false);
        }
        charTextReset();
    }

    #endregion

    #region zoom

    /// <summary>
    /// Entry from goHuroshiki's touch path. serif22 then binds the text base to open the Aube
    /// close-up.
    /// </summary>
    void touchHuroshiki()
    {
        bIsText = false;
        comment( new string[]{ "0", "stage04_serif22" } );
    }

    /// <summary>
    /// Opens a close-up by key. It is ignored during a ghost event or after Aube is taken, and it
    /// hands off to suzuChoiceTouch while the Suzu item is selected. A first element other than "0"
    /// plays bgmAube for "Aube", or else bgmZoom. All current zoom objects are cleared before
    /// baseZoomStartClick opens the new one; only "Aube" has extra setup here.
    /// </summary>
    void zoomStartClick(string[] argumentArr)
    {
        if (bGhostEveActiveFlg || bAubeGetFlg) {
            return;
        }

        //スズアイテムがついていたら別処理
        if (bItemChoiceSuzuFlg) {
            suzuChoiceTouch();
            return;
        }

        //引数から
        int iSE = int.Parse(argumentArr[(int)COMMENT_TYPE_OBJ.IDX]);
        string strZoomPoint = argumentArr[(int)COMMENT_TYPE_OBJ.STR];

        // Every close-up opened here resets the nawaTouch counter, so its five touches are counted
        // from the latest zoom start.
        iNawaTouchNo = 0;

        if (strZoomPoint == "Aube" && iSE != 0) {
            audio.PlayOneShot(bgmAube);
        } else if (iSE != 0) {
            audio.PlayOneShot(bgmZoom);
        }
        
        // A Match request before the sister event is refused after its sound has already played;
        // nothing else changes.
        if(strZoomPoint == "Match" && !bSisterEventCompFlg){
            return;
        }
        // StartClickコメント
        commentCler();

        zmObjAllNoneActive();

        baseZoomStartClick(strZoomPoint, iSE);

        switch (strZoomPoint) {
            case "Aube":

                StartCoroutine(waitForPlayFlashBg());
                
                ParentZmItemObj.SetActive(true);
                // Uses Item_ZmAube03 and a stage03 line, while zoomDoubleStartClick uses
                // Item_ZmAube04 and stage04_serif23.
                goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube03"))as GameObject;
                instantZmItemStateChange(goZmItemAube);
                goZmItemAube.GetComponent<BoxCollider>().enabled = true;

                // コメント ====
                bcTextBase.enabled = false;
                faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                uisText.spriteName = "stage03_serif11";
                goFooterBtnLeft.SetActive(false);
                goFooterBtnRight.SetActive(false);
                bcFooterSuzu.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Before the sister event, only a selected Suzu item does anything, through suzuChoiceTouch.
    /// After it, Suzu must be used first (setting bToroSuzuUseFlg) and then Match. Match without
    /// Suzu gives serif18, and Suzu a second time does nothing. The Match branch sets bLightOnFlg,
    /// spends the Match icon, swaps goZmToriiToro's sprite and shows goHuroshiki.
    /// </summary>
    void lightTouch()
    {
        if (bSisterEventCompFlg) {
            if (bItemChoiceMatchFlg) {//燈籠にマッチ使った時
                if (bToroSuzuUseFlg) {//マッチ→スズの使用したか
                    //マッチ点火音
                    audio.PlayOneShot(bgmMatch);
                
                    bLightOnFlg = true;
                    bIsText = false;
                    comment(new string[]{ "1", "stage04_serif21" });
                    costItemIcon(goIconMatch, gbmIconMatch);

                    // Cleared so the next lightTouch does not take the Match branch again.
                    bItemChoiceMatchFlg = false;

                    StartCoroutine(WaitForSuzuLight());
                
                    goZmToriiToro.GetComponent<UISprite>().spriteName = "stg04_zoom_torii";
                    goHuroshiki.SetActive(true);
                    
				} else {//燈籠にマッチ使って光らせる手順じゃない
                    bIsText = false;
                    comment(new string[]{ "0", "stage04_serif18" });
                }
            } else if (bItemChoiceSuzuFlg && !bToroSuzuUseFlg) {//燈籠にスズ使った時

                audio.PlayOneShot(bgmSuzunooto);

                // The SuzuUse prefab is parented to goPanel at local origin and scale 1.
                goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse"))as GameObject;
                goSuzuUse.transform.parent = goPanel.transform;
                goSuzuUse.transform.localPosition = new Vector3(0, 0, 0);
                goSuzuUse.transform.localScale = new Vector3(1, 1, 1);

                bIsText = false;
                comment(new string[]{ "1", "stage04_serif19" });
                
                // Set after comment, so the Match branch becomes reachable on the next touch.
                bToroSuzuUseFlg = true;
                StartCoroutine(WaitForSuzuLight());  // スズの音を聞かせる時間

            } else {//上記以外ならなにもしない
                return;
            }
        } else {//姉イベント起こしてないなら
            if (bItemChoiceSuzuFlg) {
                suzuChoiceTouch();
            } else {
                return;
            }
        }
    }

    /// <summary>
    /// Waits 0.1 seconds, then shows a white prefab under goPanel (scale 1.2, 1.2, 1.0) for 1
    /// second. GameinfoScript.bGbMngFlg stays false until the prefab is destroyed.
    /// </summary>
    IEnumerator WaitForSuzuLight()
    {
        GameinfoScript.bGbMngFlg = false;

        yield return new WaitForSeconds(0.1f);

        //ホワイト演出
        goWhiteInOut = Instantiate(Resources.Load("Prefabs/WhiteINOut"))as GameObject;
        goWhiteInOut.transform.parent = goPanel.transform;
        goWhiteInOut.transform.localPosition = new Vector3(0, 0, 0);
        goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
        
        yield return new WaitForSeconds(1.0f);
        Destroy(goWhiteInOut);

        GameinfoScript.bGbMngFlg = true;
    }
    
    /// <summary>
    /// The counter rises and goNawa shakes on every call. Touches 1 to 4 play bgmKisimi and show
    /// serif01, touch 5 starts WaitForSister, and later touches do nothing more. E.g. after four
    /// touches iNawaTouchNo is 4; the fifth makes it 5 and takes the second branch.
    /// </summary>
    void nawaTouch()
    {
        iNawaTouchNo++;
        iTween.ShakePosition(goNawa, iTween.Hash("y", 0.008f));

        if (iNawaTouchNo < 5) {
            //擬音速く
            audio.PlayOneShot(bgmKisimi);

            bIsText = false;
            comment( new string[]{ "1", "stage04_serif01" } );
            // comment hid the footer buttons; they are shown again so the player can still move
            // between views after the line.
            goFooterBtnLeft.SetActive(true);
            goFooterBtnRight.SetActive(true);
        } else if (iNawaTouchNo == 5) {
            //悲鳴を上げる
            bIsText = false;
            // bcFooterSuzu stays off through the sister sequence; sisterInView7On is where it is
            // enabled again.
            bcFooterSuzu.enabled = false;
            StartCoroutine(WaitForSister());
        } else {
            return;
        }
    }

    IEnumerator WaitForSister()
    {
        GameinfoScript.bGbMngFlg = false;
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);
        goSister.SetActive(true);

        //ぎゃあああああの悲鳴擬音
        audio.PlayOneShot(bgmGyaaaaa_d);
        
        goLineEfect = Instantiate(Resources.Load("Prefabs/LineEfect"))as GameObject;
        goLineEfect.transform.parent = goPanel.transform;
        goLineEfect.transform.localPosition = new Vector3(0,0,0);
        goLineEfect.transform.localScale = new Vector3(1,1,1);
        
        bIsText = false;
        comment( new string[]{ "0", "stage04_serif02" } );
        goNawa.GetComponent<BoxCollider>().enabled = false;

        yield return new WaitForSeconds(1.5f);

        Destroy(goLineEfect);
        bIsText = false;
        comment( new string[]{ "0", "stage04_serif03" } );

        yield return new WaitForSeconds(1.5f);
        
        bIsText = false;
        comment( new string[]{ "0", "stage04_serif04" } );

        GameinfoScript.bGbMngFlg = true;
    }

    /// <summary>
    /// Continues from serif04 into the chain that starts at serif05.
    /// </summary>
    void sisterTouch()//姉の登場演出を見て
    {
        bIsText = false;
    	comment( new string[]{ "0", "stage04_serif05" } );
    }

    /// <summary>
    /// Opens a close-up over the current view, reached from dialogue chains or bound buttons. It
    /// has no guards and plays bgmAube for "Aube" and bgmZoom otherwise, whatever the first element
    /// is. Each case shows goZmBg2 and an item prefab. Unlike zoomStartClick, it neither clears
    /// existing zoom objects nor calls the base class.
    /// </summary>
    void zoomDoubleStartClick(string[] argumentArr)
    {
        int iSE = int.Parse(argumentArr[(int)COMMENT_TYPE_OBJ.IDX]);
        string strZoomPoint = argumentArr[(int)COMMENT_TYPE_OBJ.STR];

        if (strZoomPoint == "Aube") {
            audio.PlayOneShot(bgmAube);
        } else {
            audio.PlayOneShot(bgmZoom);
        }

        switch (strZoomPoint) {

            case "Aube":

                goZmBg2.SetActive(true);
                
                ParentZmItemObj.SetActive(true);

                StartCoroutine(waitForPlayFlashBg());

                ParentZmItemObj.SetActive(true);
                goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube04"))as GameObject;
                instantZmItemStateChange(goZmItemAube);
                goZmItemAube.GetComponent<BoxCollider>().enabled = true;

                // コメント ====
                bcTextBase.enabled = false;
                faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                uisText.spriteName = "stage04_serif23";
                goFooterBtnLeft.SetActive(false);
                goFooterBtnRight.SetActive(false);
                bcFooterSuzu.enabled = false;
                break;
                       
            case "Match":
                
                goZmBg2.SetActive(true);

                ParentZmItemObj.SetActive(true);
                goZmItemMatch = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmMatch"))as GameObject;
                instantZmItemStateChange(goZmItemMatch);
                goZmItemMatch.GetComponent<BoxCollider>().enabled = true;
                
                // コメント ====
                bcTextBase.enabled = false;
                faceChange((int)INT_DNM_FACE.NORMAL, 1, "Suzu");
                uisText.spriteName = "stage04_serif10";
                break;
                       
            case "Omikuji":

                goZmBg2.SetActive(true);
                
                ParentZmItemObj.SetActive(true);
                goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji"))as GameObject;
                instantZmItemStateChange(goZmItemOmikuji);
                goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
                
                //= コメント====
                bcTextBase.enabled = false;
                faceChange((int)INT_DNM_FACE.NORMAL, 0, "Suzu");
                uisTextDefo.spriteName = "def_serif10";
                // The footer buttons now close this close-up through zoomDoubleEndClick with
                // "Omikuji" instead of changing view.
                gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
                gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
                uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
                uisFooterBtnRightImg.spriteName = "play_camera_cancel";
                gbmFooterBtnLeft.strArgument = "Omikuji";
                gbmFooterBtnRight.strArgument = "Omikuji";
                break;
        }

    }

    /// <summary>
    /// The rest of the Aube pickup runs in waitForSuzuAube.
    /// </summary>
    void aubeTouch()
    {
        audio.PlayOneShot(bgmTin);
        StartCoroutine(waitForSuzuAube());
    }

    /// <summary>
    /// Sets bAubeGetFlg at once, which from now on blocks comment and zoomStartClick. The item
    /// tweens (1 s), then goFooterSuzu scales with a flash (0.3 s). The close-up is then closed
    /// through zoomEndClick, and after another 0.3 s serif24 is set directly, since comment would
    /// now return early. Its tap goes through longComment to serif25 and clearScene.
    /// </summary>
    IEnumerator waitForSuzuAube()
    {
        GameinfoScript.bGbMngFlg = false;
        bAubeGetFlg = true;

        // スズアイテム落ちてくる
        goZmItemAube.GetComponent<TweenPosition>().enabled = true;
        goZmItemAube.GetComponent<TweenScale>().enabled = true;

        yield return new WaitForSeconds(1.0f);

        // スズアイテム取る
        goFooterSuzu.GetComponent<TweenScale>().enabled = true;

        StartCoroutine(waitForPlayFlashBg());
        yield return new WaitForSeconds(0.3f);

        // スズアイテムを消す
        goFooterSuzu.GetComponent<TweenScale>().enabled = false;
        // Its "Aube" case hides goZmBg2 and destroys goZmItemAube; "0" goes on to baseZoomEndClick
        // and chgItemChoiceBg.
        zoomEndClick(new string[]{ "0", "Aube" });
        
        yield return new WaitForSeconds(0.3f);
        suzuChoiceOff();
        hintOff();

        // 発展演出
        bcFooterSuzu.enabled = false;
        charTextReset();
        bcTextBase.enabled = true;
        goCharaLarge.GetComponent<TweenPosition>().Reset();
        goCharaLarge.GetComponent<TweenPosition>().enabled = true;
        largefaceChange((int)INT_DNM_FACE.SMILE, 1, "Suzu");//立絵登場
        uisText.spriteName = "stage04_serif24";
        gbmTextBase.functionName = "longComment";
        gbmTextBase.strArgument = "stage04_serif25";
        gbmTextBase.arrFlg = false;
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);
        
        GameinfoScript.bGbMngFlg = true;
    }
    
    /// <summary>
    /// Closes a close-up. goLightOn is restored when the current view is 2, baseZoomEndClick closes
    /// the zoom, and zoom objects and text are cleared while the footer buttons come back. Only
    /// "Aube" needs extra cleanup of goZmBg2 and its item.
    /// </summary>
    void zoomEndClick(string[] argumentArr)
    {
        if (bLightOnFlg && panelViewNumber == 2) {
            goLightOn.SetActive(true);
        }

        //引数
        int iSE = int.Parse(argumentArr[(int)COMMENT_TYPE_OBJ.IDX]);
        string strZoomPoint = argumentArr[(int)COMMENT_TYPE_OBJ.STR];

        baseZoomEndClick(strZoomPoint, iSE);

        zmObjAllNoneActive();

        commentCler();

        chgItemChoiceBg(false, iSE);

        switch (strZoomPoint) {
            case "Aube":
                goZmBg2.SetActive(false);
                Destroy(goZmItemAube);
                charTextReset();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Cancel for the Omikuji close-up from zoomDoubleStartClick. It destroys that close-up and
    /// silently reopens ZmOmikuji (first element "0"), then rebinds both footer buttons to
    /// zoomEndClick with "Omikuji".
    /// </summary>
    void zoomDoubleEndClick(string[] argumentArr)//コメントで開く用のメソッドより戻る
    {
        int iSE = int.Parse(argumentArr[(int)COMMENT_TYPE_OBJ.IDX]);
        string strZoomPoint = argumentArr[(int)COMMENT_TYPE_OBJ.STR];
        switch (strZoomPoint) {
            case "Omikuji":
                audio.PlayOneShot(bgmCancel);
                
                goZmBg2.SetActive(false);
                Destroy(goZmItemOmikuji);
                charTextReset();
                //ここから成功ズーム☆
                zoomStartClick(new string[]{ "0", "ZmOmikuji" });
                
                // Set after zoomStartClick, so these bindings, not any it made, are the ones left
                // in place.
                gbmFooterBtnLeft.functionName = "zoomEndClick";
                gbmFooterBtnRight.functionName = "zoomEndClick";
                gbmFooterBtnLeft.strArgument = "Omikuji";
                gbmFooterBtnRight.strArgument = "Omikuji";
                break;
        }
    }
    
    #endregion

    /// <summary>
    /// Resets text, ends the item close-up in the base class, plays a sound and takes a slot number
    /// from itemGetNo. "Ema" gets bgmEma and no icon here. "Omikuji" and "Match" create an icon
    /// under ParentItemIconObj bound to itemChoiceOn, then reopen the close-up they came from.
    /// Other types get only the sound and the base handling.
    /// </summary>
    void itemGet(string itemType)
    {
        //コメント消す
        charTextReset();
        
        baseZoomEndItemGet();

        int iItemNo = 0;

        if (itemType == "Ema") {//絵馬のSE
            audio.PlayOneShot(bgmEma);
            iItemNo = 0;
        } else {//通常のSE
            audio.PlayOneShot(bgmItem);
            iItemNo = itemGetNo();
        }     

        switch (itemType) {
            case "Omikuji":
                ////アイテム取得のフラグをtrueに
                bItemGetOmikujiFlg = true;
                
                //アイテムアイコン生成
                goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji"))as GameObject;
                goIconOmikuji.transform.parent = ParentItemIconObj.transform;

                gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();

                //アイテムアイコン配置
                itemIconPosition(goIconOmikuji, iItemNo);
                // The icon's button gets the slot number, the item type and itemChoiceOn as its
                // handler.
                itemIconGbmChange(gbmIconOmikuji, iItemNo, itemType, "itemChoiceOn");
                
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);

                //開いてるズームを閉じちゃう奴
                zoomStartClick(new string[]{ "0", "ZmOmikuji" });

                checkDestroyObj();
                
                goOmikujiInZmOmikuji.SetActive(false);
                break;
                       
            case "Match":
                ////アイテム取得のフラグをtrueに
                bItemGetMatchFlg = true;
                
                //アイテムアイコン生成
                goIconMatch = Instantiate(Resources.Load("Prefabs/ItemIcon/IconMatch"))as GameObject;
                goIconMatch.transform.parent = ParentItemIconObj.transform;
                gbmIconMatch = goIconMatch.GetComponent<GameButtonManager>();

                //アイテムアイコン配置
                itemIconPosition(goIconMatch, iItemNo);
                itemIconGbmChange(gbmIconMatch, iItemNo, itemType, "itemChoiceOn");

                //姉イベント起こしてないならアイコンのコライダーOFF
                if (!bSisterEventCompFlg) {
                    // Match cannot be selected until sisterInView7On re-enables this collider.
                    goIconMatch.GetComponent<BoxCollider>().enabled = false;
                }
                
                // アイテムゲット演出消す
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);
                checkDestroyObj();

                // ボタンから呼び出してないから開いてるズームを閉じちゃう奴
                zoomStartClick(new string[]{ "0", "ZmHaiden" });

                // comment runs after the zoom reopen, whose commentCler would otherwise wipe this
                // line. "1" skips the select sound, since bgmItem has already played.
                bIsText = false;
                comment( new string[]{ "1", "stage04_serif11" } );

                break;
        }
    }

    /// <summary>
    /// Clears all zoom state: bIsZoom false, zoom panel hidden, zoom scene panels off and zoom
    /// items destroyed. zoomStartClick runs it before opening a close-up, and zoomEndClick runs it
    /// after baseZoomEndClick.
    /// </summary>
    void zmObjAllNoneActive()
    {
        bIsZoom = false;
        goPanelZoom.SetActive(false);
        zmScenePanelAllOff();
        destroyAllZmItem();
    }
}
