using System.Linq;
using Xunit;

/// <summary>Stage 4: the rope and the sister, the match, the lantern (bell, then match), the furoshiki and the red cord.</summary>
public class Stage4Tests : Play
{
	const string Text = "Panel/TextAreaOpen/TextBase", Rope = "Panel/Zoom/ZmStg00Haiden/nawa", Toro = "Panel/Zoom/ZmStg00Torii/Toro";
	const string Match = "Panel/ItemIcon/IconMatch(Clone)", Bell = "Panel/Footer/FooterSuzu", Right = "Panel/Footer/FooterRightBtn";

	// round the seven views by the right arrow, back to view 1, and into the shrine
	static readonly string[] Haiden = {
		"wait 7", "click " + Right + " footerViewChangeClick", "click " + Right, "click " + Right, "click " + Right,
		"click " + Right, "click " + Right, "click " + Right, "click Panel/View1/Haiden zoomStartClick 1 ZmHaiden" };

	// five taps on the rope: the sister's scream, her dialogue, the match the fifth line makes, Sakaki's talk and view 7
	static readonly string[] SisterEvent = Haiden.Concat(new[] {
		"click " + Rope + " nawaTouch", "click " + Rope, "click " + Rope, "click " + Rope, "click " + Rope, "wait 3.5",
		"click Panel/Zoom/ZmStg00Haiden/Sister sisterTouch", "click " + Text, "click " + Text, "click " + Text, "click " + Text, "click " + Text,
		"click Panel/Zoom/ZmItem/Item_ZmMatch(Clone) itemGet 0 Match",
		"click " + Text, "click " + Text, "click " + Text, "click " + Text, "click " + Text, "wait 1.5", "click " + Text, "click " + Text,
		"click " + Right, "click " + Right, "click Panel/View2/ToriiToro zoomStartClick 1 ZmToriiToro" }).ToArray();

	static readonly string[] Lantern = {
		"click " + Bell + " suzuChoiceOn", "click " + Toro + " lightTouch", "wait 1.5", "click " + Text,
		"click " + Match, "click " + Toro, "wait 1.5" };

	static readonly string[] Ending = {
		"click " + Right, "click Panel/View2/ToriiToro", "click Panel/Zoom/ZmStg00Torii/ZmStg04ToriiObj touchHuroshiki",
		"click " + Text, "wait 1", "click Panel/Zoom/ZmItem/Item_ZmAube04(Clone) aubeTouch", "wait 2",
		"click " + Text, "click " + Text, "wait 1", "prefs" };

	static string Line() { return At(Text + "/Text_Change").GetComponent<UISprite>().spriteName; }
	static string DefoLine() { return At(Text + "/Text_DefoChange").GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughClearsTheStage()
	{
		var output = Open("Stage4", SisterEvent.Concat(Lantern).Concat(Ending).ToArray());
		Assert.Contains("scene: ClearScene", output);
		Assert.Contains("NowStageNo = 4", output);
		Assert.Contains("MaxClrStageNo = 4", output);
		Assert.DoesNotContain("not touchable", output);
	}

	[Fact]
	public void TheSisterComesOnlyAtTheFifthRopeTapInOneZoom()
	{
		Open("Stage4", Haiden);
		Assert.Contains("not touchable", Run("click Panel/Zoom/ZmStg00Haiden/Sister sisterTouch"));
		Run("click " + Rope + " nawaTouch", "click " + Rope, "click " + Rope, "click " + Rope);
		Assert.Equal("stage04_serif01", Line());
		// closing the zoom starts the count again
		Run("click " + Right, "click Panel/View1/Haiden", "click " + Rope);
		Assert.False(At("Panel/Zoom/ZmStg00Haiden/Sister").activeSelf);
		Run("click " + Rope, "click " + Rope, "click " + Rope, "click " + Rope);
		Assert.True(At("Panel/Zoom/ZmStg00Haiden/Sister").activeSelf);
		Assert.Equal("stage04_serif02", Line());
		Run("wait 3.5");
		Assert.Equal("stage04_serif04", Line());
	}

	[Fact]
	public void TheLanternWantsTheBellAfterTheSisterThenTheMatch()
	{
		// the bell before the sister's event only gives the bell's answer
		Open("Stage4", "wait 7", "click " + Right + " footerViewChangeClick", "click Panel/View2/ToriiToro zoomStartClick 1 ZmToriiToro",
			"click " + Bell + " suzuChoiceOn", "click " + Toro + " lightTouch");
		Assert.Equal("def_serif14", DefoLine());
		Assert.False(At("Panel/Zoom/ZmStg00Torii/ZmStg04ToriiObj").activeSelf);

		// the match before the bell: her own answer, the match is kept, and the lantern still lights
		Open("Stage4", SisterEvent);
		Run("click " + Match, "click " + Toro + " lightTouch");
		Assert.Equal("stage04_serif18", Line());
		Assert.False(At("Panel/Zoom/ZmStg00Torii/ZmStg04ToriiObj").activeSelf);
		Run(Lantern);
		Assert.Equal("stage04_serif21", Line());
		Assert.True(At("Panel/Zoom/ZmStg00Torii/ZmStg04ToriiObj").activeSelf);
		Assert.Contains("scene: ClearScene", Run(Ending));
	}
}
