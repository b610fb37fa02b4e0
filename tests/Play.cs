using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the host, on a PlayerPrefs file of its own.</summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		Engine.Reset();
		Engine.Seed(1);
		Engine.Out = output;
		Engine.PrefsFile = prefs;
		PlayerPrefs.DeleteAll();
		GameinfoScript.bGbMngFlg = true;
	}

	/// <summary>Builds the scene and runs the commands; returns what they printed.</summary>
	protected string Open(string scene, params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		Assert.True(Scenes.Load(scene));
		Run(commands);
		return output.ToString().Substring(from);
	}

	protected string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (var c in commands) Program.Command(c);
		return output.ToString().Substring(from);
	}

	/// <summary>All that was printed so far.</summary>
	protected string Printed { get { return output.ToString(); } }

	/// <summary>The command lists, one after another.</summary>
	protected static string[] Seq(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }

	protected static GameObject At(string path) { return Assert.IsType<GameObject>(Program.Find(path)); }

	public void Dispose()
	{
		Engine.Out = null;
		Engine.PrefsFile = null;
		File.Delete(prefs);
		Assert.Empty(Engine.Errors);
	}
}
