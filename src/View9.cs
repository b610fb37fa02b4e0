/*
 * Runs the stage 9 scene: switching between seven camera views with the footer arrows, zooming
 * into objects, picking up items, using the Suzu item, a four-dial lock panel and the final clear.
 * The story is a chain of dialogue steps in longComment, and each step stores the next method name
 * and argument in gbmTextBase, so the player's taps walk the chain. Coroutines play fade, flash
 * and shake effects between steps, holding GameinfoScript.bGbMngFlg false until they finish. The
 * flags bSisterTalkEvntFlg and bItemGetOfuda1Flg to bItemGetOfuda3Flg, together with the counters
 * iTouchSisterNo and iTouchSuzuNo, record how far the player has got and decide which branches
 * later clicks take.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The class declares no fields of its own. Every flag, game object, sound and base method it uses
/// is inherited from ViewObj9 or a class above it.
/// </summary>
public class View9 : ViewObj9
{
    void Awake()
    {
        objAwake();
    }
    // Use this for initialization
    void Start()
    {
        // The scene opens on view 1. Nothing in this class sets bFirstViewChange before this call,
        // so the view-change sound and the ghost check depend on the value it starts with.
        baseStart();
        footerViewChangeClick(1);
        introTitle(9);
        creatFog();
    }

    // Update is called once per frame
    void Update()
    {
        baseUpdate();
        //まばたきコルーチン処理
        fBlinkTime += Time.deltaTime;
        if (fClearBlinkTime < fBlinkTime)
        {
            // WaitForBlink sets fBlinkTime back to zero before its first yield, so this check
            // stops firing right away. Each time the threshold is crossed starts one coroutine,
            // not one per frame.
            StartCoroutine(WaitForBlink());
        }
    }
    //--------------------------------------------------
    // まばたきコルーチン
    //--------------------------------------------------
    IEnumerator WaitForBlink()
    {
        fBlinkTime = 0;

        // Only an animation whose object is active in the hierarchy is disabled. Reset is still
        // called on both animations whether or not their objects are active.
        if (goFaceSmallAnim.activeInHierarchy) {
            uisaFaceSmallAnim.enabled = false;
        }
        uisaFaceSmallAnim.Reset();
        
        if (goFaceLargeAnim.activeInHierarchy){
            uisaFaceLargeAnim.enabled = false;
        }
        uisaFaceLargeAnim.Reset();

        // With float arguments, Random.Range gives a value from 5 to 15 inclusive, so the face
        // stays still for a random 5 to 15 seconds (for example 9.3 s) before Blink.
        yield return new WaitForSeconds(Random.Range(5.0f, 15.0f));
        Blink();
    }

    /// <summary>
    /// Re-enables only the face animations whose objects are active at this moment. A face that is
    /// hidden now stays disabled until a later cycle finds it active.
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
    //コメント共通クリア
    void commentCler()
    {
        // Clears the character text and shows both footer arrows again. Callers that need the
        // arrows hidden must hide them again after calling this.
        charTextReset();
        goFooterBtnLeft.SetActive(true);
        goFooterBtnRight.SetActive(true);
    }
    //フッターのビューチェンジ左右押した時
    private void footerViewChangeClick(int paramViewNumber)
    {
        // The view-change sound plays only once bFirstViewChange is true. The view 1 branch sets
        // that flag after its first run.
        if (bFirstViewChange)
        {
            audio.PlayOneShot(bgmView);
        }
        //すべてのパネルをチェックしてオフ
        goPanelView1.SetActive(false);
        // Every view panel and the zoom panel is turned off first, and the view number then turns
        // on the behaviour for one view. A number outside 1 to 7 leaves every panel off and does
        // nothing more.
        goPanelView2.SetActive(false);
        goPanelView3.SetActive(false);
        goPanelView4.SetActive(false);
        goPanelView5.SetActive(false);
        goPanelView6.SetActive(false);
        goPanelView7.SetActive(false);
        goPanelZoom.SetActive(false);

        if (paramViewNumber == 1)
        {
            bGhostEncountInSceneFlg = true;
            // On view 1, ghosts are allowed only after the first view change. While
            // bFirstViewChange is false the flag is cleared again, so entering the scene never
            // triggers the ghost check.
            if (!bFirstViewChange)
            {
                bGhostEncountInSceneFlg = false;
            }

            // The particle effect belongs to view 7. Views 1 and 6, the two arrow targets from
            // view 7, stop it, and view 7 starts it.
            pV7Particle.Stop();
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
            bFirstViewChange = true;
        }
        if (paramViewNumber == 2)
        {
            bGhostEncountInSceneFlg = true;
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
        }
        if (paramViewNumber == 3)
        {
            bGhostEncountInSceneFlg = true;
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
        }
        if (paramViewNumber == 4)
        {
            // Views 4 and 5 allow a ghost only after the sister talk event has set
            // bSisterTalkEvntFlg.
            if (!bSisterTalkEvntFlg)
            {
                bGhostEncountInSceneFlg = false;
            }
            else
            {
                bGhostEncountInSceneFlg = true;
            }
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
        }
        if (paramViewNumber == 5)
        {
            if (!bSisterTalkEvntFlg)
            {
                bGhostEncountInSceneFlg = false;
            }
            else
            {
                bGhostEncountInSceneFlg = true;
            }
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
        }
        if (paramViewNumber == 6)
        {
            pV7Particle.Stop();
            bGhostEncountInSceneFlg = true;
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
            ghostEncount();//人魂出現チェック
        }
        if (paramViewNumber == 7)
        {
            // View 7 is the only view that switches without calling ghostEncount.
            pV7Particle.Play();
            bGhostEncountInSceneFlg = true;
            baseFooterViewChangeClick(paramViewNumber);
            commentCler();
        }
    }
    //コメントパターン
    void comment(string[] argumentArr)
    {
        // argumentArr[0] must be integer text, or int.Parse throws a FormatException.
        // argumentArr[1] is the text key passed to baseComment.
        int iCommentType = int.Parse(argumentArr[0]);
        string strTextType = argumentArr[1];

        //ボタンを消す
        goFooterBtnLeft.SetActive(false);
        // Both arrows are hidden before the bIsText check. When a text is already showing, the
        // method returns and the arrows stay hidden until something such as commentCler shows them
        // again.
        goFooterBtnRight.SetActive(false);

        //白い煙の時
        if (iCommentType == 0) { audio.PlayOneShot(bgmItemselect); }
        // Type 0 plays the select sound even when the comment is then rejected because a text is
        // already up.
        if (bIsText == true) { return; }

        if (bIsText == false)
        {
            // bIsText is set before baseComment so that a second comment call returns early
            // instead of overlapping this text.
            bIsText = true;
            baseComment(strTextType);
            switch (strTextType)
            {
                
            }
        }
    }

    /// <summary>
    /// Each case sets the face and the text sprite for one line of dialogue. Cases that continue
    /// the story enable the text base and store "longComment" with the next key in gbmTextBase, so
    /// the chain runs 02→04, 05, 08→11, 12→17 and 18→22. Cases 11, 17 and 22 hand over to another
    /// method. A key with no case only plays the select sound.
    /// </summary>
    void longComment(string textype)
    {
        audio.PlayOneShot(bgmItemselect);
        
        switch (textype)
        {
            case "stage09_serif02":
                bcTextBase.enabled = true;
                faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif02";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif03";
                break;

            case "stage09_serif03":
                charTextReset();
                bcTextBase.enabled = true;
                faceChange(FACE.BASE, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif03";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif04";
                break;

            case "stage09_serif04":
                charTextReset();
                bcTextBase.enabled = false;
                faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif04";
                bcFooterSuzu.enabled = true;//鈴ボタンをオンにする
                break;

            case "stage09_serif05":
                charTextReset();
                bcTextBase.enabled = false;
                faceChange(FACE.TAIKAN, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif05";
                // waitForUseSuzu1 disables the sister's collider and then calls this case.
                // Enabling it here makes the sister tappable again for the second Suzu use.
                goZmSisterInEma.GetComponent<BoxCollider>().enabled = true;
                break;

            //鈴を手渡した時
            case "stage09_serif08":
                bcTextBase.enabled = true;
                faceChange(6, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif08";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif09";
                break;

            case "stage09_serif09":
                bcTextBase.enabled = true;
                faceChange(FACE.ASLEEP, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif09";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif10";
                break;

            case "stage09_serif10":
                bcTextBase.enabled = true;
                faceChange(FACE.BASE, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif10";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif11";
                break;

            //シスターに声をかける
            case "stage09_serif11":
                bcTextBase.enabled = true;
                faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif11";
                gbmTextBase.functionName = "sisterSceneChange";
                break;

            //シスターとの会話シーン
            case "stage09_serif12":
                charTextReset();
                // Rewinding the tween before enabling it makes the large character slide in again
                // each time this line is reached.
                goCharaLarge.GetComponent<TweenPosition>().Reset();
                goCharaLarge.GetComponent<TweenPosition>().enabled = true;
                largefaceChange(FACE.BASE, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif12";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif13";
                break;

            case "stage09_serif13":
                bcTextBase.enabled = true;
                faceChange(FACE.ASLEEP, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif13";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif14";
                break;

            case "stage09_serif14":
                // noSmallChar is called for lines shown with only the large character (14, 16 and
                // 20). The lines in between bring a small face back with faceChange.
                noSmallChar();
                bcTextBase.enabled = true;
                largefaceChange(FACE.TIETA, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif14";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif15";
                break;
            case "stage09_serif15":
                bcTextBase.enabled = true;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);
                largefaceChange(FACE.TIETA, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif15";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif16";
                break;

            case "stage09_serif16":
                noSmallChar();
                bcTextBase.enabled = true;
                largefaceChange(FACE.BASE, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif16";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif17";
                break;

            case "stage09_serif17":
                bcTextBase.enabled = true;
                largefaceChange(FACE.TAIKAN, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif17";
                gbmTextBase.functionName = "sisterSceneChange2";
                break;

                //シスターとのシーン終了後
            case "stage09_serif18":
                bcTextBase.enabled = true;
                goCharaLarge.GetComponent<TweenPosition>().Reset();
                goCharaLarge.GetComponent<TweenPosition>().enabled = true;
                largefaceChange(FACE.BASE, 1, CHARACTER.SAKAKI);
                uisText.spriteName = "stage09_serif18";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif19";
                break;

            case "stage09_serif19":
                bcTextBase.enabled = true;
                faceChange(FACE.TAIKAN, 1, CHARACTER.SUZU);
                largefaceChange(FACE.BASE, 1, CHARACTER.SAKAKI);
                uisText.spriteName = "stage09_serif19";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif20";
                break;

            case "stage09_serif20":
                noSmallChar();
                bcTextBase.enabled = true;
                largefaceChange(FACE.TIETA, 1, CHARACTER.SAKAKI);
                uisText.spriteName = "stage09_serif20";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif21";
                break;

            case "stage09_serif21":
                bcTextBase.enabled = true;
                goCharaLarge.GetComponent<TweenPosition>().Reset();
                goCharaLarge.GetComponent<TweenPosition>().enabled = true;
                largefaceChange(FACE.TAIKAN, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif21";
                gbmTextBase.functionName = "longComment";
                gbmTextBase.strArgument = "stage09_serif22";
                break;

            case "stage09_serif22":
                bcTextBase.enabled = true;
                faceChange(FACE.TAIKAN, 1, CHARACTER.SUZU);
                largefaceChange(FACE.TAIKAN, 1, CHARACTER.HIRAKO);
                uisText.spriteName = "stage09_serif22";
                gbmTextBase.functionName = "hirakoInView7";
                break;
        }
    }

    void hirakoInView7()
    {
        //人魂チェックの時間短くする
        bSisterTalkEvntFlg = true;

        commentCler();
        goSisterInView7.SetActive(true);
        bcFooterSuzu.enabled = true;
        // goIconColliderOff is destroyed, not just deactivated. This runs once, at the end of the
        // dialogue chain.
        Destroy(goIconColliderOff);
        footerOn();
        // Rewires the footer arrows for view 7: left goes to view 6 and right to view 1, each
        // passing only the int argument, with arrFlg cleared and the string argument emptied.
        gbmFooterBtnLeft.functionName = "footerViewChangeClick";
        gbmFooterBtnRight.functionName = "footerViewChangeClick";
        gbmFooterBtnLeft.intArgument = 6;
        gbmFooterBtnRight.intArgument = 1;
        gbmFooterBtnLeft.arrFlg = false;
        gbmFooterBtnRight.arrFlg = false;
        gbmFooterBtnLeft.strArgument = string.Empty;
        gbmFooterBtnRight.strArgument = string.Empty;
        uisFooterBtnLeftImg.spriteName = "play_camera_left";
        uisFooterBtnRightImg.spriteName = "play_camera_rite";
    }

    void sisterSceneChange()
    {
        StartCoroutine(WaitForViewChange());
    }

    IEnumerator WaitForViewChange()
    {
        GameinfoScript.bGbMngFlg = false;
        GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
        // The fade prefab is parented to goPanel at local position (1, 0, 0) and scale 1.2, and is
        // destroyed after its 0.5 s.
        goBlockOut.transform.parent = goPanel.transform;
        goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
        goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockOut);

        footerViewChangeClick(5);
        // footerViewChangeClick calls commentCler, which shows the arrows. They are hidden again
        // here so the player cannot leave during the talk scene.
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);

        GameObject goBlockIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
        goBlockIn.transform.parent = goPanel.transform;
        goBlockIn.transform.localPosition = new Vector3(1f, 0f, 0f);
        goBlockIn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockIn);

        yield return new WaitForSeconds(0.5f);
        goEventSceneInTyozu.SetActive(true);
        yield return new WaitForSeconds(3f);
        // The event object is destroyed, not deactivated, after its 3 seconds on screen.
        Destroy(goEventSceneInTyozu);

        longComment("stage09_serif12");
        GameinfoScript.bGbMngFlg = true;
    }

    void sisterSceneChange2()
    {
        StartCoroutine(WaitForViewChange2());
    }

    IEnumerator WaitForViewChange2()
    {
        GameinfoScript.bGbMngFlg = false;
        GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
        goBlockOut.transform.parent = goPanel.transform;
        goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
        goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockOut);

        footerViewChangeClick(7);
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);

        GameObject goBlockIn = Instantiate(Resources.Load("Prefabs/BlackIn")) as GameObject;
        goBlockIn.transform.parent = goPanel.transform;
        goBlockIn.transform.localPosition = new Vector3(1f, 0f, 0f);
        goBlockIn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(0.5f);
        Destroy(goBlockIn);
        longComment("stage09_serif18");

        GameinfoScript.bGbMngFlg = true;
    }

    void sisterTouch()
    {
        // Touching the sister counts only while the Suzu item is chosen. The first counted touch
        // runs the first Suzu scene and the second runs the Suzu-rope scene; the third and later
        // do nothing.
        if (bItemChoiceSuzuFlg)
        {
            iTouchSisterNo++;
            if (iTouchSisterNo == 1)
            {
                StartCoroutine(waitForUseSuzu1());
            }
            else if (iTouchSisterNo == 2)
            {
                StartCoroutine(waitForSuzuNawa());
            }
            else{ return; }
        }
    }
    IEnumerator waitForUseSuzu1()
    {
        GameinfoScript.bGbMngFlg = false;
        audio.PlayOneShot(bgmSuzunooto);
        goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
        goSuzuUse.transform.parent = goPanel.transform;
        goSuzuUse.transform.localPosition = new Vector3(0f, 0f, 0f);
        goSuzuUse.transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(1f);
        Destroy(goSuzuUse);

        iTween.ShakePosition(goZmSisterInEma, iTween.Hash("x", 0.015f, "y", 0.015f));
        // The collider is disabled before longComment("stage09_serif05") re-enables it. Swapping
        // these two lines would leave the sister untappable.
        goZmSisterInEma.GetComponent<BoxCollider>().enabled = false;
        longComment("stage09_serif05");
        GameinfoScript.bGbMngFlg = true;
    }

    IEnumerator waitForSuzuNawa()
    {
        GameinfoScript.bGbMngFlg = false;
        charTextReset();
        audio.PlayOneShot(bgmSuzunooto);
        goSuzuUse = Instantiate(Resources.Load("Prefabs/SuzuUse/SuzuUse")) as GameObject;
        goSuzuUse.transform.parent = goPanel.transform;
        goSuzuUse.transform.localPosition = new Vector3(0f, 0f, 0f);
        goSuzuUse.transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(1f);
        Destroy(goSuzuUse);

        StartCoroutine(waitForPlayFlashBg());

        yield return new WaitForSeconds(1f);

        audio.PlayOneShot(bgmIron);

        goZmSuzuInEma.SetActive(true);
        iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.010f, "y", 0.010f));

        yield return new WaitForSeconds(1f);

        bcTextBase.enabled = false;
        faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
        uisText.spriteName = "stage09_serif06";
        suzuChoiceOff();
        bcFooterSuzu.enabled = false;
        GameinfoScript.bGbMngFlg = true;
    }
    
    void suzuTouch()
    {
        charTextReset();
        // Each tap counts up. Taps 1 to 6 shake the Suzu harder, by 0.005 plus 0.002 for each
        // earlier tap, so the fourth tap shakes by 0.005 + 3 × 0.002 = 0.011. The seventh tap
        // starts the white fade.
        iTouchSuzuNo++;
        switch (iTouchSuzuNo)
        {
            case 1:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.005f, "y", 0.005f));
                break;
            case 2:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.007f, "y", 0.007f));
                break;
            case 3:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.009f, "y", 0.009f));
                break;
            case 4:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.011f, "y", 0.011f));
                break;
            case 5:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.013f, "y", 0.013f));
                break;
            case 6:
                audio.PlayOneShot(bgmZoom);
                iTween.ShakePosition(goZmSuzuInEma, iTween.Hash("x", 0.015f, "y", 0.015f));
                break;
            case 7:
                audio.PlayOneShot(bgmZoom);
                StartCoroutine(waitForWhiteInOut());
                break;
            // From the eighth tap on, nothing happens beyond the text reset already done. The
            // counter still goes up.
            default:
                return;
        }
    }

    IEnumerator waitForWhiteInOut()
    {
        GameinfoScript.bGbMngFlg = false;
        GameObject goWhiteInOut = Instantiate(Resources.Load("Prefabs/WhiteINOut")) as GameObject;
        goWhiteInOut.transform.parent = goPanel.transform;
        goWhiteInOut.transform.localPosition = new Vector3(1f, 0f, 0f);
        goWhiteInOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(1.0f);
        Destroy(goWhiteInOut);

        // Transform.FindChild returns null when no child has that name. Each of Child1 to Child4
        // must exist under the sister object, or GetComponent throws here.
        goZmSisterInEma.transform.FindChild("Child1").gameObject.GetComponent<TweenAlpha>().enabled = true;
        goZmSisterInEma.transform.FindChild("Child2").gameObject.GetComponent<TweenAlpha>().enabled = true;
        goZmSisterInEma.transform.FindChild("Child3").gameObject.GetComponent<TweenAlpha>().enabled = true;
        goZmSisterInEma.transform.FindChild("Child4").gameObject.GetComponent<TweenAlpha>().enabled = true;
        goZmSuzuInEma.GetComponent<TweenAlpha>().enabled = true;
        yield return new WaitForSeconds(1.0f);

        Destroy(goZmSisterInEma);
        Destroy(goZmSuzuInEma);
        bcTextBase.enabled = true;
        faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
        uisText.spriteName = "stage09_serif07";
        gbmTextBase.functionName = "longComment";
        gbmTextBase.strArgument = "stage09_serif08";
        // arrFlg is cleared here as well as the key being set, matching the other chain starts
        // that come from coroutines.
        gbmTextBase.arrFlg = false;
        GameinfoScript.bGbMngFlg = true;
    }

    protected void clearScene()
    {
        // The view 7 particle is stopped before the clear sequence begins.
        pV7Particle.Stop();
        StartCoroutine(WaitForClear());
    }

    IEnumerator WaitForClear()
    {
        // The flag is not set back: after a 0.5 s black-out the progress is saved and
        // Application.LoadLevel replaces the scene with ClearScene.
        GameinfoScript.bGbMngFlg = false;
        GameObject goBlockOut = Instantiate(Resources.Load("Prefabs/BlackOut")) as GameObject;
        goBlockOut.transform.parent = goPanel.transform;
        goBlockOut.transform.localPosition = new Vector3(1f, 0f, 0f);
        goBlockOut.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return new WaitForSeconds(0.5f);

        clearStageSave();
        Application.LoadLevel("ClearScene");
    }

    //フッターのビューチェンジ左右ボタンを切り替える
    private void commentClerFooterChange(string footerBtn)
    {
        if (footerBtn == "Left")
        {
            goFooterBtnLeft.SetActive(true);
        }
        else if (footerBtn == "Right")
        {
            goFooterBtnRight.SetActive(true);
        }
        else if (footerBtn == "Both")
        {
            goFooterBtnLeft.SetActive(true);
            goFooterBtnRight.SetActive(true);
        }
        else if (footerBtn == "BothNone")
        {
            goFooterBtnLeft.SetActive(false);
            goFooterBtnRight.SetActive(false);
        }
        charTextReset();
    }

    void zoomStartClick(string[] argumentArr)
    {
        //人魂をクリックして見れない状態
        if (bGhostEveActiveFlg) { return; }
        if (bItemChoiceSuzuFlg)
        {
            suzuChoiceTouch();
            return;
        }
        // argumentArr[0] selects the sound: "0" is silent, and any other integer plays bgmAube for
        // "Aube" and bgmZoom for other types. For example, "1","Aube" plays bgmAube and
        // "0","ZmOmikuji" plays nothing.
        int iBgmNum = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];

        if (strZoomType == "Aube" && iBgmNum != 0){
            audio.PlayOneShot(bgmAube);
        }else if(iBgmNum != 0){
            audio.PlayOneShot(bgmZoom);
        }

        // The text is cleared and every zoom object and item is removed before baseZoomStartClick,
        // so each zoom starts from an empty zoom panel.
        commentCler();
        zmObjAllNoneActive();
        baseZoomStartClick(strZoomType, iBgmNum);

        switch (strZoomType)
        {
            case "Aube":
                // The Aube zoom hides both arrows, disables the footer Suzu and the icons, and
                // enables the item's collider, leaving the item as the only way forward.
                StartCoroutine(waitForPlayFlashBg());
                ParentZmItemObj.SetActive(true);
                goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube09")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemAube);
                goZmItemAube.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif24";
                goFooterBtnLeft.SetActive(false);
                goFooterBtnRight.SetActive(false);
                bcFooterSuzu.enabled = false;
                iconColliderOff();
                break;

            case "ZmEma9":
                goZmEma.SetActive(true);
                // The first Ema zoom before the talk event hides Ofuda3 and starts the sister
                // event. After the talk, Ofuda3 is shown until it has been picked up, with a
                // default line.
                if(!bSisterTalkEvntFlg){
                    goZmOfuda3InEma.SetActive(false);
                    StartCoroutine(waitForSisterEv());
                }
                else{
                    if (!bItemGetOfuda3Flg)
                    {
                        goZmOfuda3InEma.SetActive(true);
                    }
                    faceChange(FACE.BASE, 0, CHARACTER.SUZU);
                    uisTextDefo.spriteName = "def_serif11";
                    bcTextBase.enabled = false;
                }
                break;

            case "Ofuda1":
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda1 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda01")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda1);
                bcTextBase.enabled = false;
                faceChange(FACE.CALL, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif23";
                break;

            case "Ofuda2":
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda2 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda02")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda2);
                bcTextBase.enabled = false;
                faceChange(FACE.CALL, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif23";
                // In this single zoom, the Ofuda2 and Ofuda3 items have their colliders disabled.
                // zoomDoubleStartClick enables them.
                goZmItemOfuda2.GetComponent<BoxCollider>().enabled = false;
                break;

            case "Ofuda3":
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda3 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda03")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda3);
                bcTextBase.enabled = false;
                faceChange(FACE.CALL, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif23";
                goZmItemOfuda3.GetComponent<BoxCollider>().enabled = false;
                break;
        }
    }

    IEnumerator waitForSisterEv()
    {
        GameinfoScript.bGbMngFlg = false;
        footerOff();
        iconColliderOff();
        bcFooterSuzu.enabled = false;

        audio.PlayOneShot(bgmMystery);
        goLineEf = Instantiate(Resources.Load("Prefabs/LineEfect")) as GameObject;
        goLineEf.transform.parent = goPanel.transform;
        goLineEf.transform.localPosition = new Vector3(1f, 0f, 0f);
        goLineEf.transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(1f);
        Destroy(goLineEf);

        faceChange(FACE.S_KITUNE, 1, CHARACTER.SUZU);
        uisText.spriteName = "stage09_serif01";
        bcTextBase.enabled = true;
        gbmTextBase.functionName = "longComment";
        gbmTextBase.strArgument = "stage09_serif02";
        gbmTextBase.arrFlg = false;
        GameinfoScript.bGbMngFlg = true;
    }

    void zoomDoubleStartClick(string[] argumentArr)
    {
        // This sound plays for every call, whatever the first argument holds.
        audio.PlayOneShot(bgmZoom);
        int iBgmNum = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];//変数で取得

        switch (strZoomType)
        {
            case "Ofuda1":
                goZmBg2.SetActive(true);
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda1 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda01")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda1);
                goZmItemOfuda1.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);

                uisText.spriteName = "stage09_serif23";
                // Both arrows are pointed at zoomDoubleEndClick with the same item name, so either
                // arrow closes this inner zoom.
                gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
                gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
                gbmFooterBtnLeft.strArgument = "Ofuda1";
                gbmFooterBtnRight.strArgument = "Ofuda1";
                break;

            case "Ofuda2":
                goZmBg2.SetActive(true);
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda2 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda02")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda2);
                goZmItemOfuda2.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif23";
                gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
                gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
                gbmFooterBtnLeft.strArgument = "Ofuda2";
                gbmFooterBtnRight.strArgument = "Ofuda2";
                break;

            case "Ofuda3":
                goZmBg2.SetActive(true);
                ParentZmItemObj.SetActive(true);
                goZmItemOfuda3 = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOfuda03")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOfuda3);
                goZmItemOfuda3.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage09_serif23";
                gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
                gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
                gbmFooterBtnLeft.strArgument = "Ofuda3";
                gbmFooterBtnRight.strArgument = "Ofuda3";
                break;

            case "Aube":
                goZmBg2.SetActive(true);
                ParentZmItemObj.SetActive(true);
                StartCoroutine(waitForPlayFlashBg());
                ParentZmItemObj.SetActive(true);
                goZmItemAube = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmAube08")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemAube);
                goZmItemAube.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 1, CHARACTER.SUZU);
                uisText.spriteName = "stage08_serif04";
                goFooterBtnLeft.SetActive(false);
                goFooterBtnRight.SetActive(false);
                bcFooterSuzu.enabled = false;
                break;

            //拡大してクリックでウィンドウ閉じる
            case "Omikuji":
                goZmBg2.SetActive(true);
                ParentZmItemObj.SetActive(true);
                goZmItemOmikuji = Instantiate(Resources.Load("Prefabs/ZmItems/Item_ZmOmikuji")) as GameObject;//アイテム
                instantZmItemStateChange(goZmItemOmikuji);
                goZmItemOmikuji.GetComponent<BoxCollider>().enabled = true;
                bcTextBase.enabled = false;
                faceChange(FACE.BASE, 0, CHARACTER.SUZU);
                uisTextDefo.spriteName = "def_serif10";
                gbmFooterBtnLeft.functionName = "zoomDoubleEndClick";
                gbmFooterBtnRight.functionName = "zoomDoubleEndClick";
                // For the Omikuji, both arrow images become cancel icons, and zoomDoubleEndClick
                // is passed the same name as the other items.
                uisFooterBtnLeftImg.spriteName = "play_camera_cancel";
                uisFooterBtnRightImg.spriteName = "play_camera_cancel";
                gbmFooterBtnLeft.strArgument = "Omikuji";
                gbmFooterBtnRight.strArgument = "Omikuji";
                break;
        }
    }

    void aubeTouch()
    {
        audio.PlayOneShot(bgmTin);
        // The tin sound plays right away. The rest of the Aube sequence runs in waitForSuzuAube.
        StartCoroutine(waitForSuzuAube());
    }

    IEnumerator waitForSuzuAube(){
        GameinfoScript.bGbMngFlg = false;
        goZmItemAube.GetComponent<TweenPosition>().enabled = true;
        goZmItemAube.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(1f);

        goFooterSuzu.GetComponent<TweenScale>().enabled = true;
        StartCoroutine(waitForPlayFlashBg());
        yield return new WaitForSeconds(0.3f);
        goFooterSuzu.GetComponent<TweenScale>().enabled = false;
        // Both zoomEndClick calls pass "0", so closing these zooms plays no sound.
        zoomEndClick(new string[] { "0", "Aube" });
        yield return new WaitForSeconds(0.3f);
        suzuChoiceOff();
        zoomEndClick( new string[] { "0", "Mizuguchi" });
        charTextReset();
        bcTextBase.enabled = true;
        goCharaLarge.GetComponent<TweenPosition>().Reset();
        goCharaLarge.GetComponent<TweenPosition>().enabled = true;
        largefaceChange(FACE.TAIKAN, 1, CHARACTER.SUZU);
        uisText.spriteName = "stage09_serif25";
        // The final line's tap calls clearScene, which saves and leaves for the clear scene.
        gbmTextBase.functionName = "clearScene";
        goFooterBtnLeft.SetActive(false);
        goFooterBtnRight.SetActive(false);
        bcFooterSuzu.enabled = false;
        GameinfoScript.bGbMngFlg = true;
    }

    void zoomDoubleEndClick(string[] argumentArr)
    {
        // Removes the inner zoom and points both arrows back at zoomEndClick with the enclosing
        // zoom's name. Ofuda1 returns to ZmLeftFox, Ofuda2 and Omikuji to ZmOmikuji, and Ofuda3 to
        // ZmEma. Other names leave the previous string argument unchanged.
        int iBgmNum = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];//変数で取得
        //共通部品

        ParentZmItemObj.SetActive(false);
        goZmBg2.SetActive(false);
        checkDestroyObj();
        gbmFooterBtnLeft.functionName = "zoomEndClick";
        gbmFooterBtnRight.functionName = "zoomEndClick";

        switch (strZoomType)
        {
           
            case "Omikuji":
                audio.PlayOneShot(bgmCancel);
                gbmFooterBtnLeft.strArgument = "ZmOmikuji";
                gbmFooterBtnRight.strArgument = "ZmOmikuji";
                break;

            case "Ofuda1":
                audio.PlayOneShot(bgmCancel);
                gbmFooterBtnLeft.strArgument = "ZmLeftFox";
                gbmFooterBtnRight.strArgument = "ZmLeftFox";
                break;

            case "Ofuda2":
                audio.PlayOneShot(bgmCancel);
                gbmFooterBtnLeft.strArgument = "ZmOmikuji";
                gbmFooterBtnRight.strArgument = "ZmOmikuji";
                break;

            case "Ofuda3":
                audio.PlayOneShot(bgmCancel);
                gbmFooterBtnLeft.strArgument = "ZmEma";
                gbmFooterBtnRight.strArgument = "ZmEma";
                break;
        }
    }

    void zoomEndClick(string[] argumentArr)
    {
        int iBgmNum = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];//変数で取得
        //共通部品
        baseZoomEndClick(strZoomType,iBgmNum);

        zmObjAllNoneActive();
        //コメントでパネルOFFもきちんとする
        commentCler();
        //アイテム
        chgItemChoiceBg(false ,iBgmNum);

        switch (strZoomType)
        {
            default:
                break;
        }
    }

    

    //アイテム取った時の演出
    void itemGet(string itemType)
    {
        // Marks the item as taken, adds its icon to the item bar, closes the inner zoom and
        // reopens the zoom it came from with the taken item hidden.
        charTextReset();
        baseZoomEndItemGet();    //アイテムクリアの処理
        int iItemGetNum;

        // An Ema always takes icon slot 0. Any other item takes the slot returned by itemGetNo.
        if (itemType == "Ema") {
             audio.PlayOneShot(bgmEma);
             iItemGetNum = 0;
        }else{
             audio.PlayOneShot(bgmItem);
            iItemGetNum = itemGetNo();
        }
        


        switch (itemType)
        {
            case "Omikuji":
                bItemGetOmikujiFlg = true;
                goIconOmikuji = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOmikuji")) as GameObject;//アイテム
                goIconOmikuji.transform.parent = ParentItemIconObj.transform;
                gbmIconOmikuji = goIconOmikuji.GetComponent<GameButtonManager>();
                itemIconPosition(goIconOmikuji, iItemGetNum);
                itemIconGbmChange(gbmIconOmikuji, iItemGetNum, itemType, "itemChoiceOn");
                //元のビュー閉じる
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);
                //ビュー開く
                zoomStartClick(new string[] { "0", "ZmOmikuji" });
                // checkDestroyObj runs after the reopen, and then the in-scene copy of the item is
                // hidden so it cannot be picked up twice.
                checkDestroyObj();
                goOmikujiInZmOmikuji.SetActive(false);
                break;

            case "Ofuda1":
                bItemGetOfuda1Flg = true;
                goIconOfuda1 = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOfuda01")) as GameObject;//アイテム
                goIconOfuda1.transform.parent = ParentItemIconObj.transform;
                gbmIconOfuda1 = goIconOfuda1.GetComponent<GameButtonManager>();
                itemIconPosition(goIconOfuda1, iItemGetNum);
                itemIconGbmChange(gbmIconOfuda1, iItemGetNum, itemType, "itemChoiceOn");
                //元のビュー閉じる
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);
                //ビュー開く
                zoomStartClick(new string[] { "0", "ZmLeftFox" });
                checkDestroyObj();
                goZmOfuda1InFoxLeft.SetActive(false);
                break;

            case "Ofuda2":
                bItemGetOfuda2Flg = true;
                goIconOfuda2 = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOfuda02")) as GameObject;//アイテム
                goIconOfuda2.transform.parent = ParentItemIconObj.transform;
                gbmIconOfuda2 = goIconOfuda2.GetComponent<GameButtonManager>();
                itemIconPosition(goIconOfuda2, iItemGetNum);
                itemIconGbmChange(gbmIconOfuda2, iItemGetNum, itemType, "itemChoiceOn" );
                //元のビュー閉じる
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);
                //ビュー開く
                zoomStartClick(new string[] { "0", "ZmOmikuji" });
                checkDestroyObj();
                goZmOfuda2InOmikuji.SetActive(false);
                break;

            case "Ofuda3":
                bItemGetOfuda3Flg = true;
                goIconOfuda3 = Instantiate(Resources.Load("Prefabs/ItemIcon/IconOfuda03")) as GameObject;//アイテム
                goIconOfuda3.transform.parent = ParentItemIconObj.transform;
                gbmIconOfuda3 = goIconOfuda3.GetComponent<GameButtonManager>();
                itemIconPosition(goIconOfuda3, iItemGetNum);
                itemIconGbmChange(gbmIconOfuda3, iItemGetNum, itemType, "itemChoiceOn");
                //元のビュー閉じる
                goZmBg2.SetActive(false);
                ParentZmItemObj.SetActive(false);
                //ビュー開く
                zoomStartClick(new string[] { "0", "ZmEma9" });
                checkDestroyObj();
                goZmOfuda3InEma.SetActive(false);
                break;
        }
    }

    //拡大パネルを全て非アクティブにして、個別にアクティブにする
    void zmObjAllNoneActive()
    {
        // Clearing bIsZoom together with the zoom panel keeps the zoom state in step with what is
        // shown.
        bIsZoom = false;
        goPanelZoom.SetActive(false);
        zmScenePanelAllOff();
        destroyAllZmItem();
    }

    protected void openNumberPanel9()
    {
        // Opens the Aube zoom only when the talk event is done, all three Ofuda items have been
        // taken and the dials read 5-4-6-9. Because this is checked after every dial change, the
        // panel opens on the change that completes the code.
        if(bSisterTalkEvntFlg && bItemGetOfuda1Flg && bItemGetOfuda2Flg && bItemGetOfuda3Flg && iLockPanelInput1 == 5 && iLockPanelInput2 == 4 && iLockPanelInput3 == 6 && iLockPanelInput4 == 9)
        {
            zoomStartClick(new string[] { "1", "Aube" });
        }
    }

    protected void inputLockPanel9(string[] argumentArr)
    {
        // The stone sound plays before the Suzu check, so it is heard even when the tap only uses
        // the Suzu.
        audio.PlayOneShot(bgmIshi);
        //鈴が使えるか
        if (bItemChoiceSuzuFlg)
        {
            suzuChoiceTouch();
            footerOff();
            return;
        }

        // argumentArr[0] selects dial 1 to 4 and argumentArr[1] gives the direction. Only "up"
        // changes a dial, and any other value only plays the sound.
        int iDialNo = int.Parse(argumentArr[0]);
        string strUpDown = argumentArr[1];
        
        if (strUpDown == "up")
        {
            switch (iDialNo)
            {
                case 1: 
                    // A dial at or above iLockPanelMaxNum wraps to 0, and any other value goes up
                    // by one. For example, 3 becomes 4 and the sprite becomes "number4".
                    if (iLockPanelInput1 >= iLockPanelMaxNum)
                    {
                        iLockPanelInput1 = 0;
                    }else{
                        iLockPanelInput1++;
                    }
                    uisNoButton1.spriteName = "number" + iLockPanelInput1;
                    // The code check runs after each change, so the last dial turned is the one
                    // that opens the panel.
                    openNumberPanel9();
                    break;

                case 2:
                    if (iLockPanelInput2 >= iLockPanelMaxNum)
                    {
                        iLockPanelInput2 = 0;
                    }else{
                        iLockPanelInput2++;
                    }
                    uisNoButton2.spriteName = "number" + iLockPanelInput2;
                    openNumberPanel9();
                    break;

                case 3:
                    if (iLockPanelInput3 >= iLockPanelMaxNum)
                    {
                        iLockPanelInput3 = 0;
                    }else{
                        iLockPanelInput3++;
                    }
                    uisNoButton3.spriteName = "number" + iLockPanelInput3;
                    openNumberPanel9();
                    break;

                case 4:
                    if (iLockPanelInput4 >= iLockPanelMaxNum)
                    {
                        iLockPanelInput4 = 0;
                    }else{
                        iLockPanelInput4++;
                    }
                    uisNoButton4.spriteName = "number" + iLockPanelInput4;
                    openNumberPanel9();
                    break;
            }
        }
    }
}
