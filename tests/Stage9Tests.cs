/*
 * Scripts Stage9 with command strings. Event runs from the opening through the first ofuda, the
 * ema scene (bell on the sister, then the bell-touch taps) and its dialogue. Items collects the
 * other two ofuda, Lock dials the code and End takes the cord. Several tests reuse slices of Event
 * by position (Take(11), Skip from the first Sister), so inserting or removing entries in Event
 * changes what those slices cover.
 */
using System.Linq;
using Xunit;

/// <summary>Stage 9: the sister's ema event, the three ofuda, the number lock and the red cord.</summary>
public class Stage9Tests : Play
{
	const string Text = "click Panel/TextAreaOpen/TextBase", Right = "click Panel/Footer/FooterRightBtn footerViewChangeClick",
		Left = "click Panel/Footer/FooterLeftBtn footerViewChangeClick", Ema = "click Panel/View4/Ema zoomStartClick 1 ZmEma9",
		Suzu = "click Panel/Footer/FooterSuzu suzuChoiceOn", Sister = "click Panel/Zoom/ZmStg00Ema/ZmStg09Ema sisterTouch";

	/// <summary>
	/// Times(0, c) is empty; a negative count makes Enumerable.Repeat throw.
	/// </summary>
	static string[] Times(int n, string c) { return Enumerable.Repeat(c, n).ToArray(); }

	static string[] Ofuda(int no, string zoom, string spot)
	{
		// Ofuda(2, …) double-zooms with "0 Ofuda2 arr", picks up Item_ZmOfuda02(Clone), then moves
		// one view right.
		return new[] { "click " + spot, "wait 1",
			"click Panel/Zoom/" + zoom + " zoomDoubleStartClick 0 Ofuda" + no + " arr", "wait 1",
			"click Panel/Zoom/ZmItem/Item_ZmOfuda0" + no + "(Clone) itemGet 0 Ofuda" + no, "wait 1", Right, "wait 1" };
	}

	// 1 → 2 (左の狐の札) → 3 → 4 (絵馬: 姉妹と鈴) → 5 (手水の場面) → 7 (ヒラコ)
	static readonly string[] Event = new[] { "wait 7", Right, "wait 1" }
		.Concat(Ofuda(1, "ZmStg00FoxLeft/ZmStg09OfudaFoxLeft", "Panel/View2/FoxLeft zoomStartClick 1 ZmLeftFox"))
		.Concat(new[] { Right, "wait 1", Right, "wait 1", Ema, "wait 2", Text, Text, Text, Suzu, Sister, "wait 2", Sister, "wait 4",
			"click Panel/Zoom/ZmStg00Ema/ZmStg09Ema2 suzuTouch" })
		.Concat(Times(6, "click Panel/Zoom/ZmStg00Ema/ZmStg09Ema2")).Concat(new[] { "wait 3" })
		.Concat(Times(5, Text)).Concat(new[] { "wait 6" }).Concat(Times(6, Text)).Concat(new[] { "wait 2" })
		.Concat(Times(5, Text)).Concat(new[] { "wait 1" }).ToArray();

	// 7 → 6 (おみくじの札) → 5 → 4 (絵馬の札) → 3
	static readonly string[] Items = new[] { Left, "wait 1" }
		.Concat(Ofuda(2, "ZmStg00Omikuji/ZmStg09OfudaOmikuji", "Panel/View6/Omikuji zoomStartClick 1 ZmOmikuji"))
		.Concat(new[] { Left, "wait 1", Left, "wait 1" })
		.Concat(Ofuda(3, "ZmStg00Ema/ZmStg09OfudaEma", "Panel/View4/Ema"))
		.Concat(new[] { Left, "wait 1" }).ToArray();

	static string[] Dial(int no, int times)
	{
		// Only the first click carries the function and its arguments. Dial(1, 5) is that click
		// plus four bare clicks, five in all; times 0 would make Times throw.
		return new[] { "click Panel/View3/NoButton/" + no + " inputLockPanel9 " + no + " up" }
			.Concat(Times(times - 1, "click Panel/View3/NoButton/" + no)).ToArray();
	}

	// 5469 で赤い紐、取って最後の台詞
	static readonly string[] Lock = Dial(1, 5).Concat(Dial(2, 4)).Concat(Dial(3, 6)).Concat(Dial(4, 9)).ToArray();
	static readonly string[] End = { "wait 1", "click Panel/Zoom/ZmItem/Item_ZmAube09(Clone) aubeTouch", "wait 3", Text, "wait 1", "prefs" };

	static string Line(string area) { return At("Panel/TextAreaOpen/TextBase/" + area).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughReachesTheClearScene()
	{
		var output = Open("Stage9", Event.Concat(Items).Concat(Lock).Concat(End).ToArray());
		Assert.Contains("scene: ClearScene", output);
		Assert.Contains("NowStageNo = 9", output);
		Assert.Contains("MaxClrStageNo = 9", output);
	}

	[Fact]
	public void TheBellUsedOffTheSisterOnlyGivesItsLine()
	{
		// 錠の数字に鈴: 数字は回らず鈴の台詞
		Open("Stage9", Event.Take(11).Concat(new[] { Right, "wait 1", Suzu, "click Panel/View3/NoButton/1 inputLockPanel9 1 up" }).ToArray());
		Assert.Equal("def_serif14", Line("Text_DefoChange"));
		Assert.Equal("", At("Panel/View3/NoButton/1").GetComponent<UISprite>().spriteName);
		// 絵馬に鈴: 姉妹の場面は始まらない
		Run(Text + " commentCler", Right, "wait 1", Suzu, Ema, "wait 2");
		Assert.Equal("def_serif14", Line("Text_DefoChange"));
		Assert.False(At("Panel/Zoom").activeSelf);
		// 鈴なしで姉妹に触れても何も起きない
		Run(Text, Ema, "wait 2", Text, Text, Text, "click Panel/Zoom/ZmStg00Ema/ZmStg09Ema sisterTouch", "wait 2");
		Assert.Equal("stage09_serif04", Line("Text_Change"));
		// そのあとも最後まで進める
		var output = Run(new[] { Suzu, Sister, "wait 2", Sister, "wait 4" }.Concat(Event.Skip(Event.ToList().IndexOf(Sister) + 3))
			.Concat(Items).Concat(Lock).Concat(End).ToArray());
		Assert.Contains("scene: ClearScene", output);
	}

	[Fact]
	public void TheLockOpensOnlyOnItsCodeAfterTheEventAndTheOfuda()
	{
		// 場面と札の前に 5469: 開かない
		Open("Stage9", new[] { "wait 7", Right, "wait 1", Right, "wait 1" }.Concat(Lock).Concat(new[] { "wait 1" }).ToArray());
		Assert.Equal("number9", At("Panel/View3/NoButton/4").GetComponent<UISprite>().spriteName);
		Assert.Null(UnityEngine.GameObject.Find("Item_ZmAube09(Clone)"));
		// 場面と札のあと、5468 でも開かず、一つ回して 5469 で開く
		Run(new[] { Left, "wait 1", Left, "wait 1" }.Concat(Event.Skip(1)).Concat(Items).Concat(Times(9, "click Panel/View3/NoButton/4")).ToArray());
		Assert.Equal("number8", At("Panel/View3/NoButton/4").GetComponent<UISprite>().spriteName);
		Assert.Null(UnityEngine.GameObject.Find("Item_ZmAube09(Clone)"));
		// One more click on dial 4 makes 5469 again, and the cord can be taken.
		Assert.Contains("scene: ClearScene", Run(new[] { "click Panel/View3/NoButton/4" }.Concat(End).ToArray()));
	}
}
