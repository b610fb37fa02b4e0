using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. Builds the named scene (TopScene when none is named), then
/// runs the commands typed on standard input, one a line, until `quit` or the end of input.
/// Settings: GAME_PREFS names the PlayerPrefs file (playerprefs.txt), GAME_SEED fixes the Random
/// seed, GAME_SCREEN gives the screen size (640x960).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Engine.PrefsFile = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
		if (int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out var seed)) Engine.Seed(seed);
		var screen = (Environment.GetEnvironmentVariable("GAME_SCREEN") ?? "640x960").Split('x');
		Engine.ScreenWidth = int.Parse(screen[0]);
		Engine.ScreenHeight = int.Parse(screen[1]);
		var scene = args.Length > 0 ? args[0] : "TopScene";
		if (!Scenes.Load(scene)) { Console.Error.WriteLine("no scene named " + scene); return 1; }
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { if (!Command(line)) break; }
			catch (Exception e) { Console.WriteLine("bad command: " + line + " (" + e.Message + ")"); }
		}
		return 0;
	}

	/// <summary>Carries out one command line; false once it was `quit`.</summary>
	public static bool Command(string line)
	{
		var a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		switch (a[0])
		{
			case "wait": Engine.Run(Float(a[1])); break;
			case "click": Click(a); break;
			case "send": var g = Find(a[1]); if (g != null) Send(g, a[2], a.Length > 3 ? a[3] : null); break;
			case "press": if ((g = Touchable(a[1])) != null) g.SendMessage("OnPress", a[2] == "down"); break;
			case "move":
				if ((g = Touchable(a[1])) == null) break;
				var t = g.transform;
				t.localPosition = new Vector3(Float(a[2]), Float(a[3]), t.localPosition.z);
				break;
			case "trigger":
				var other = Find(a[2]);
				if (other != null && (g = Find(a[1])) != null) g.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "tap": Engine.Tap(Float(a[1]), Float(a[2])); Engine.Frame(); break;
			case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Frame(); break;
			case "pause": Broadcast("OnApplicationPause", true); break;
			case "quit": Broadcast("OnApplicationQuit", null); return false;
			case "tree": if ((g = a.Length > 1 ? Find(a[1]) : Scenes.Root) != null) Tree(g.transform, ""); break;
			case "prefs": foreach (var kv in PlayerPrefs.All) Engine.Print(kv.Key + " = " + kv.Value); break;
			default: Engine.Print("unknown command: " + a[0]); break;
		}
		return true;
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The object at PATH from the scene root ("." is the root itself). A step the scene does
	/// not hold is made as a placeholder, but a "(Clone)" only the game's Instantiate makes: where it
	/// has not, "no object: PATH" is printed and null returned.</summary>
	public static GameObject Find(string path)
	{
		var t = Scenes.Root.transform;
		foreach (var part in path == "." ? new string[0] : path.Split('/'))
		{
			if (part.EndsWith("(Clone)") && !t.Cast<Transform>().Any(c => c.gameObject.name == part))
			{
				Engine.Print("no object: " + path);
				return null;
			}
			t = t.FindChild(part);
		}
		return t.gameObject;
	}

	/// <summary>The object at PATH if NGUI reaches it: active, and its collider, if it has one, on.</summary>
	static GameObject Touchable(string path)
	{
		var g = Find(path);
		if (g == null) return null;
		var box = g.GetComponents<BoxCollider>();
		if (g.activeInHierarchy && (box.Length == 0 || box.Any(b => b.enabled))) return g;
		Engine.Print("not touchable: " + path);
		return null;
	}

	/// <summary>A tap: the empty GameButtonManager fields are filled as the scene file would (a word
	/// after FUNCTION that is not a number is the STRING), then OnClick goes to the object.</summary>
	static void Click(string[] a)
	{
		var g = Touchable(a[1]);
		if (g == null) return;
		if (a.Length > 2)
		{
			var gbm = g.GetComponents<GameButtonManager>().FirstOrDefault() ?? g.AddComponent<GameButtonManager>();
			var rest = a.Skip(2).ToList();
			if (rest.Remove("arr") && !gbm.arrFlg) gbm.arrFlg = true;
			if (rest.Count > 0 && gbm.functionName == "") gbm.functionName = rest[0];
			if (rest.Count > 1 && int.TryParse(rest[1], out var i)) { if (gbm.intArgument == 0) gbm.intArgument = i; rest.RemoveAt(1); }
			if (rest.Count > 1 && gbm.strArgument == "") gbm.strArgument = rest[1];
		}
		g.SendMessage("OnClick");
	}

	/// <summary>A message button: the argument is given in the receiving method's own type.</summary>
	static void Send(GameObject g, string method, string arg)
	{
		object value = null;
		if (arg != null)
		{
			var p = g.GetComponents<MonoBehaviour>()
				.SelectMany(b => b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(m => m.Name == method && m.GetParameters().Length == 1)
				.Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
			value = p == typeof(int) ? int.Parse(arg) : p == typeof(float) ? Float(arg) : p == typeof(bool) ? bool.Parse(arg)
				: p == typeof(string[]) ? arg.Split(',') : (object)arg;
		}
		if (arg == null) g.SendMessage(method); else g.SendMessage(method, value);
	}

	static void Broadcast(string method, object value)
	{
		foreach (var g in Engine.SceneObjects().ToList())
			foreach (var b in g.GetComponents<MonoBehaviour>())
			{
				var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
				catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
			}
	}

	/// <summary>The active objects, each with its components: a sprite's name, "off" when disabled.</summary>
	static void Tree(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		var parts = t.GetComponents<Component>().Where(c => !(c is Transform)).Select(Describe);
		Engine.Print(indent + t.gameObject.name + (t.gameObject.tag != "Untagged" ? " #" + t.gameObject.tag : "")
			+ (parts.Any() ? " [" + string.Join(", ", parts) + "]" : ""));
		foreach (Transform c in t) Tree(c, indent + "  ");
	}

	static string Describe(Component c)
	{
		var s = c.GetType().Name;
		if (c is UISprite sprite) s += ":" + sprite.spriteName;
		bool on = c is Behaviour b ? b.enabled : c is Collider col ? col.enabled : c is Renderer r ? r.enabled : true;
		return on ? s : s + ":off";
	}
}
