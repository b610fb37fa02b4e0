using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mechanics every stage shares: the ghost and the bell, the game over, the item bar.
/// Seed 16 brings a ghost on stage 2's first view change; seed 11 brings none on stage 5's.</summary>
public class GameManagerTests : Play
{
	const string Right = "click Panel/Footer/FooterRightBtn", Bell = "click Panel/Footer/FooterSuzu suzuChoiceOn";
	const string Attacker = "click Panel/ZmGhostBase(Clone) attackZmGhost", Item = "click Panel/Zoom/ZmItem/";
	const string Katashiro = "click Panel/ItemIcon/IconKatashiro(Clone)", Omikuji = "click Panel/ItemIcon/IconOmikuji(Clone)";

	static bool On(string path) { return At(path).activeInHierarchy; }
	static int Count(string path) { return At(path).transform.childCount; }

	void Encounter()
	{
		Engine.Seed(16);
		Open("Stage2", "wait 7", Right + " footerViewChangeClick");
		Assert.NotNull(GameObject.FindWithTag("Ghost"));
		Assert.False(On("Panel/Footer/FooterRightBtn"));
		Assert.True(On("Panel/ItemIcon/ColliderOff(Clone)"));
		// fGhostAttackLimmit (3 s) later the ghost attacks: the bar shows and drains, blood splashes
		Run("wait 3.5");
		Assert.Null(GameObject.FindWithTag("Ghost"));
		Assert.True(On("Panel/ZmGhostBase(Clone)"));
		Assert.True(On("Panel/Header/ProgressBar"));
		Assert.InRange(At("Panel/Header/ProgressBar").GetComponent<UISlider>().value, 0.9f, 0.99f);
		Assert.True(Count("Panel/Blood") > 0);
	}

	[Fact]
	public void TheBellDrivesTheGhostOffAndLeftAloneItEndsTheGame()
	{
		// taps without the bell do nothing; with it, the one after iGhostTouchComp (10) drives it off
		Encounter();
		Run(Enumerable.Repeat(Attacker, 3).ToArray());
		Run(Bell);
		Run(Enumerable.Repeat(Attacker, 10).ToArray());
		Assert.Null(GameObject.Find("SuzuUse(Clone)"));
		Run(Attacker);
		Assert.True(On("Panel/SuzuUse(Clone)"));
		Assert.Equal("button_special_off", At("Panel/Footer/FooterSuzu/Bg").GetComponent<UISprite>().spriteName);
		Run("wait 3");
		Assert.False(At("Panel/ZmGhostBase(Clone)").activeSelf);
		Assert.False(At("Panel/Header/ProgressBar").activeSelf);
		Assert.Equal(0, Count("Panel/Blood"));
		Assert.Equal(0, Count("Panel/ItemIcon"));
		Assert.Equal("def_serif01", At("Panel/TextAreaOpen/TextBase/Text_DefoChange").GetComponent<UISprite>().spriteName);
		// play goes on: the arrows change the view and the bell gives its own line again
		Run(Right, Bell, "click Panel/View3/Torii comment 3 ToriiComment");
		Assert.True(On("Panel/View3"));
		Assert.Equal("def_serif14", At("Panel/TextAreaOpen/TextBase/Text_DefoChange").GetComponent<UISprite>().spriteName);

		// left alone the bar empties (about 12 s), all the attack made goes, and the GameOver panel comes
		Encounter();
		Run("wait 11.5");
		Assert.NotNull(GameObject.Find("GameOver(Clone)"));
		Assert.Null(GameObject.Find("ZmGhostBase(Clone)"));
		Assert.Null(GameObject.Find("ProgressBar"));
		Assert.False(On("Panel/Header"));
		Assert.False(On("Panel/Footer"));
		Assert.True(At("Panel/GameOver(Clone)/BlackBg").GetComponent<TweenAlpha>().enabled);
		Assert.True(Count("Panel/Blood") > 0);
		Run("wait 4.2");
		Assert.Equal(0, Count("Panel/Blood"));
		var shown = Run("tree Panel/GameOver(Clone)");
		Assert.Contains("  Text", shown);
		Assert.Contains("  Button", shown);
		Assert.Contains("scene: TopScene", Run("click Panel/GameOver(Clone)/Button goTopScene", "wait 0.1"));
	}

	[Fact]
	public void ASecondAttackStartsOnAFullBar()
	{
		// seed 344: a ghost on the first view change, and again on the next once the first is driven off
		Engine.Seed(344);
		Open("Stage2", "wait 7", Right + " footerViewChangeClick", "wait 6", Bell);
		Run(Enumerable.Repeat(Attacker, 11).ToArray());
		Run("wait 3", Right, "wait 3.5");
		Assert.InRange(At("Panel/Header/ProgressBar").GetComponent<UISlider>().value, 0.9f, 0.99f);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void ATalkEndsWithOnlyTheFooterButtonsItNames(int stage)
	{
		Open("Stage" + stage, "wait 0.1", "send . commentClerFooterChange BothNone");
		Assert.False(On("Panel/Footer/FooterLeftBtn") || On("Panel/Footer/FooterRightBtn"));
		Run("send . commentClerFooterChange Left");
		Assert.True(On("Panel/Footer/FooterLeftBtn"));
		Assert.False(On("Panel/Footer/FooterRightBtn"));
	}

	[Fact]
	public void ATapSelectsAnItemAndAnotherItemOrTheClosedZoomDeselectsIt()
	{
		Engine.Seed(11);
		Open("Stage5", "wait 7", "click Panel/View1/Katashiro zoomStartClick 1 Katashiro", "wait 1", Item + "Item_ZmKatashiro(Clone)", "wait 1");
		Assert.Equal(new Vector3(-252.3f, 527f, 0f), At("Panel/ItemIcon/IconKatashiro(Clone)").transform.localPosition);
		Assert.False(On("Panel/Header/HeaderBg/ItemChoiceBg1"));
		Run(Katashiro);
		Assert.True(On("Panel/Header/HeaderBg/ItemChoiceBg1"));

		// picking up a second item clears the choice; it takes slot 2
		Run(Right + " footerViewChangeClick", "wait 1", "click Panel/View2/Omikuji zoomStartClick 1 ZmOmikuji", "wait 1",
			"click Panel/Zoom/ZmStg00Omikuji/ZmStg00Omikuji zoomDoubleStartClick 1 Omikuji", "wait 1",
			Item + "Item_ZmOmikuji(Clone) itemGet 0 Omikuji", "wait 1");
		Assert.False(On("Panel/Header/HeaderBg/ItemChoiceBg1"));
		Assert.Equal(new Vector3(-145.5f, 527f, 0f), At("Panel/ItemIcon/IconOmikuji(Clone)").transform.localPosition);

		// another item takes the choice over; the first one's tap selects again
		Run(Katashiro, Omikuji);
		Assert.False(On("Panel/Header/HeaderBg/ItemChoiceBg1"));
		Assert.True(On("Panel/Header/HeaderBg/ItemChoiceBg2"));
		Assert.Equal("itemChoiceOn", At("Panel/ItemIcon/IconKatashiro(Clone)").GetComponent<GameButtonManager>().functionName);

		// the second tap on the chosen item opens its zoom, and closing the zoom clears the choice
		Run(Omikuji);
		Assert.True(On("Panel/Zoom/ZmItem/Item_ZmOmikuji(Clone)"));
		Run(Right);
		Assert.False(On("Panel/Header/HeaderBg/ItemChoiceBg2"));
		Assert.Equal("itemChoiceOn", At("Panel/ItemIcon/IconOmikuji(Clone)").GetComponent<GameButtonManager>().functionName);
	}
}
