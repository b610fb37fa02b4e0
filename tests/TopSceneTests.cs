/*
 * Tests drive TopScene through scripted commands: Open loads the scene and runs steps, Run
 * continues them, At finds objects by path, and printed "scene:" lines show which scenes were
 * loaded.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TopSceneTests : Play
{
	[Fact]
	public void OpeningScrollFadesIntoTheMenuWhoseButtonsLoadTheirScenes()
	{
		Open("TopScene", "wait 0.5");
		Assert.True(At("Panel/OpenningPanel").activeSelf);
		Assert.False(At("Panel").GetComponent<AudioSource>().enabled);
		Run("wait 5");
		Assert.False(At("Panel/OpenningPanel").activeSelf);
		Assert.True(At("Panel").GetComponent<AudioSource>().enabled);
		// Four scene objects must each carry exactly one FogManager.
		Assert.Equal(4, Engine.SceneObjects().Count(g => g.GetComponents<FogManager>().Length == 1));
		Assert.Contains("HelpPanel(Clone)", Run("send . showHelp", "tree Panel"));
		Assert.DoesNotContain("HelpPanel(Clone)", Run("send . closeHelp", "wait 0.1", "tree Panel"));
		// After this longer idle wait the opening panel is shown again, yet Start still loads
		// Stage1.
		Run("wait 35");
		Assert.True(At("Panel/OpenningPanel").activeSelf);
		Assert.Contains("scene: Stage1", Run("click Panel/Buttons/StartBtn pushButton Start", "wait 2"));
	}

	[Fact]
	public void StartGoesToTheSavedStageAndOnlyTheFirstPressCounts()
	{
		// The saved stage number 3 is what sends Start to Stage3.
		PlayerPrefs.SetInt("NowStageNo", 3);
		var printed = Open("TopScene", "wait 5", "click Panel/Buttons/StartBtn pushButton Start", "wait 0.5",
			"send . pushButton Gallery", "click Panel/Buttons/StageSelectBtn pushButton StageSelect", "wait 2");
		// Only the initial load and Stage3 appear, so the Gallery and StageSelect presses after
		// Start load no scene.
		Assert.Equal(new[] { "scene: TopScene", "scene: Stage3" }, Regex.Matches(printed, "scene: \\w+").Select(m => m.Value));
	}

	[Fact]
	public void StageSelectAndGalleryButtons()
	{
		Assert.Contains("scene: StageSelectScene", Open("TopScene", "click Panel/Buttons/StageSelectBtn pushButton StageSelect", "wait 1.1"));
		Assert.Contains("scene: GalleryScene", Open("TopScene", "click Panel/Buttons/GalleryBtn pushButton Gallery", "wait 1.1"));
	}
}
