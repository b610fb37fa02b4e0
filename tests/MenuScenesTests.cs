/*
 * Builds each menu scene through the host and checks sprites, colliders, lock overlays and the
 * printed scene changes. PlayerPrefs keys are set before Open because the scenes read them as they
 * start. Each Open or Run returns only what its own commands printed, so a Contains check sees
 * just the latest move.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The opening, the stage select, the gallery and the clear scene.</summary>
public class MenuScenesTests : Play
{
	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void OpeningShowsFivePagesThenTheFirstStage()
	{
		Open("Openning", "wait 3");
		Assert.Equal("common_OP1", Sprite("Panel/Text"));
		Assert.True(At("Panel/TextTap").activeSelf);
		// Each tap shows the next page and its illustration, and the tap after page 5 loads the
		// first stage.
		for (int page = 2; page <= 5; page++)
		{
			Run("click Panel/TextTap nextTap", "wait 3");
			Assert.Equal("common_OP" + page, Sprite("Panel/Text"));
			Assert.Equal("common_OP" + page + "illust", Sprite("Panel/Illust"));
		}
		Assert.Contains("scene: Stage1", Run("click Panel/TextTap nextTap", "wait 0.1"));
	}

	[Fact]
	public void StageSelectOpensAStageAndGoesBack()
	{
		Open("StageSelectScene", "wait 1.1");
		Assert.DoesNotContain("BlackIn(Clone)", Run("tree Panel"));
		Assert.Contains("scene: Stage2", Run("send . goToStage 2", "wait 3"));
		Assert.Contains("scene: TopScene", Open("StageSelectScene", "click Panel/Buttons/BackBtn goToTop", "wait 3"));
	}

	[Theory]
	[InlineData(-1, 1)]
	[InlineData(3, 4)]
	[InlineData(9, 10)]
	[InlineData(10, 10)]
	public void StagesOpenUpToOnePastTheClearedOne(int cleared, int open)
	{
		// A negative case saves nothing and still opens one stage. Otherwise stages open up to one
		// past the cleared one: 3 opens 1 to 4, and 10 stays at 10.
		if (cleared >= 0) PlayerPrefs.SetInt("MaxClrStageNo", cleared);
		Open("StageSelectScene", "wait 0.1");
		for (int i = 1; i <= 10; i++)
		{
			Assert.Equal(i <= open, At("Panel/Stages/" + i).GetComponent<BoxCollider>().enabled);
			Assert.Equal(i <= open ? "stage" + i.ToString("00") : "button_stageback_lock", Sprite("Panel/Stages/" + i));
		}
	}

	[Fact]
	public void GalleryShowsTheFoundPictures()
	{
		PlayerPrefs.SetInt("iGalleryNo01", 1);
		PlayerPrefs.SetInt("iGalleryNo03", 1);
		PlayerPrefs.SetInt("iGalleryNo04", 2);
		Open("GalleryScene", "wait 0.1");
		// The key saved as 2 unlocks its picture too, so any saved value counts here, while
		// pictures 2 and 5 stay locked.
		Assert.Equal(new[] { false, true, false, true, true }, Enumerable.Range(1, 5).Select(i => At("Panel/Lock/Lock" + i).activeSelf));
		Assert.Contains("Ema3(Clone)", Run("click Panel/Gallery/Ema3 seeGallery 3", "tree Panel"));
		Assert.DoesNotContain("Ema3(Clone)", Run("click Panel/Ema3(Clone) clearGallery", "wait 1.5", "tree Panel"));
		Assert.DoesNotContain("BlackIn", Run("tree Panel"));
		Assert.Contains("scene: TopScene", Run("click Panel/Buttons/BackBtn goToTop", "wait 2.2"));
	}

	[Fact]
	public void ClearSceneFadesItsBoardAndGoesToTheNextStage()
	{
		PlayerPrefs.SetInt("NowStageNo", 3);
		var printed = Open("ClearScene", "wait 3");
		// Split gives one more piece than there are matches, so this checks that the call was
		// printed exactly twice.
		Assert.Equal(2, printed.Split("AdfurikunUtility.showIntersAd").Length - 1);
		Assert.False(At("Panel/ReloadBg").activeSelf);
		Assert.True(AudioManager.instance.Clear.isPlaying);
		Assert.Contains("scene: Stage4", Run("click Panel/Buttons/NextBtn nextStage", "wait 3"));
	}

	[Theory]
	[InlineData(9, "Stage10")]
	[InlineData(10, "TopScene")]
	[InlineData(0, "Stage1")]
	[InlineData(-1, "TopScene")]
	public void NextStageStopsAfterTheTenth(int saved, string next)
	{
		// With no saved number the next scene is the title. A saved 0 gives Stage1, and 10 gives
		// the title again.
		if (saved >= 0) PlayerPrefs.SetInt("NowStageNo", saved);
		Assert.Contains("scene: " + next, Open("ClearScene", "send . nextStage", "wait 3"));
	}
}
