/*
 * Smoke tests: every scene loads and reports its name, a level name that cannot be loaded leaves
 * the current scene, and a command on an object the game never made reports "no object".
 */
using Xunit;

public class StartTests : Play
{
	[Theory]
	[InlineData("TopScene")] [InlineData("Openning")] [InlineData("StageSelectScene")] [InlineData("GalleryScene")]
	[InlineData("ClearScene")] [InlineData("Stage1")] [InlineData("Stage2")] [InlineData("Stage3")] [InlineData("Stage4")]
	[InlineData("Stage5")] [InlineData("Stage6")] [InlineData("Stage7")] [InlineData("Stage8")] [InlineData("Stage9")]
	[InlineData("Stage10")]
	public void EverySceneStartsAndRuns(string scene)
	{
		// Two seconds of frames, then a dump of the tree.
		Assert.Contains("scene: " + scene, Open(scene, "wait 2", "tree"));
	}

	[Fact]
	public void UnknownLevelLeavesTheSceneAsItIs()
	{
		Open("TopScene");
		// The failure message appears in the output of the next Run.
		UnityEngine.Application.LoadLevel("HintScene");
		Assert.Contains("Level 'HintScene' (-1) couldn't be loaded", Run("wait 0.1"));
		Assert.Equal("TopScene", UnityEngine.Application.loadedLevelName);
	}

	[Fact]
	public void CommandsReachOnlyClonesTheGameMade()
	{
		// The game has made no GameOver clone at this point, so the click does nothing and
		// TopScene never loads.
		var output = Open("Stage2", "wait 7", "click Panel/GameOver(Clone)/Button goTopScene", "wait 0.5");
		Assert.Contains("no object: Panel/GameOver(Clone)/Button", output);
		Assert.DoesNotContain("scene: TopScene", output);
	}
}
