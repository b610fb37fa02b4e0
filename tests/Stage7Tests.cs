/*
 * Scripts Stage7 with command strings, using Taps to put a half-second wait after every click.
 * Small builders (Ema, Shelf, Take, Fox, Ending) make up the torii ema, the offering shelf, taking
 * one offering, dressing one fox and taking the red cord. Every test seeds the engine with 2
 * before Open. The tests also check the text sprites, the held icons shown by "tree" and the
 * gallery pref.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stage 7: two offerings on the foxes, their ears and eyes, the red cord; the torii ema.</summary>
public class Stage7Tests : Play
{
	const string Zm = "click Panel/Zoom/";
	const string Left = "click Panel/Footer/FooterLeftBtn footerViewChangeClick", Right = "click Panel/Footer/FooterRightBtn footerViewChangeClick";
	const string Text = "click Panel/TextAreaOpen/TextBase";

	// Each tap is followed by half a second of frames, as a player's would be.
	static string[] Taps(params object[] lines)
	{
		// Each argument must be a string or a string[]; any other type makes the cast throw.
		// Example: Taps("wait 6", new[] { "click A", "click B" }) gives "wait 6", "click A", "wait
		// 0.5", "click B", "wait 0.5". Non-click lines pass through without an added wait.
		return lines.SelectMany(l => l is string s ? new[] { s } : (string[])l)
			.SelectMany(l => l.StartsWith("click") ? new[] { l, "wait 0.5" } : new[] { l }).ToArray();
	}

	/// <summary>
	/// Begins with a Right arrow; the last test drops it with Skip(1) because it is already in that
	/// view. The bell is chosen before the torii ema is touched.
	/// </summary>
	static readonly string[] Ema = { Right, "click Panel/Footer/FooterSuzu suzuChoiceOn",
		"click Panel/View2/EmaTouch touchToriiEmaAction", "wait 1", Text, Zm + "ZmItem/Item_ZmEma(Clone) itemGet 0 Ema", "wait 5" };
	/// <summary>
	/// Zooms into the shrine, then double-zooms into the offering shelf.
	/// </summary>
	static readonly string[] Shelf = { "click Panel/View4/Haiden zoomStartClick 1 ZmHaiden", Zm + "ZmStg00Haiden/Osonae zoomDoubleStartClick 1 Osonae" };
	static readonly string[] Ending = { Zm + "ZmItem/Item_ZmAube07(Clone) aubeTouch", "wait 2", Text, Text, "wait 1" };

	static string[] Take(int n)
	{
		// Take(2) gives a triple-zoom click on Age2 with argument Age02, then itemGet of
		// Item_ZmAge02(Clone). Only single-digit n fits the "Age0" prefix.
		return new[] { Zm + "ZmStg07Age/Age" + n + " zoomTripleStartClick 1 Age0" + n, Zm + "ZmItem/Item_ZmAge0" + n + "(Clone) itemGet 0 Age0" + n };
	}

	// Opens a fox's zoom (fox 1 the left, 2 the right), offers the icon's item, turns both ears once and the eye.
	static string[] Fox(string side, int no, int age)
	{
		// Fox("Left", 1, 2) opens ZmLeftFox, picks IconAge2, touches AgePoint, taps both ears with
		// argument 1, then the eye.
		string fox = Zm + "ZmStg00Fox" + side + "/";
		return new[] { "click Panel/View3/Fox" + side + " zoomStartClick 1 Zm" + side + "Fox", "click Panel/ItemIcon/IconAge" + age + "(Clone)",
			fox + "AgePoint touchAgePoint 0 " + side, fox + "EarLeftChange touchEar " + no + " Left",
			fox + "EarRightChange touchEar " + no + " Right", fox + "EyeTouch touchEye 0 " + side };
	}

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughClearsTheStage()
	{
		Engine.Seed(2);
		// A one-second wait is enough to read the intro's stage name.
		Open("Stage7", "wait 1");
		Assert.Equal("title7", Sprite("Panel/Intro(Clone)/StageName"));
		var output = Run(Taps("wait 6", Ema, Right, Right, Shelf, Take(2), Take(4), Left, Left, Left,
			Fox("Left", 1, 2), Left, Fox("Right", 2, 4), Ending, "prefs"));
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Equal(7, PlayerPrefs.GetInt("NowStageNo"));
		Assert.Equal(7, PlayerPrefs.GetInt("MaxClrStageNo"));
		// The torii ema in the run sets this gallery flag.
		Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo04"));
	}

	[Fact]
	public void OnlyTwoOfferingsAreHeldAndOneCanBePutBack()
	{
		Engine.Seed(2);
		// Takes three offerings in a row; the third one is refused.
		Open("Stage7", Taps("wait 7", Right, Right, Right, Shelf, Take(2), Take(3), Take(4)));
		Assert.Equal("stage07_serif03", Sprite("Panel/TextAreaOpen/TextBase/Text_Change"));
		Assert.DoesNotContain("IconAge4", Run("tree Panel/ItemIcon"));
		// Choosing an icon and tapping the shelf with returnAge puts that offering back.
		Run(Taps(Left, "click Panel/ItemIcon/IconAge3(Clone)", Zm + "ZmStg07Age/Shelf returnAge"));
		Assert.True(At("Panel/Zoom/ZmStg07Age/Age3").activeSelf);
		Run(Taps(Take(4)));
		var icons = Run("tree Panel/ItemIcon");
		Assert.Contains("IconAge4", icons);
		Assert.DoesNotContain("IconAge3", icons);
	}

	[Fact]
	public void AWrongPairOrAnOpenEyeKeepsTheCordHiddenTillMended()
	{
		Engine.Seed(2);
		// Offers Age3 to the left fox instead of Age2.
		var output = Open("Stage7", Taps("wait 7", Right, Right, Right, Shelf, Take(3), Take(4), Left, Left, Left,
			Fox("Left", 1, 3), Left, Fox("Right", 2, 4)));
		Assert.DoesNotContain("Item_ZmAube07", Run("tree Panel/Zoom"));
		// The Age03 offering is taken back from the left fox and put back on the shelf for Age02.
		output += Run(Taps(Left, "click Panel/View3/FoxLeft zoomStartClick 1 ZmLeftFox", Zm + "ZmStg00FoxLeft/Age getAgeZoom 0 Left",
			Zm + "ZmItem/Item_ZmAge03(Clone) itemGet 0 Age03"));
		Assert.Contains("IconAge3", Run("tree Panel/ItemIcon"));
		Assert.False(At("Panel/Zoom/ZmStg00FoxLeft/Age").activeSelf);
		// Age3 is swapped for Age2, and the left fox's eye is touched before the new offering is
		// placed.
		output += Run(Taps(Left, Right, Shelf, "click Panel/ItemIcon/IconAge3(Clone)", Zm + "ZmStg07Age/Shelf returnAge", Take(2),
			Left, Left, Left, "click Panel/View3/FoxLeft", Zm + "ZmStg00FoxLeft/EyeTouch",
			"click Panel/ItemIcon/IconAge2(Clone)", Zm + "ZmStg00FoxLeft/AgePoint"));
		Assert.DoesNotContain("Item_ZmAube07", Run("tree Panel/Zoom"));
		// A second touch on the eye brings the cord.
		output += Run(Taps(Zm + "ZmStg00FoxLeft/EyeTouch", Ending));
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Equal(7, PlayerPrefs.GetInt("MaxClrStageNo"));
	}

	[Fact]
	public void ToriiAndBellGiveTheirOwnLines()
	{
		Engine.Seed(2);
		// Without the bell, the ema spot gives its plain line.
		Open("Stage7", Taps("wait 7", Right, "click Panel/View2/EmaTouch touchToriiEmaAction"));
		Assert.Equal("def_serif02", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		// The bell on the torii gives the bell's answer and sets no gallery flag.
		Run(Taps(Text + " commentCler", "click Panel/Footer/FooterSuzu suzuChoiceOn", "click Panel/View2/Torii zoomStartClick 1 ZmToriiToro"));
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.Equal(0, PlayerPrefs.GetInt("iGalleryNo04"));
		// The bell button is clicked again with no function name before the ema spot. The answer
		// is the same line, but the gallery flag is now 1.
		Run(Taps(Text, Ema.Skip(1).ToArray(), "click Panel/Footer/FooterSuzu", "click Panel/View2/EmaTouch"));
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo04"));
		// After the stage is opened again, the ema spot is no longer active.
		Open("Stage7", "wait 1");
		Assert.False(At("Panel/View2/EmaTouch").activeSelf);
	}
}
