/*
 * Plays stage 10 from fixed command lists that each advance one part of the puzzle. Seq joins the
 * static arrays into longer routes, ToLock and ToView7 reuse the earlier parts, and every test
 * replays a route from a fresh scene. From those routes the tests branch to the good end, the true
 * end reached with the whole gallery saved, two game overs, and wrong moves that only give a line.
 * The waits let timed effects end before the next click lands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stage 10 through the host: memos, torii fires, Aube, lock and Ema, katashiro, the sisters and the last ghost.</summary>
public class Stage10Tests : Play
{
	/// <summary>
	/// Text taps the talk box on to its next line, and Suzu raises the bell so that the next touch
	/// uses it.
	/// </summary>
	const string Text = "click Panel/TextAreaOpen/TextBase", Suzu = "click Panel/Footer/FooterSuzu suzuChoiceOn";
	/// <summary>
	/// L and R turn the view one step left or right and wait a second for the change.
	/// </summary>
	static readonly string[] L = { "click Panel/Footer/FooterLeftBtn footerViewChangeClick", "wait 1" };
	static readonly string[] R = { "click Panel/Footer/FooterRightBtn footerViewChangeClick", "wait 1" };

	static string[] Rep(string c, int n) { return Enumerable.Repeat(c, n).ToArray(); }
	/// <summary>
	/// Fire touches one torii fire n times, sending the fire's own number with each touch.
	/// </summary>
	static string[] Fire(int no, int n) { return Rep("click Panel/View2/Fire/" + no + " touchFireChange " + no, n); }
	/// <summary>
	/// Digit presses one lock cell's up button n times, so the code is set by the count of presses.
	/// </summary>
	static string[] Digit(int cell, int n) { return Rep("click Panel/View3/NoButton/" + cell + " inputLockPanel10 " + cell + " up", n); }

	static readonly string[] Memos = Seq(new[] { "wait 7",
		"click Panel/View1/MemoTorii1 zoomStartClick 1 MemoTorii1", "wait 1",
		"click Panel/Zoom/ZmItem/Item_ZmMemoTorii(Clone) itemGet 0 MemoTorii1", "wait 1" }, R, R, R, R, new[] {
		"click Panel/View5/MemoTorii2 zoomStartClick 1 MemoTorii2", "wait 1",
		"click Panel/Zoom/ZmItem/Item_ZmMemoTorii2(Clone) itemGet 0 MemoTorii2", "wait 1" });
	static readonly string[] Light = { Suzu, "wait 0.5", "click Panel/View2/Torii touchToriiFire", "wait 2" };
	/// <summary>
	/// Fires 2 to 6 get 3, 6, 5, 4 and 6 touches. Fire 1 is not in the set, and touching it spoils
	/// the set, as the last test shows.
	/// </summary>
	static readonly string[] Fires = Seq(Fire(2, 3), Fire(3, 6), Fire(4, 5), Fire(5, 4), Fire(6, 6), new[] { "wait 1" });
	static readonly string[] Aube = Seq(new[] { "click Panel/Zoom/ZmItem/Item_ZmAube10(Clone) aubeTouch", "wait 3.5" }, Rep(Text, 3), new[] { "wait 0.5" });
	static readonly string[] Ema = { Text, "wait 1", "click Panel/Zoom/ZmItem/Item_ZmEma(Clone) itemGet 0 Ema", "wait 5" };
	static readonly string[] Kata = Seq(new[] { "click Panel/View2/KatashiroBreak zoomStartClick 1 KatashiroBreak", "wait 1",
		"click Panel/Zoom/ZmItem/Item_ZmKatashiroDestroy(Clone) itemGet 0 KatashiroBreak", "wait 1" }, Rep(Text, 2), new[] { "wait 0.5" });
	static readonly string[] View7 = Seq(L, L, new[] { "wait 1" }, Rep(Text, 3), new[] { "wait 1.5", "tap 400 300", "wait 0.2" });
	static readonly string[] End = Seq(new[] { "click Panel/View7/SisterDown/Sister1 arrowTouchSister 1", Text, "click Panel/Yes(Clone)", "wait 0.5" },
		Rep(Text, 13), new[] { "wait 2.5", Text, Text, "wait 12" }, Rep(Text, 4), new[] { "wait 4", Text, "wait 5", Text, Text, Suzu,
		"click Panel/ZmGhostBase(Clone)", "click Panel/ZmGhostBase(Clone)", "wait 15" }, Rep(Text, 4));
	static readonly string[] Fin = { "wait 2.5", "click Panel/HappyEnd(Clone)/EndRoll/Skip skipEndRoll", "wait 0.5" };
	static readonly string[] Top = { "click Panel/HappyEnd(Clone)/FinScene", "wait 1", "prefs" };
	/// <summary>
	/// The lock opens with 1, 8 and 7 presses on cells 1, 2 and 4, and cell 3 is left as it starts.
	/// </summary>
	static readonly string[] ToLock = Seq(Memos, L, L, L, Light, Fires, Aube, R, Digit(1, 1), Digit(2, 8), Digit(4, 7));
	static readonly string[] ToView7 = Seq(ToLock, Ema, L, Kata, View7);

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughTakesTheEmaAndEndsAtTheTitle()
	{
		// Top ends with prefs, so the saved keys are printed into the output checked below.
		var output = Open("Stage10", Seq(ToView7, End, Fin, Top));
		Assert.Contains("scene: TopScene", output);
		Assert.Contains("NowStageNo = 10", output);
		Assert.Contains("iGalleryNo05 = 1", output);
		Assert.DoesNotContain("no receiver", output);
		Assert.DoesNotContain("not touchable", output);
	}

	[Fact]
	public void WholeGalleryTakesTheTrueEnd()
	{
		foreach (var key in new[] { "iGalleryNo01", "iGalleryNo02", "iGalleryNo03", "iGalleryNo04", "iGalleryNo05", "GalleryAllComp" })
			PlayerPrefs.SetInt(key, 1);
		// This route has no lock digits and no Ema. With the gallery complete it goes from the
		// Aube to the katashiro, and the extra taps after End play the longer ending before Fin.
		Open("Stage10", Seq(Memos, L, L, L, Light, Fires, Aube, R, L, Kata, View7, End, new[] { Text, "wait 3.5", Text, Text, "wait 2.5" }, Rep(Text, 4), Fin));
		Assert.Equal("ending4_3", Sprite("Panel/HappyEnd(Clone)/SuzuEnd/TrueEndSuzu/Face"));
		Assert.Equal("read_ed2", Sprite("Panel/HappyEnd(Clone)/EndRoll/RollOverRay/EndText"));
		Assert.Equal("gameover3", Sprite("Panel/HappyEnd(Clone)/FinScene"));
		Assert.Contains("scene: TopScene", Run(Top));
	}

	[Fact]
	public void StoneAndTheWrongSistersEndTheGame()
	{
		// Choosing sister 3 instead of sister 1 ends in the game over screen within nine seconds.
		Open("Stage10", Seq(ToView7, new[] { "click Panel/View7/SisterDown/Sister3 arrowTouchSister 3", Text, "click Panel/Yes(Clone)", "wait 9" }));
		Assert.True(At("Panel/GameOver(Clone)/Button").activeSelf);
		Assert.Contains("scene: TopScene", Run("click Panel/GameOver(Clone)/Button goTopScene", "wait 1"));

		// played again after the game over: the Ema is in the gallery now, so the lock makes none
		Open("Stage10", Seq(ToLock, L, Kata, View7, new[] { "click Panel/View7/StoneComment", Text, "click Panel/Yes(Clone)", "wait 2" }));
		Assert.Equal("stage10_serif21", Sprite("Panel/TextAreaOpen/TextBase/Text_Change"));
		Run(Text, "wait 1", Text);
		Assert.Equal("stage10_serif23", Sprite("Panel/TextAreaOpen/TextBase/Text_Change"));
		Run(Text, "wait 6");
		Assert.True(At("Panel/GameOver(Clone)/Button").activeSelf);
	}

	[Fact]
	public void HarmlessMistakesGetTheirAnswerAndTheStageGoesOn()
	{
		// The bell on the lock only lowers the bell; a wrong code opens nothing.
		Open("Stage10", Seq(Memos, L, L, new[] { Suzu }, Digit(1, 1)));
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		// An empty sprite name shows that the bell touch left the first cell unset.
		Assert.Equal("", Sprite("Panel/View3/NoButton/1"));
		// Cell 4 gets six presses, one short of ToLock's seven, so nothing opens and the talk box
		// stays closed. The single press at the start of the next run completes the code.
		Run(Seq(new[] { Text }, Digit(1, 1), Digit(2, 8), Digit(4, 6)));
		Assert.False(At("Panel/TextAreaOpen/TextBase").activeSelf);
		Run(Seq(Digit(4, 1), Ema, L, Light, Fire(1, 1), Fires));
		// Fire 1 touched: the set is wrong and no Aube comes until view 2 is entered again.
		Assert.False(At("Panel/Zoom").activeSelf);
		// Turning away from view 2 and back starts the fires over, so the right set now brings the
		// Aube.
		Run(Seq(R, L, Light, Fires, Aube, R, L, Kata, View7, new[] { "click Panel/BgCommon" }));
		Assert.Equal("stage10_serif06", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		// After the No answer at the stone, the bell button shows its on sprite.
		Run(Text, "click Panel/View7/StoneComment", Text, "click Panel/No(Clone)", "wait 0.2");
		Assert.Equal("button_special_on", Sprite("Panel/Footer/FooterSuzu/Bg"));
		var output = Run(Seq(End, Fin, Top));
		Assert.Contains("scene: TopScene", output);
		Assert.Contains("iGalleryNo05 = 1", output);
	}
}
