using UnityEngine;
using Xunit;

/// <summary>Stage 6 (迷い込んだ屋敷): the sister in view 1, the fortune slip, Oogi's talk and the red cord.</summary>
public class Stage6Tests : Play
{
	const string Right = "click Panel/Footer/FooterRightBtn footerViewChangeClick";
	const string Text = "click Panel/TextAreaOpen/TextBase";
	const string Bell = "click Panel/Footer/FooterSuzu suzuChoiceOn";

	// From view 3 round to view 7, Oogi's talk, the red cord and the last lines.
	static readonly string[] Finish = {
		Right, "wait 1", Right, "wait 1", Right, "wait 1", Right, "wait 1",
		"click Panel/View7/Oogi touchOogiTalk", "wait 1",
		Text, Text, Text, Text, Text, "wait 1", Text, "wait 1",
		"click Panel/Zoom/ZmItem/Item_ZmAube06(Clone) aubeTouch", "wait 4",
		Text, Text, Text, Text, "wait 2" };

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void Walkthrough()
	{
		Engine.Seed(2);
		Open("Stage6", "wait 0.1");
		Assert.Equal("title6", Sprite("Panel/Intro(Clone)/StageName"));
		Assert.NotNull(At("Panel/Fog4(Clone)").GetComponent<FogManager>());
		var output = Run("wait 7",
			// the bell makes the sister in view 1 dance away
			Bell, "click Panel/View1/Sister touchSister", "wait 7",
			// view 3: the fortune box zoom, its slip into the header, then drawn from its own zoom
			Right, "wait 1", Right, "wait 1",
			"click Panel/View3/Omikuji zoomStartClick 1 ZmOmikuji",
			"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 1 Omikuji",
			"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone) itemGet 0 Omikuji", "wait 1",
			"click Panel/Footer/FooterRightBtn", "wait 1",
			"click Panel/ItemIcon/IconOmikuji(Clone)", "click Panel/ItemIcon/IconOmikuji(Clone)", "wait 1",
			"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)", "wait 2");
		Assert.False(At("Panel/View1/Sister").activeSelf);
		Assert.StartsWith("stg00_item_omikuji", Sprite("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change"));
		output += Run("click Panel/Footer/FooterRightBtn", "wait 1");
		output += Run(Finish);
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Equal(6, PlayerPrefs.GetInt("NowStageNo"));
		Assert.Equal(6, PlayerPrefs.GetInt("MaxClrStageNo"));
	}

	[Fact]
	public void WrongItemGetsSuzusAnswerAndTheStageGoesOn()
	{
		Engine.Seed(4);
		Open("Stage6", "wait 7", "click Panel/View1/Sister touchSister", Right, "wait 1", Right, "wait 1",
			// the bell on the fortune box: her answer, no zoom, the bell lowered
			Bell, "click Panel/View3/Omikuji zoomStartClick 1 ZmOmikuji");
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.False(At("Panel/Zoom").activeSelf);
		Assert.Equal("button_special_off", Sprite("Panel/Footer/FooterSuzu/Bg"));
		Run(Text, "wait 1");
		Assert.True(At("Panel/Footer/FooterRightBtn").activeSelf);
		// the sister only answers to the bell
		Assert.True(At("Panel/View1/Sister").activeSelf);
		Assert.Contains("scene: ClearScene", Run(Finish));
		Assert.Equal(6, PlayerPrefs.GetInt("MaxClrStageNo"));
	}

	[Fact]
	public void FortuneBoxClosedUntakenKeepsItsSlip()
	{
		Engine.Seed(2);
		Open("Stage6", "wait 7", Right, "wait 1", Right, "wait 1",
			"click Panel/View3/Omikuji zoomStartClick 1 ZmOmikuji",
			"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 1 Omikuji",
			"click Panel/Footer/FooterLeftBtn", "wait 0.1");
		Assert.Equal(0, At("Panel/ItemIcon").transform.childCount);
		Assert.True(At("Panel/Zoom/ZmStg00Omikuji").activeSelf);
		Run("click Panel/Footer/FooterLeftBtn", "wait 0.1");
		Assert.False(At("Panel/Zoom").activeSelf);
		Assert.Equal("footerViewChangeClick", At("Panel/Footer/FooterLeftBtn").GetComponent<GameButtonManager>().functionName);
	}
}
