/*
 * Drives Stage5 through scripted command strings (click, wait, move, trigger, prefs) given to Open
 * and Run, then checks sprites, active states and saved prefs. The static arrays are reusable
 * segments: Katashiro picks up the katashiro, Omikuji draws the fortune and zooms to the daikichi,
 * Daikichi and Turn select and tap it, and Rings drags the katashiro through the six rings. Walk
 * chains these segments into one full run. Each test calls Engine.Seed(11) before Open, so the
 * seeded draw the summary describes holds.
 */
using UnityEngine;
using Xunit;

/// <summary>Stage 5: the katashiro through the rings, the omikuji turned to daikichi for the shrine key,
/// the ema in the offering box. Seed 11 brings no ghost and draws the omikuji's 6 at once.</summary>
public class Stage5Tests : Play
{
	const string Item = "click Panel/Zoom/ZmItem/", Drag = "Panel/View4/Panel/DragKatashiro";
	const string Right = "click Panel/Footer/FooterRightBtn", Left = "click Panel/Footer/FooterLeftBtn";
	const string Haiden = "click Panel/Zoom/ZmStg00Haiden/", Ring = "click Panel/View4/Ring comment 1 ChinowaCommentSt5";

	/// <summary>
	/// The 7-second wait comes before the first click of every test that starts from this array.
	/// </summary>
	static readonly string[] Katashiro = {
		"wait 7", "click Panel/View1/Katashiro zoomStartClick 1 Katashiro", "wait 1", Item + "Item_ZmKatashiro(Clone)", "wait 1" };
	static readonly string[] Omikuji = {
		Right + " footerViewChangeClick", "wait 1", "click Panel/View2/Omikuji zoomStartClick 1 ZmOmikuji", "wait 1",
		"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 1 Omikuji", "wait 1",
		Item + "Item_ZmOmikuji(Clone) itemGet 0 Omikuji", "wait 1",
		"click Panel/ItemIcon/IconOmikuji(Clone)", "click Panel/ItemIcon/IconOmikuji(Clone)", "wait 1",
		Item + "Item_ZmOmikuji(Clone)", "wait 2",
		Item + "Item_ZmOmikuji(Clone)/Kuji_Change/Collider zoomStartClick 1 Daikichi", "wait 1",
		Item + "Item_ZmDaikichi(Clone)", "wait 1" };
	/// <summary>
	/// The icon is clicked twice, the same as the omikuji icon in Omikuji, before the item zoom is
	/// tapped.
	/// </summary>
	static readonly string[] Daikichi = { "click Panel/ItemIcon/IconDaikichi(Clone)", "click Panel/ItemIcon/IconDaikichi(Clone)", "wait 1" };
	/// <summary>
	/// Three taps on the daikichi item; the tests add a fourth tap or another Turn after it as each
	/// scene needs.
	/// </summary>
	static readonly string[] Turn = { Item + "Item_ZmDaikichi(Clone)", Item + "Item_ZmDaikichi(Clone)", Item + "Item_ZmDaikichi(Clone)" };
	/// <summary>
	/// The move puts the drag object in place, then triggers fire against No1 to No6 in order. The
	/// second test shows that an out-of-order ring is not counted.
	/// </summary>
	static readonly string[] Rings = {
		"move " + Drag + " 0 -150",
		"trigger " + Drag + " Panel/View4/Panel/Chinowa/No1", "trigger " + Drag + " Panel/View4/Panel/Chinowa/No2",
		"trigger " + Drag + " Panel/View4/Panel/Chinowa/No3", "trigger " + Drag + " Panel/View4/Panel/Chinowa/No4",
		"trigger " + Drag + " Panel/View4/Panel/Chinowa/No5", "trigger " + Drag + " Panel/View4/Panel/Chinowa/No6", "wait 1" };

	/// <summary>
	/// A collection expression whose spreads keep each segment's order; the Left/Right pairs leave
	/// a zoom and come back to the view before the next zoom.
	/// </summary>
	static readonly string[] Walk = [
		..Katashiro, ..Omikuji, ..Daikichi, ..Turn, Item + "Item_ZmDaikichi(Clone)", "wait 1", Left, "wait 1", Right, "wait 1",
		"click Panel/View3/Haiden zoomStartClick 1 ZmHaiden", "wait 1", "click Panel/ItemIcon/IconDaikichi(Clone)",
		Haiden + "Key touchHaidenKey", "wait 2", Haiden + "Shelf touchHaidenShelf", "wait 2",
		Haiden + "Ema zoomDoubleStartClick 1 Ema", "wait 1", Item + "Item_ZmEma(Clone) itemGet 0 Ema", "wait 5", Left, "wait 1", Right, "wait 1",
		"click Panel/View4/Chinowa zoomStartClick 1 ChinowaUse", "wait 1", Left, "wait 1",
		"click Panel/ItemIcon/IconKatashiro(Clone)", Ring, "wait 1", ..Rings,
		Item + "Item_ZmAube05(Clone) aubeTouch", "wait 3", "click Panel/TextAreaOpen/TextBase", "wait 1"];

