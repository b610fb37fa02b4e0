using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stage 8: the two stones (views 2 and 3), the seven-piece picture in the basin zoom (view 6),
/// the stones set into it, and the red cord.</summary>
public class Stage8Tests : Play
{
	const string Right = "click Panel/Footer/FooterRightBtn footerViewChangeClick", Wait = "wait 0.5";
	const string Basin = "Panel/Zoom/ZmStg08Tyouzu", Base = Basin + "/TextAreaOpen/TextBase", Piece = Basin + "/Pieces/Piece";

	// view 2's stone, view 3's stone, on to view 6
	static readonly string[] Stones = {
		"wait 7", Right, Wait, "click Panel/View2/hahen1 zoomStartClick 1 Stone5", Wait,
		"click Panel/Zoom/ZmItem/Item_ZmStone05(Clone)", Wait, Right, Wait,
		"click Panel/View3/hahen2 zoomStartClick 1 Stone10", Wait,
		"click Panel/Zoom/ZmItem/Item_ZmStone10(Clone)", Wait, Right, Wait, Right, Wait, Right, Wait };

	// the basin zoom; its first line is tapped away to show the puzzle
	static readonly string[] OpenBasin = {
		"click Panel/View6/Tyouzu zoomStartClick 1 Mizuguchi", Wait, "click " + Base + " mizuguchiComment", Wait };

	// both stones set, the red cord, Suzu's last line
	static readonly string[] Ending = {
		Wait, "click Panel/ItemIcon/IconStone05(Clone)", "click " + Base, Wait,
		"click Panel/ItemIcon/IconStone10(Clone)", "click " + Base, Wait,
		"click Panel/Zoom/ZmItem/Item_ZmAube08(Clone) aubeTouch", "wait 2", "click Panel/TextAreaOpen/TextBase", "wait 1", "prefs" };

	/// <summary>Turns piece i upright by taps (each a quarter turn back) and drops it at (x, 0).</summary>
	static string[] Fit(int i, float x, bool turn = true)
	{
		int taps = turn ? (int)System.Math.Round(At(Piece + i).transform.rotation.eulerAngles.z / 90f) % 4 : 0;
		return Enumerable.Repeat("click " + Piece + i, taps)
			.Concat(new[] { "press " + Piece + i + " down", "move " + Piece + i + " " + x + " 0", "press " + Piece + i + " up" }).ToArray();
	}

	static string[] Fit(int i) { return Fit(i, -180 + 60 * (i - 1)); }

	static bool Fitted(int i) { return !At(Piece + i).GetComponent<BoxCollider>().enabled; }

	static string Sprite(string path) { return At(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void Walkthrough()
	{
		var output = Open("Stage8", "wait 0.1");
		Assert.Equal("title8", Sprite("Panel/Intro(Clone)/StageName"));
		Assert.NotNull(At("Panel/Fog1(Clone)").GetComponent<FogManager>());
		output += Run(Stones.Concat(OpenBasin).ToArray());
		for (int i = 1; i <= 7; i++) output += Run(Fit(i));
		Assert.Equal("stage08_serif02", Sprite(Base + "/Text_Change"));
		output += Run(Ending);
		Assert.DoesNotContain("not touchable", output);
		Assert.Contains("scene: ClearScene", output);
		Assert.Contains("NowStageNo = 8", output);
		Assert.Contains("MaxClrStageNo = 8", output);
	}

	[Fact]
	public void ThePictureWantsEveryPieceUprightInItsPlaceBeforeTheStones()
	{
		Open("Stage8", Stones.Concat(OpenBasin).ToArray());
		// a turned piece dropped at its place, an upright one at its neighbour's: neither fits
		int turned = Enumerable.Range(1, 7).First(i => At(Piece + i).transform.rotation.eulerAngles.z > 1f);
		int other = turned == 1 ? 2 : 1;
		Run(Fit(turned, -180 + 60 * (turned - 1), false));
		Run(Fit(other, -180 + 60 * (turned - 1)));
		Assert.False(Fitted(turned) || Fitted(other));
		// six of seven: no stone can be set yet, and the fitted pieces stay through a closed zoom
		foreach (int i in Enumerable.Range(1, 6)) Run(Fit(i));
		Assert.False(At(Basin + "/TextAreaOpen").activeSelf);
		Run("click Panel/Footer/FooterLeftBtn", Wait, "click Panel/View6/Tyouzu", Wait);
		Assert.Equal("stage08_serif01", Sprite(Base + "/Text_Change"));
		Assert.Equal("mizuguchiComment", At(Base).GetComponent<GameButtonManager>().functionName);
		Run("click " + Base, Wait);
		Assert.True(Enumerable.Range(1, 6).All(Fitted));
		Run(Fit(7));
		Assert.Equal("hahenSet", At(Base).GetComponent<GameButtonManager>().functionName);
		// a tap with no stone chosen sets nothing; one stone shows in the basin, the cord waits for both
		Run("click " + Base, Wait);
		Assert.False(At(Basin + "/Pzl05").activeSelf);
		Assert.Equal(2, At("Panel/ItemIcon").transform.childCount);
		Run("click Panel/ItemIcon/IconStone05(Clone)", "click " + Base, Wait);
		Assert.True(At(Basin + "/Pzl05").activeSelf);
		Assert.False(At(Basin + "/Pzl10").activeSelf);
		Assert.True(At(Basin).activeInHierarchy);
		Assert.Contains("scene: ClearScene", Run(Ending.Skip(3).ToArray()));
	}

	[Fact]
	public void TheBellOnTheBasinGetsSuzusAnswerAndTheStageGoesOn()
	{
		Open("Stage8", Stones.Concat(new[] {
			"click Panel/Footer/FooterSuzu suzuChoiceOn", "click Panel/View6/Tyouzu zoomStartClick 1 Mizuguchi" }).ToArray());
		Assert.Equal("def_serif14", Sprite("Panel/TextAreaOpen/TextBase/Text_DefoChange"));
		Assert.False(At("Panel/Zoom").activeSelf);
		Assert.Equal("button_special_off", Sprite("Panel/Footer/FooterSuzu/Bg"));
		Run("click Panel/TextAreaOpen/TextBase", Wait);
		Assert.True(At("Panel/Footer/FooterRightBtn").activeSelf);
		Run(OpenBasin);
		for (int i = 1; i <= 7; i++) Run(Fit(i));
		Assert.Contains("scene: ClearScene", Run(Ending));
		Assert.Equal(8, PlayerPrefs.GetInt("MaxClrStageNo"));
	}
}
