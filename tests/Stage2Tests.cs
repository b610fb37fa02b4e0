using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stage 2: the shelf in view 5 opened with the bell, Asa's talk, the red cord and view 7.</summary>
public class Stage2Tests : Play
{
	const string Right = "click Panel/Footer/FooterRightBtn", Left = "click Panel/Footer/FooterLeftBtn";
	const string Bell = "click Panel/Footer/FooterSuzu suzuChoiceOn", Shelf = "click Panel/View5/Shelf touchShelf";
	const string Text = "click Panel/TextAreaOpen/TextBase";

	// from view 1 round by the right arrow to the shelf in view 5
	static readonly string[] ToShelf = { "wait 7", Right + " footerViewChangeClick", Right, Right, Right };

	// the bell on the shelf: the drawer, the sister and Asa; her talk (serif05 to serif10) opens the red cord's zoom
	static readonly string[] Drawer = { Bell, Shelf, "wait 5", Text, Text, Text, Text, Text, Text, Text };

	// the red cord, serif12 and 13, view 7 and serif14 to 18, then the clear
	static readonly string[] Ending = {
		"click Panel/Zoom/ZmItem/Item_ZmAube02(Clone) aubeTouch", "wait 2", Text, Text, "wait 1.5",
		Text, Text, Text, Text, Text, "wait 1", "prefs" };

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }
	static string Line() { return Sprite("Panel/TextAreaOpen/TextBase/Text_Change"); }
	static bool On(string path) { return At(path).activeInHierarchy; }

	[Fact]
	public void WalkthroughClearsTheStage()
	{
		var output = Open("Stage2", "wait 0.1");
		Assert.Equal("title2", Sprite("Panel/Intro(Clone)/StageName"));
		Assert.NotNull(At("Panel/Fog1(Clone)").GetComponent<FogManager>());
		Assert.True(On("Panel/View1"));
		output += Run(ToShelf.Concat(Drawer).Concat(Ending).ToArray());
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Contains("NowStageNo = 2", output);
		Assert.Contains("MaxClrStageNo = 2", output);
	}

	[Fact]
	public void TheShelfOpensOnlyToTheBellAndAnyOtherSpotGivesTheBellsAnswer()
	{
		// without the bell the shelf only rattles
		Open("Stage2", ToShelf.Concat(new[] { Shelf }).ToArray());
		Assert.Equal("stage02_serif01", Line());
		Assert.Equal("stg02_bg5_hikidashi1", Sprite("Panel/View5/Shelf"));
		Assert.False(At("Panel/View5/Shelf/Sister").activeSelf);
		Assert.False(On("Panel/Footer/FooterRightBtn"));
		Run(Text + " commentCler");
		Assert.True(On("Panel/Footer/FooterRightBtn"));

		// the bell on another spot: her own line, no zoom, the bell lowered
		Run(Bell, "click Panel/View5/Kamidana zoomStartClick 5 ZmHaiden");
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.False(On("Panel/Zoom"));
		Assert.Equal("button_special_off", Sprite("Panel/Footer/FooterSuzu/Bg"));
		Run(Text);

		// the bell on the shelf: the drawer opens on the sister, and Asa speaks once the scare is over
		Run(Bell, Shelf, "wait 2.6");
		Assert.Equal("stg02_bg5_hikidashi2", Sprite("Panel/View5/Shelf"));
		Assert.True(At("Panel/View5/Shelf/Sister").activeSelf);
		Assert.False(At("Panel/View5/Shelf").GetComponent<BoxCollider>().enabled);
		Run("wait 2.4");
		Assert.Equal("stage02_serif04", Line());
		Assert.Contains("scene: ClearScene", Run(Drawer.Skip(3).Concat(Ending).ToArray()));
	}

	[Fact]
	public void TheHintGivesOneOfTheStagesLines()
	{
		Open("Stage2", "wait 7", "click Panel/Header/Hint hintTalk");
		Assert.Contains(Line(), new[] { "stage02_serif19", "stage02_serif20", "stage02_serif21" });
		Run(Text);
		Assert.False(On("Panel/TextAreaOpen/TextBase"));
		Assert.True(On("Panel/Footer/FooterRightBtn"));
	}

	[Fact]
	public void ViewSevenIsOutOfTheRingUntilAsasTalkLeadsThere()
	{
		// before: left of view 1 is view 6, right of view 6 is view 1
		Open("Stage2", "wait 7", Left + " footerViewChangeClick");
		Assert.True(On("Panel/View6"));
		Run(Right + " footerViewChangeClick");
		Assert.True(On("Panel/View1"));

		// after serif13 the screen goes black and comes back on view 7, the talk going on there
		Run(Right, Right, Right, Right);
		Run(Drawer);
		Run(Ending.Take(3).ToArray());
		Assert.Equal("stage02_serif13", Line());
		// the hint pressed in the talk leaves it as it is
		Run("click Panel/Header/Hint hintTalk");
		Assert.Equal("stage02_serif13", Line());
		Run(Text, "wait 1.5");
		Assert.True(On("Panel/View7"));
		Assert.False(On("Panel/View5"));
		Assert.True(At("Panel/View7/Particle").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(On("Panel/Footer/FooterLeftBtn"));
		Assert.Equal(6, At("Panel/Footer/FooterLeftBtn").GetComponent<GameButtonManager>().intArgument);
		Assert.Equal(1, At("Panel/Footer/FooterRightBtn").GetComponent<GameButtonManager>().intArgument);
		Assert.Equal("stage02_serif14", Line());
		Assert.False(At("Panel/Header/Hint").GetComponent<BoxCollider>().enabled);
	}
}
