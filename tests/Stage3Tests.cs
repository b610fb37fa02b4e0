using UnityEngine;
using Xunit;

/// <summary>Stage 3: the ema, the fortune box and its lucky slip turned to daikichi, the shrine key and shelf,
/// and the red cord.</summary>
public class Stage3Tests : Play
{
	const string Right = "click Panel/Footer/FooterRightBtn footerViewChangeClick";
	const string Close = "click Panel/Footer/FooterRightBtn";
	const string Text = "click Panel/TextAreaOpen/TextBase";
	const string OmikujiIcon = "click Panel/ItemIcon/IconOmikuji(Clone)";
	const string DaikichiIcon = "click Panel/ItemIcon/IconDaikichi(Clone)";
	const string Box = "click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)";
	const string Slip = "click Panel/Zoom/ZmItem/Item_ZmDaikichi(Clone)";
	const string Haiden = "click Panel/View5/Haiden zoomStartClick 5 ZmHaiden";
	const string Key = "click Panel/Zoom/ZmStg00Haiden/Key touchHaidenKey";

	// view 4: the fortune box zoom, its slip into the header
	static readonly string[] TakeOmikuji = {
		"click Panel/View4/Omikuji zoomStartClick 4 ZmOmikuji",
		"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 4 Omikuji",
		"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone) itemGet 0 Omikuji", "wait 1" };
	// the lucky draw's slip: zoomed and taken into the header
	static readonly string[] TakeDaikichi = {
		"click Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change/Collider zoomStartClick 4 Daikichi", "wait 1",
		Slip, "wait 1" };
	// the turned slip opens the key, then the shelf, the red cord and the last lines
	static readonly string[] Finish = {
		DaikichiIcon, Key, "wait 1.5", "click Panel/Zoom/ZmStg00Haiden/Shelf touchHaidenShelf", "wait 2",
		"click Panel/Zoom/ZmItem/Item_ZmAube03(Clone) aubeTouch", "wait 2", Text, Text, "wait 1" };

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void Walkthrough()
	{
		Engine.Seed(7);
		var output = Open("Stage3", "wait 0.1");
		Assert.Equal("title3", Sprite("Panel/Intro(Clone)/StageName"));
		Assert.NotNull(At("Panel/Fog4(Clone)").GetComponent<FogManager>());
		output += Run("wait 6.9", Right, "wait 1", Right, "wait 1",
			// view 3: the ema
			"click Panel/View3/Ema2 zoomStartClick 3 Ema", "click Panel/Zoom/ZmItem/Item_ZmEma(Clone) itemGet 0 Ema", "wait 1",
			Right, "wait 1");
		Assert.False(At("Panel/View3/Ema2").activeSelf);
		output += Run(TakeOmikuji);
		// drawn from the slip's own zoom: the lucky result
		output += Run(OmikujiIcon, OmikujiIcon, "wait 1", Box, "wait 2");
		Assert.Equal("stg00_item_omikuji6", Sprite("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change"));
		output += Run(TakeDaikichi);
		// turned four times in its own zoom
		output += Run(DaikichiIcon, DaikichiIcon, "wait 1", Slip, Slip, Slip, Slip, Close, "wait 1");
		Assert.Equal("stg00_itemicon_omikuji11", Sprite("Panel/ItemIcon/IconDaikichi(Clone)/Img"));
		output += Run(Right, "wait 1", Haiden);
		output += Run(Finish);
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Equal(3, PlayerPrefs.GetInt("NowStageNo"));
		Assert.Equal(3, PlayerPrefs.GetInt("MaxClrStageNo"));
		Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo02"));
		// the ema, once taken, is gone from view 3 on the next start
		Open("Stage3", "wait 0.1");
		Assert.False(At("Panel/View3/Ema2").activeSelf);
	}

	[Fact]
	public void KeyOpensOnlyForTheTurnedDaikichi()
	{
		Engine.Seed(19);
		Open("Stage3", "wait 7", Right, "wait 1", Right, "wait 1", Right, "wait 1");
		Run(TakeOmikuji);
		Run(Close, "wait 1", Right, "wait 1", Haiden,
			// nothing selected, then the fortune slip: the key stays, the shelf stays shut
			Key, "click Panel/Zoom/ZmStg00Haiden/Shelf touchHaidenShelf", OmikujiIcon, Key, "wait 1.5");
		Assert.True(At("Panel/Zoom/ZmStg00Haiden/Key").activeSelf);
		Assert.True(At("Panel/Zoom/ZmStg00Haiden/Shelf").activeSelf);
		Assert.True(At("Panel/ItemIcon/IconOmikuji(Clone)").activeSelf);
		// the slip drawn from here, its daikichi taken but not yet turned: the key still stays
		Run(OmikujiIcon, "wait 1", Box, "wait 2");
		Run(TakeDaikichi);
		Run(Haiden, DaikichiIcon, Key, "wait 1.5");
		Assert.True(At("Panel/Zoom/ZmStg00Haiden/Key").activeSelf);
		// the bell on the key gives Suzu's answer
		Run("click Panel/Footer/FooterSuzu suzuChoiceOn", Key);
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		// turned in its own zoom, opened from the shrine zoom: then the stage goes on to its end
		Run(DaikichiIcon, DaikichiIcon, "wait 1", Slip, Slip, Slip, Slip, Close, "wait 1", Haiden);
		Assert.Contains("scene: ClearScene", Run(Finish));
		Assert.Equal(3, PlayerPrefs.GetInt("MaxClrStageNo"));
	}

	[Fact]
	public void UnluckyDrawsAndAnUnfinishedTurnStartOver()
	{
		Engine.Seed(13);
		Open("Stage3", "wait 7", Right, "wait 1", Right, "wait 1", Right, "wait 1");
		Run(TakeOmikuji);
		Run(Close, "wait 1", OmikujiIcon, OmikujiIcon, "wait 1", Box, "wait 2");
		// an unlucky draw: its own line, no slip to take, and the box cannot be drawn again
		Assert.NotEqual("stg00_item_omikuji6", Sprite("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change"));
		Assert.StartsWith("stage03_serif0", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.False(At("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change/Collider").activeSelf);
		Assert.False(At("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)").GetComponent<BoxCollider>().enabled);
		// closed and drawn again until the lucky one
		Run(Close, "wait 1", OmikujiIcon, OmikujiIcon, "wait 1", Box, "wait 2");
		Assert.Equal("stg00_item_omikuji6", Sprite("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)/Kuji_Change"));
		Run(TakeDaikichi);
		// two turns, then the zoom closed: the turning starts over from the first frame
		Run(DaikichiIcon, DaikichiIcon, "wait 1", Slip, Slip, Close, "wait 1", DaikichiIcon, DaikichiIcon, "wait 1", Slip);
		Assert.Equal("stg00_item_omikuji8", Sprite("Panel/Zoom/ZmItem/Item_ZmDaikichi(Clone)"));
		Assert.NotEqual("stg00_itemicon_omikuji11", Sprite("Panel/ItemIcon/IconDaikichi(Clone)/Img"));
	}
}
