/*
 * Checks which overload of the receiver's method a GameButtonManager press reaches, for each mix
 * of its int, string and array fields.
 */
using UnityEngine;
using Xunit;

/// <summary>GameButtonManager picks the message's argument by which of its fields are set.</summary>
public class GameButtonTests : Play
{
	class Receiver : MonoBehaviour
	{
		public object got = "nothing";
		void act() { got = null; }
		void act(int i) { got = i; }
		void act(string s) { got = s; }
		void act(string[] a) { got = string.Join("|", a); }
	}

	object Press(int i, string s, bool arr)
	{
		// Each press reloads the gallery scene, so every case starts with a fresh receiver and
		// button.
		Scenes.Load("GalleryScene");
		var receiver = Scenes.Root.AddComponent<Receiver>();
		var button = Engine.Create("Button", Scenes.Root.transform).AddComponent<GameButtonManager>();
		button.functionName = "act"; button.intArgument = i; button.strArgument = s; button.arrFlg = arr;
		button.SendMessage("OnClick");
		return receiver.got;
	}

	[Fact]
	public void ArgumentFormFollowsTheSetFields()
	{
		// The array flag or a non-zero int together with a non-empty string sends both values as a
		// string array, a lone int sends the int, a lone string sends the string, and with neither
		// set the method is called with no argument.
		Assert.Equal("3|a", Press(3, "a", false));
		Assert.Equal("0|", Press(0, "", true));
		Assert.Equal(3, Press(3, "", false));
		Assert.Equal("a", Press(0, "a", false));
		Assert.Null(Press(0, "", false));
	}

	[Fact]
	public void NothingIsSentWhileTheGuardIsDown()
	{
		// With this static flag false the press sends nothing, and the receiver keeps its starting
		// value.
		GameinfoScript.bGbMngFlg = false;
		Assert.Equal("nothing", Press(3, "", false));
	}
}
