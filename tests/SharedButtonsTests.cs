/*
 * Sends the shared button messages from fresh scenes and checks the scene each one loads, the help
 * panel it opens and the data it deletes. Every Open rebuilds the scene, so each move starts from
 * the same state.
 */
using UnityEngine;
using Xunit;

/// <summary>BtnActController and BtnRoomMoveController, the message buttons every scene shares.</summary>
public class SharedButtonsTests : Play
{
	[Fact]
	public void ButtonsMoveBetweenScenesAndShowHelp()
	{
		PlayerPrefs.SetInt("MaxClrStageNo", 2);
		Assert.Contains("scene: Stage3", Open("Stage2", "send Panel gameSceneMove 3", "wait 0.1"));
		Assert.Contains("scene: Stage3", Open("Stage2", "send Panel nextStageMove", "wait 0.1"));
		Assert.Contains("scene: TopScene", Open("Stage2", "send Panel homeMove", "wait 0.1"));
		Assert.Contains("scene: StageSelectScene", Open("Stage2", "send Panel roomSelectMove", "wait 0.1"));
		Assert.Contains("scene: GalleryScene", Open("Stage2", "send Panel gallerySceneMove", "wait 0.1"));
		// The hint move prints a load failure instead of a scene change, and the next send still
		// reaches this stage's panel.
		Assert.Contains("couldn't be loaded", Open("Stage2", "send Panel hintMove", "wait 0.1"));
		Assert.Contains("OpenURL: http://link.example/line", Run("send Panel callLine"));

		Run("send Panel showHelp");
		var help = At("Panel/HelpPanel(Clone)");
		Assert.Equal(0.93f, help.transform.localScale.x);
		Assert.Equal(7001, help.GetComponent<UIWidget>().depth);
		Assert.DoesNotContain("HelpPanel(Clone)", Run("send Panel/HelpPanel(Clone) closeHelp", "wait 0.1", "tree Panel"));

		Assert.Contains("scene: Stage3", Open("StageSelectScene", "send Panel/Stages/3 roomSelectAction", "wait 0.1"));
		Assert.True(GameinfoScript.reloadFlg);
	}

	[Fact]
	public void AStageOpensOnlyUpToOnePastTheClearedOne()
	{
		PlayerPrefs.SetInt("MaxClrStageNo", 9);
		// With 9 cleared, a request for stage 12 is capped at stage 10, and the challenge number
		// follows it.
		Assert.Contains("scene: Stage10", Open("Stage1", "send Panel gameSceneMove 12", "wait 0.1"));
		Assert.Equal(10, GameinfoScript.challengeStageNum);
		PlayerPrefs.SetInt("MaxClrStageNo", 2);
		Assert.Contains("scene: Stage3", Open("Stage1", "send Panel gameSceneMove 3", "wait 0.1"));
		// Stage 4 is two past the cleared 2, so the title loads and the challenge number keeps the
		// 3 from the move before.
		Assert.Contains("scene: TopScene", Open("Stage1", "send Panel gameSceneMove 4", "wait 0.1"));
		Assert.Equal(3, GameinfoScript.challengeStageNum);
	}

	[Fact]
	public void DeletingTheDataWipesEverySavedKey()
	{
		PlayerPrefs.SetInt("MaxClrStageNo", 2);
		PlayerPrefs.SetInt("iGalleryNo01", 1);
		Open("Stage2", "send Panel showHelp", "send Panel/HelpPanel(Clone) deletePlefs");
		// The wipe empties every key, not only the two set here.
		Assert.Empty(PlayerPrefs.All);
		Assert.True(At("Panel/HelpPanel(Clone)").GetComponent<TweenRotation>().enabled);
	}
}
