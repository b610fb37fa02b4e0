// Stand-in for the Unity 4 engine (namespace UnityEngine): only the members the game calls, with a
// small frame loop (Engine) that does what the engine's player loop does for these scripts. It is
// not Unity: no rendering, physics or sound, only objects, components, transforms, messages,
// coroutines, time, input, resources and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		internal bool pendingDestroy;
		public string name { get; set; } = "";

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Engine.Clone(go, null, null);
			if (original is Component c) return ((GameObject)Instantiate(c.gameObject)).GetComponent(c.GetType());
			var copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is GameObject go) return Engine.Clone(go, position, rotation);
			return Instantiate(original);
		}
		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj.pendingDestroy) return;
			obj.pendingDestroy = true;
			Engine.destroyQueue.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>Stands for an unwritten scene or prefab part: GetComponent adds what is missing.</summary>
		public bool placeholder;
		internal bool inScene;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			Attach(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				for (var t = transform; t != null; t = t.parentT)
					if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value && activeInHierarchy) Engine.AwakeTree(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// A placeholder object adds and returns a missing component of a non-abstract type
			// here, while Unity's GetComponent gives null when the object has none.
			if (placeholder && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public Component GetComponent(string type)
		{
			var t = Engine.FindType(type);
			return t == null ? null : GetComponent(t);
		}
		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed).ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.SerializedDefaults(c);
			Attach(c);
			if (inScene && !Engine.building && activeInHierarchy && c is Behaviour b) Engine.CallAwake(b);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

		public static GameObject Find(string name)
		{
			// Only the object's own name is matched, among the objects Engine.SceneObjects yields,
			// while Unity's Find also takes a slash-separated path of parent and child names.
			return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindWithTag(string tag)
		{
			return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public new string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool started;
		internal bool awoken;
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.FindMethod(GetType(), methodName, 0);
			return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = lr * Vector3.Scale(ls, p) + lp;
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = parentT == null ? p : parentT.InverseTransformPoint(p);
			v = Quaternion.Inverse(lr) * (v - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (value == parentT) return;
				var wp = position; var wr = rotation; var wsc = lossyScale;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentT != null) parentT.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				parentT = value;
				if (value != null)
				{
					value.children.Add(this);
					Engine.SetInScene(gameObject, value.gameObject.inScene);
				}
				else if (gameObject.inScene) Engine.roots.Add(gameObject);
				position = wp;
				rotation = wr;
				var ps = value == null ? Vector3.one : value.lossyScale;
				ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z));
				if (!wasActive && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
			}
		}
		public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Unity 4's path lookup. A part of the path the scene does not hold yet is made as a
		/// blank active placeholder, standing for the unwritten scene file.</summary>
		public Transform FindChild(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
			{
				var next = t.children.FirstOrDefault(c => c.gameObject.name == part);
				// Unity returns null as soon as a part of the path is missing, but here the
				// missing part is made and the walk goes on, so this lookup never returns null.
				if (next == null)
				{
					var g = new GameObject(part) { placeholder = true };
					g.transform.parentT = t;
					t.children.Add(g.transform);
					g.inScene = t.gameObject.inScene;
					next = g.transform;
				}
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + y.ToString("0.0", CultureInfo.InvariantCulture) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		/// <summary>Exact at both ends: t 1 gives b itself.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x * (1 - t) + b.x * t, a.y * (1 - t) + b.y * t, a.z * (1 - t) + b.z * t);
		}
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		static Quaternion Axis(float deg, int axis)
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
			return axis == 0 ? new Quaternion(s, 0, 0, c) : axis == 1 ? new Quaternion(0, s, 0, c) : new Quaternion(0, 0, s, c);
		}
		/// <summary>Unity's order: z first, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 1) * Axis(x, 0) * Axis(z, 2); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		/// <summary>Angles for a rotation about one axis, the only kind the game makes.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float ww = w;
				float a(float s) { var d = (float)(2 * Math.Atan2(s, ww) * 180 / Math.PI); d %= 360; return d < 0 ? d + 360 : d; }
				return new Vector3(x == 0 ? 0 : a(x), y == 0 ? 0 : a(y), z == 0 ? 0 : a(z));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	}

	/// <summary>One generator for the whole game; Engine.Seed fixes it so a run can be repeated.</summary>
	public static class Random
	{
		internal static System.Random gen = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : gen.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)gen.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameStep; } }
	}

	public enum KeyCode { None = 0, Escape = 27, Home = 278, Menu = 319 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.heldKeys.Contains(key) && !Engine.lastKeys.Contains(key); }
		/// <summary>
		/// Only button 0 is ever reported and any other button number gives false, unlike Unity,
		/// which also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static Vector3 mousePosition { get { return Engine.mousePoint; } }
	}

	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				// The camera's enabled flag is not checked, and the first active object tagged
				// MainCamera in Engine.SceneObjects order wins, while Unity skips disabled
				// cameras.
				var g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		/// <summary>Orthographic, as NGUI's camera is: the screen's height spans 2 × orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = Screen.height / 2f;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / half * orthographicSize,
				c.y + (p.y - half) / half * orthographicSize, c.z + p.z);
		}
		/// <summary>
		/// The ray always points along +z from the screen point, whatever the camera's rotation,
		/// while Unity's ray follows the camera's forward direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1)); }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider { }

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// With no material set, the first read makes a new Material named after the object and
		/// keeps it, while Unity copies the shared material and adds an (Instance) suffix to its
		/// name.
		/// </summary>
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; } = "";
	}

	public class AudioClip : Object { }

	/// <summary>Silent: remembers what it was told to play.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Loads from the game's Resources folder beside the program: .json/.txt as TextAsset,
	/// .mat as Material; any other path is a blank placeholder prefab named after its last part.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var o)) return o;
			var baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string file = new[] { ".json", ".txt", ".mat" }.Select(e => baseName + e).FirstOrDefault(File.Exists);
			string last = path.Substring(path.LastIndexOf('/') + 1);
			// A path with no such file gives a placeholder GameObject, cached like any other load,
			// while Unity's Resources.Load gives null for a missing asset.
			if (file == null)
			{
				var g = new GameObject(last) { placeholder = true };
				Engine.PrefabMade?.Invoke(path, g);
				o = g;
			}
			else if (file.EndsWith(".mat")) o = new Material { name = last };
			else o = new TextAsset { name = last, text = File.ReadAllText(file) };
			loaded[path] = o;
			return o;
		}
		public static void UnloadUnusedAssets() { }
		internal static void Forget() { loaded.Clear(); }
	}

	public static class Application
	{
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static string loadedLevelName { get { return Engine.SceneName; } }
		/// <summary>
		/// The address is only printed and no page is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
	}

	/// <summary>Saved to the file Engine.PrefsFile names, on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;
		static string loadedFrom;

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null || loadedFrom != Engine.PrefsFile)
				{
					data = new Dictionary<string, string>();
					loadedFrom = Engine.PrefsFile;
					if (loadedFrom != null && File.Exists(loadedFrom))
						foreach (var line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return data;
			}
		}
		static void Save()
		{
			// Nothing is written while Engine.PrefsFile is null, so values then live only in
			// memory, while Unity keeps saved preferences between runs.
			if (loadedFrom != null) File.WriteAllLines(loadedFrom, Data.Select(kv => kv.Key + "\t" + kv.Value));
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Data.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Data[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static IEnumerable<KeyValuePair<string, string>> All { get { return Data.OrderBy(kv => kv.Key, StringComparer.Ordinal); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}
}
