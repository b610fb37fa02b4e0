/*
 * Checks the shared scene components by driving scenes through the Play helpers and then asserting
 * on the objects, components and printed text that result. Open starts a scene and plays script
 * commands, returning what was printed, Run plays more commands in the same scene, and At reaches
 * an object by its path under the scene. Tests that change static state, such as
 * Engine.ScreenHeight or a private static flag, put it back or reset it so that every test starts
 * from the same screen and flags.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The scene components and helpers every scene or stage leans on.</summary>
public class ComponentsTests : Play
{
	[Fact]
	public void UIRootKeepsItsFixedHeightForTheScreen()
	{
		Engine.ScreenHeight = 1136;
		// The finally block brings the height back to 960 even if an assertion fails, so the tests
		// that follow still see the usual screen.
		try
		{
			Open("TopScene", "wait 0.1");
			var root = Scenes.Root.GetComponent<UIRoot>();
			Assert.Equal(UIRoot.Scaling.FixedSize, root.scalingStyle);
			Assert.Equal((1136, 1, int.MaxValue), (root.manualHeight, root.minimumHeight, root.maximumHeight));
			Engine.ScreenHeight = 960;
			Run("wait 0.1");
			// After one more frame manualHeight follows the new screen height, so UIRoot rereads
			// the screen height while the scene runs.
			Assert.Equal(960, root.manualHeight);
		}
		finally { Engine.ScreenHeight = 960; }
	}

	[Fact]
	public void DeviceCheckIsTrueOnATwoByThreeScreenOnly()
	{
		var flag = typeof(JudgeDeviceController).GetField("flag4s", BindingFlags.Static | BindingFlags.NonPublic);
		// The flag is static and could still be true from an earlier test, so it is reset through
		// reflection before the 1136-high open.
		flag.SetValue(null, false);
		Engine.ScreenHeight = 1136;
		try { Open("TopScene"); } finally { Engine.ScreenHeight = 960; }
		Assert.False(JudgeDeviceController.getFlag4s());
		// This second open runs at the restored height of 960, and only then does the flag turn
		// true.
		Open("TopScene");
		Assert.True(JudgeDeviceController.getFlag4s());

		var target = At("Panel/Piece");
		JudgeDeviceController.ObjectPositionSetting(target, new Vector3(1, 2, 3), new Vector3(0, 0, 90), new Vector3(2, 2, 2));
		Assert.Equal(new Vector3(1, 2, 3), target.transform.localPosition);
		// A turn about the z axis alone is used because the stub's eulerAngles reads back only
		// single-axis rotations.
		Assert.Equal(new Vector3(0, 0, 90), target.transform.localRotation.eulerAngles);
		Scenes.Root.AddComponent<DeviceObjectController>().ObjectPositionSetting(target, Vector3.zero, Vector3.zero, new Vector3(3, 3, 3));
		Assert.Equal(new Vector3(3, 3, 3), target.transform.localScale);
	}

	[Fact]
	public void ParticlesDrawInFrontOfTheUI()
	{
		Open("Stage2", "wait 0.1");
		At("Panel/View7").SetActive(true);
		Run("wait 0.1");
		// The view is turned on first and given a frame, so the particles' render queue is checked
		// only after the view has become active.
		Assert.Equal(4000, At("Panel/View7/Particle").renderer.material.renderQueue);
		Assert.Equal(4000, At("Panel/View7/Particle/Glow").renderer.material.renderQueue);
	}

	[Fact]
	public void StageOneLogsItsJsonData()
	{
		var printed = Open("Stage1", "wait 0.1").Split('\n').Select(l => l.Trim()).ToList();
		// The four values are found by the position of "-120" in the output, so any other lines
		// printed before it do not matter.
		var i = printed.IndexOf("-120");
		Assert.Equal(new[] { "-120", "80", "120", "80" }, printed.Skip(i).Take(4));
	}

	[Fact]
	public void CommentsTurnOnTheirBubble()
	{
		Open("Stage1");
		CommentManager.instance.getComment(1, 3);
		CommentManager.instance.getComment(1, 9);
		CommentManager.instance.getComment(2, 1);
		// After the three calls only bubble 3 of the eight is active, so the calls for (1, 9) and
		// (2, 1) leave bubbles 1 to 8 off.
		Assert.Equal(new[] { false, false, true, false, false, false, false, false },
			Enumerable.Range(1, 8).Select(i => At("Panel/Comment/Stage1_fukidashi" + i).activeSelf));
	}

	[Fact]
	public void DigitsArePlacedRightToLeftAndRemovedByTag()
	{
		Open("Stage1");
		var number = new DynamicNumber(new Vector3(100, 0, 0), new Vector3(0.5f, 0.5f, 1), Vector3.zero, new Color(0, 0, 0, 1), "Score");
		number.dispDynamicNumber(472);
		// Showing the same number twice still leaves exactly three digits, because the sequence
		// check below fails on any extra tagged object.
		number.dispDynamicNumber(472);
		var digits = GameObject.FindGameObjectsWithTag("Score");
		// The last digit sits at the given x of 100 and each earlier digit is 5 further left: 2 at
		// 100, 7 at 95 and 4 at 90.
		Assert.Equal(new[] { ("number2", 100f), ("number7", 95f), ("number4", 90f) },
			digits.Select(d => (d.renderer.material.name, d.transform.position.x)));
		Assert.Equal(0f, digits[0].renderer.material.color.r);
		number.dynamicNumberAllDestroy("Score");
		// Destroy only queues the objects, so a frame has to pass before the tagged digits are
		// gone.
		Run("wait 0.1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Score"));
		number.dispDynamicNumber(472);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Score").Length);
	}

	[Fact]
	public void TapsBecomeWorldPointsAndOneTarget()
	{
		Open("Stage10");
		Assert.Equal(new Vector3(1f / 3, 0.5f, 0), FGBase.baseGetWorldPos(new Vector2(480, 720)));
		At("Panel").GetComponent<InputTargetScript>().enabled = true;
		Run("tap 480 720", "tap 100 100");
		var marks = GameObject.FindGameObjectsWithTag("Mato");
		// Two taps leave a single target mark.
		Assert.Single(marks);
		var at = marks[0].transform.localPosition;
		Assert.Equal((160.0, 240.0), (System.Math.Round(at.x, 2), System.Math.Round(at.y, 2)));
	}

	[Fact]
	public void BackKeyShowsAnInterstitialAndThenPauseDoesToo()
	{
		Assert.DoesNotContain("showIntersAd", Open("TopScene", "pause"));
		// Pause alone gives no ad on the top scene, but the Escape key does.
		Assert.Contains("showIntersAd", Run("key Escape"));
		// held down over three frames, the key asks for one ad
		Assert.Single(Run("wait 0.1", "key Escape", "key Escape", "key Escape").Split('\n'), l => l.Contains("showIntersAd"));
		Assert.Contains("showIntersAd", Run("pause"));
	}

	[Fact]
	public void IconAdsGoThroughTheAndroidBridge()
	{
		Assert.Contains("enableAdIcon(null, 1, True)", Open("TopScene", "wait 0.1"));
		var printed = Open("StageSelectScene", "wait 1.1");
		Assert.Contains("enableAdIcon(null, 1, False)", printed.Substring(printed.IndexOf("enableAdIcon(null, 1, True)")));
		// Every argument is passed through, in order, to the printed bridge call checked below.
		ImobileIconController.createAdIcon(2, 4, 320, 0, 0, 0, 57, 10, false);
		Assert.Contains("IconController.createAdIcon(null, 0, 0, 2, 4, 320, 0, 0, 0, 57, 10, False, False)", Printed);
	}

	[Fact]
	public void HelpFlagIsSavedAndTheOthersAreNot()
	{
		Assert.Equal(0, GameinfoScript.getAhelpShowFlg());
		GameinfoScript.sethelpShowFlg(false);
		// Setting the flag to false stores 1 under helpShowFlg, so the saved value is the inverse
		// of the argument.
		Assert.Equal(1, PlayerPrefs.GetInt("helpShowFlg"));
		GameinfoScript.setAidFlg(true);
		GameinfoScript.setRecentClearStage(4);
		Assert.Equal((true, 4), (GameinfoScript.getAidFlg(), GameinfoScript.getRecentClearStage()));
		// Only the help flag reaches PlayerPrefs, and the aid flag and the last cleared stage are
		// held without being saved.
		Assert.Single(PlayerPrefs.All);
		GameinfoScript.deleteAllPlayerPrefs();
		Assert.Equal(0, GameinfoScript.getAhelpShowFlg());
	}
}
