using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stage 1: the helper hands over the bell, the first ghost is banished with it, and the bell
/// on the chest in the ema close-up brings out the red cord that ends the stage.</summary>
public class Stage1Tests : Play
{
	const string Text = "Panel/TextAreaOpen/TextBase", Right = "Panel/Footer/FooterRightBtn", Left = "Panel/Footer/FooterLeftBtn";
	const string Suzu = "Panel/Footer/FooterSuzu", Tansu = "Panel/Zoom/ZmStg00Ema/Tansu";

	static readonly string[] CloseHelp = { "wait 1", "send Panel/HelpPanel(Clone) closeHelp", "wait 6" };
	// views 2 and 3, the helper on view 4 (four text taps)
	static readonly string[] Helper = {
		"click " + Right + " footerViewChangeClick", "wait 0.5", "click " + Right, "wait 0.5", "click " + Right, "wait 0.5",
		"click " + Text, "wait 1", "click " + Text, "click " + Text, "click " + Text, "wait 0.5" };
	// a comment on view 5, view 6 and the first ghost: text tap, the bell, the ghost, the helper's line
	static readonly string[] Ghost = {
		"click " + Right, "wait 0.5", "click Panel/View5/Chinowa comment 0 ChinowaComment arr", "wait 0.5", "click " + Text,
		"wait 0.5", "click " + Right, "wait 0.5",
		"click " + Text, "wait 0.5", "click " + Suzu, "wait 0.5", "click Panel/Ghost(Clone)", "wait 3", "click " + Text, "wait 0.5" };
	// the omikuji on view 5: picked up, chosen from the header, drawn, and the close-up closed
	static readonly string[] Omikuji = {
		"click " + Left + " footerViewChangeClick", "wait 0.5",
		"click Panel/View5/Omikuji zoomStartClick 1 ZmOmikuji", "wait 0.5",
		"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 1 Omikuji", "wait 0.5",
		"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone) itemGet 0 Omikuji", "wait 0.5", "click " + Left, "wait 0.5",
		"click Panel/ItemIcon/IconOmikuji(Clone)", "wait 0.5", "click Panel/ItemIcon/IconOmikuji(Clone)", "wait 0.5",
		"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)", "wait 1.5", "click " + Left, "wait 0.5", "click " + Right, "wait 0.5" };
	// the ema close-up on view 6 and its ema picked up
	static readonly string[] Ema = {
		"click Panel/View6/Ema zoomStartClick 1 ZmEma", "wait 0.5",
		"click Panel/Zoom/ZmStg00Ema/ZmStg01Ema zoomDoubleStartClick 1 Ema", "wait 0.5",
		"click Panel/Zoom/ZmItem/Item_ZmEma(Clone) itemGet 0 Ema", "wait 0.5" };
	// the bell on the chest, the red cord, three text taps to the clear
	static readonly string[] Finish = {
		"click " + Suzu, "wait 0.5", "click " + Tansu + " touchTansu", "wait 2",
		"click Panel/Zoom/ZmItem/Item_ZmAube01(Clone) aubeTouch", "wait 3",
		"click " + Text, "wait 0.5", "click " + Text, "wait 0.5", "click " + Text, "wait 1", "prefs" };

	static string Said(string child = "Text_Change") { return At(Text + "/" + child).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughClearsTheStage()
	{
		var output = Open("Stage1", Seq(CloseHelp, Helper, Ghost, Omikuji, Ema, Finish));
		Assert.DoesNotContain("not touchable", output);
		Assert.DoesNotContain("no receiver", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Contains("NowStageNo = 1", output);
		Assert.Contains("MaxClrStageNo = 1", output);
		Assert.Contains("StartGame = 1", output);
		Assert.Contains("iGalleryNo01 = 1", output);
	}

	[Fact]
	public void HelpAndGhostWaitForTheirTurn()
	{
		Open("Stage1", "wait 1");
		Assert.True(At("Panel/HelpPanel(Clone)").activeInHierarchy);
		// view 6 before the helper: no ghost; close-ups and comments are ignored
		Run("send Panel/HelpPanel(Clone) closeHelp", "click " + Left + " footerViewChangeClick", "wait 0.5",
			"click Panel/View6/Ema zoomStartClick 1 ZmEma", "click Panel/View6/Torii comment 0 ToriiComment arr", "wait 0.5");
		Assert.Null(GameObject.FindWithTag("Ghost"));
		Assert.False(At("Panel/Zoom").activeSelf);
		Assert.False(At(Text).activeSelf);
		// StartGame is saved now, so the next start shows no help panel
		Open("Stage1", "wait 1");
		Assert.Null(GameObject.Find("HelpPanel(Clone)"));
		// the ghost tapped before the bell is chosen stays
		Run(Seq(Helper, new[] { "click " + Right, "wait 0.5", "click " + Right, "wait 0.5", "click " + Text, "wait 0.5",
			"click Panel/Ghost(Clone)", "wait 3" }));
		Assert.NotNull(GameObject.FindWithTag("Ghost"));
		Run("click " + Suzu, "wait 0.5", "click Panel/Ghost(Clone)", "wait 3");
		Assert.Null(GameObject.FindWithTag("Ghost"));
		Assert.Equal("stage01_serif05", Said());
	}

	[Fact]
	public void TheBellRaisedOverTheRedCordStillLeadsBackToTheEmaCloseUp()
	{
		Open("Stage1", Seq(CloseHelp, Helper, Ghost, Omikuji, Ema, Finish.Take(4).ToArray()));
		Run("click " + Suzu, "click Panel/Zoom/ZmItem/Item_ZmAube01(Clone) aubeTouch", "wait 1.4");
		Assert.Equal("def_serif11", Said("Text_DefoChange"));
		Assert.Contains("scene: ClearScene", Run(Finish.Skip(5).ToArray()));
	}

	[Fact]
	public void WrongUsesGiveTheStagesAnswerAndTheStageStillClears()
	{
		Open("Stage1", Seq(CloseHelp, Helper, Ghost, Omikuji, Ema));
		// the chest without the bell: the helper's line, and no red cord
		Run("click " + Tansu + " touchTansu", "wait 2");
		Assert.Equal("stage01_serif06", Said());
		Assert.Null(GameObject.Find("Item_ZmAube01(Clone)"));
		// the bell on a close-up spot: the bell's answer, and the bell is put down
		Run("click " + Left, "wait 0.5", "click " + Suzu, "click Panel/View6/Ema", "wait 0.5");
		Assert.Equal("def_serif14", Said("Text_DefoChange"));
		Assert.Equal("button_special_off", At(Suzu + "/Bg").GetComponent<UISprite>().spriteName);
		Assert.Contains("scene: ClearScene", Run(Seq(new[] { "click " + Text, "click Panel/View6/Ema", "wait 0.5" }, Finish)));
	}
}