	/// <summary>
	/// Fails at the step where a click is refused, rather than only when the run reaches its end.
	/// </summary>
	void Go(params string[] commands) { Assert.DoesNotContain("not touchable", Run(commands)); }
	/// <summary>
	/// Uses activeInHierarchy, so a child counts as off while any parent is inactive, unlike the
	/// activeSelf checks in other stage tests.
	/// </summary>
	static bool On(string path) { return At(path).activeInHierarchy; }
	static string Text() { return At("Panel/TextAreaOpen/TextBase/Text_DefoChange").GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WalkthroughReachesTheClearScene()
	{
		// The seed must be set before Open for the draw to be repeatable.
		Engine.Seed(11);
		var output = Open("Stage5", Walk);
		Assert.Contains("scene: ClearScene", output);
		Assert.DoesNotContain("not touchable", output);
		// The prefs are read by a separate Run after the clear scene has loaded.
		var prefs = Run("prefs");
		Assert.Contains("NowStageNo = 5", prefs);
		Assert.Contains("MaxClrStageNo = 5", prefs);
		Assert.Contains("iGalleryNo03 = 1", prefs);
	}

	[Fact]
	public void TheKatashiroMustPassTheRingsInOrder()
	{
		Engine.Seed(11);
		Open("Stage5");
		// Reaches the ring without choosing the katashiro icon.
		Go([..Katashiro, Right + " footerViewChangeClick", "wait 1", Right, "wait 1", Right, "wait 1", Ring]);
		Assert.Equal("def_serif04", Text());				// 型代なしでは茅の輪のコメントだけ
		Assert.False(At(Drag).GetComponent<BoxCollider>().enabled);

		// commentCler closes the comment. The katashiro is chosen again, then No1 is triggered and
		// No3 out of order.
		Go("click Panel/TextAreaOpen/TextBase commentCler", "click Panel/ItemIcon/IconKatashiro(Clone)", Ring, "wait 0.1",
			"trigger " + Drag + " Panel/View4/Panel/Chinowa/No1", "trigger " + Drag + " Panel/View4/Panel/Chinowa/No3", "wait 0.1");
		Assert.True(On("Panel/View4/Panel/Chinowa/No2"));	// 順番外の輪は数えない
		Assert.False(On("Panel/View4/Panel/Chinowa/No4"));

		// A trigger on MissRight resets the pass: the drag collider is disabled again and the
		// footer's left button returns.
		Go("trigger " + Drag + " Panel/View4/Panel/Chinowa/MissRight", "wait 0.1");
		Assert.False(At(Drag).GetComponent<BoxCollider>().enabled);	// Missで元に戻る
		Assert.True(On("Panel/View4/Panel/Chinowa/No1"));
		Assert.True(On("Panel/Footer/FooterLeftBtn"));

		// A full pass after the miss clears the rings.
		Go(["click Panel/ItemIcon/IconKatashiro(Clone)", Ring, "wait 0.1", ..Rings]);
		Assert.True(On("Panel/Zoom/ZmItem/Item_ZmAube05(Clone)"));
		Assert.False(On(Drag));
		// GameObject.Find returns null because no icon with that name is left.
		Assert.Null(GameObject.Find("IconKatashiro(Clone)"));	// 型代は使われた
	}

	[Fact]
	public void TheShrineKeyOpensOnlyWithTheTurnedDaikichi()
	{
		Engine.Seed(11);
		Open("Stage5");
		// Tries the shelf before the key, then the key with no item chosen, then the key with the
		// daikichi chosen before any turn.
		Go([..Katashiro, ..Omikuji, Right, "wait 1", "click Panel/View3/Haiden zoomStartClick 1 ZmHaiden", "wait 1",
			Haiden + "Shelf touchHaidenShelf", "wait 2", Haiden + "Key touchHaidenKey", "wait 2",
			"click Panel/ItemIcon/IconDaikichi(Clone)", Haiden + "Key", "wait 2"]);
		Assert.True(On("Panel/Zoom/ZmStg00Haiden/Shelf"));	// 鍵より先の棚、何も選ばず・小吉のままの鍵は開かない
		Assert.True(On("Panel/Zoom/ZmStg00Haiden/Key"));

		Go([Left, "wait 1", Left, "wait 1", ..Daikichi, ..Turn, Left, "wait 1", ..Daikichi, Item + "Item_ZmDaikichi(Clone)"]);
		// Checked after four taps in this scene: three from Turn, then one after the icon is
		// chosen again.
		Assert.Equal("stg00_item_omikuji8", At("Panel/Zoom/ZmItem/Item_ZmDaikichi(Clone)").GetComponent<UISprite>().spriteName);

		// Three more taps, then the icon is chosen on the shrine zoom. The key, and then the
		// shelf, now give way.
		Go([..Turn, Left, "wait 1", Right, "wait 1", "click Panel/View3/Haiden", "wait 1", "click Panel/ItemIcon/IconDaikichi(Clone)",
			Haiden + "Key", "wait 2", Haiden + "Shelf", "wait 2"]);
		Assert.False(On("Panel/Zoom/ZmStg00Haiden/Key"));
		Assert.False(On("Panel/Zoom/ZmStg00Haiden/Shelf"));
	}
}
