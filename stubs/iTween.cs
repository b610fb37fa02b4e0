// Stand-in for iTween: only ShakePosition, Hash and LoopType, the parts the game calls. A shake moves
// the object about its start position by up to the given amounts (world units) for "time" seconds
// (1 s when not given), then puts it back; with a "looptype" it goes on until the next shake on
// that object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	static readonly System.Random shaker = new System.Random(0);
	Vector3 amount;
	Vector3 start;
	float time = 1f;
	float elapsed;
	bool loop;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		foreach (var old in target.GetComponents<iTween>()) { old.Stop(); Destroy(old); }
		var shake = target.AddComponent<iTween>();
		shake.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		if (args.ContainsKey("time")) shake.time = System.Convert.ToSingle(args["time"]);
		shake.loop = args.ContainsKey("looptype") && (LoopType)args["looptype"] != LoopType.none;
		shake.start = target.transform.position;
	}

	static float Get(Hashtable args, string key) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f; }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time && !loop) { Stop(); Destroy(this); return; }
		transform.position = start + new Vector3(Offset(amount.x), Offset(amount.y), Offset(amount.z));
	}

	/// <summary>Its own generator, so a shake draws nothing from the game's Random.</summary>
	static float Offset(float a) { return (float)(shaker.NextDouble() * 2 - 1) * a; }

	void Stop()
	{
		if (enabled) transform.position = start;
		enabled = false;
	}
}
