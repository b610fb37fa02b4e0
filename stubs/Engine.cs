// Stand-in for the Unity engine's player loop: the loaded scene, Awake/Start/Update, coroutines,
// deferred Destroy, SendMessage and LoadLevel. The host program builds scenes and drives frames
// through it; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances the clock by exactly 1/60 s, unlike Unity, where deltaTime follows
		/// real frame time; Run turns seconds into frames, so 0.5 s is 30 frames.
		/// </summary>
		public const float FrameStep = 1f / 60f;
		public static int ScreenWidth = 640, ScreenHeight = 960;
		/// <summary>The PlayerPrefs file; null keeps them in memory only.</summary>
		public static string PrefsFile;
		/// <summary>Where Debug.Log and the stand-ins print; Console.Out when null.</summary>
		public static TextWriter Out;
		/// <summary>Exceptions the game's callbacks threw (logged, and play goes on, as in Unity).</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Builds the named scene and returns true, or returns false for a name it lacks.</summary>
		public static Func<string, bool> SceneLoader;
		/// <summary>Lets the host give a placeholder prefab the parts a job needs.</summary>
		public static Action<string, GameObject> PrefabMade;
		public static string SceneName = "";

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static double now;
		internal static int frame;
		internal static bool building;
		internal static string pendingLevel;
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		/// <summary>The keys held in the frame before: a key pressed in frames one after another is held down.</summary>
		internal static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static Vector3 mousePoint;

		public static void Print(string line) { (Out ?? Console.Out).WriteLine(line); }
		public static void Seed(int seed) { Random.gen = new System.Random(seed); }

		/// <summary>Forgets the scene, the loaded resources and the time: a fresh start.</summary>
		public static void Reset()
		{
			ClearScene();
			Resources.Forget();
			Errors.Clear();
			now = 0; frame = 0;
		}

		public static void ClearScene()
		{
			// Objects are only marked destroyed; no OnDisable or OnDestroy is called, unlike
			// Unity, which calls OnDestroy when a scene unloads.
			foreach (var g in SceneObjects().ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			roots.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
		}

		/// <summary>Objects made between Begin and EndBuild wake together once all are wired.</summary>
		public static void BeginBuild() { building = true; }
		public static void EndBuild()
		{
			building = false;
			foreach (var r in roots.ToList()) AwakeTree(r);
		}

		/// <summary>A new object of the loaded scene, as a scene file holds it: at its parent's origin.</summary>
		public static GameObject Create(string name, Transform parent = null)
		{
			var g = new GameObject(name) { inScene = true };
			if (parent == null) roots.Add(g);
			else { g.transform.parent = parent; g.transform.localPosition = Vector3.zero; g.transform.localRotation = Quaternion.identity; g.transform.localScale = Vector3.one; }
			return g;
		}

		public static IEnumerable<GameObject> SceneObjects()
		{
			var stack = new Stack<Transform>();
			for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
			while (stack.Count > 0)
			{
				var t = stack.Pop();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		internal static void SetInScene(GameObject g, bool inScene)
		{
			g.inScene = inScene;
			foreach (var c in g.transform.children) SetInScene(c.gameObject, inScene);
		}

		internal static void AwakeTree(GameObject g)
		{
			if (building || !g.inScene || !g.activeInHierarchy) return;
			foreach (var b in g.components.OfType<Behaviour>().ToList())
				if (!b.awoken) CallAwake(b);
			foreach (var c in g.transform.children.ToList())
				if (c.gameObject.activeSelf) AwakeTree(c.gameObject);
		}

		internal static void CallAwake(Behaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>As Unity's serializer leaves a new component: strings "" and arrays empty.</summary>
		internal static void SerializedDefaults(Component c)
		{
			for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
		}

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<object, object>();
			var copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			SetInScene(copy, true);
			roots.Add(copy);
			copy.transform.localPosition = position ?? original.transform.localPosition;
			copy.transform.localRotation = rotation ?? original.transform.localRotation;
			AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, placeholder = src.placeholder, activeSelfValue = src.activeSelfValue };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Skip(1))
			{
				// A shallow field copy: private fields are copied too, and arrays and lists are
				// shared with the original. Unity's Instantiate deep-copies serialized data and
				// leaves non-serialized fields at their defaults.
				var cc = (Component)MemberwiseCopy(c);
				if (cc is Behaviour b) { b.awoken = false; b.started = false; }
				g.Attach(cc);
				map[c] = cc;
			}
			if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
			foreach (var ch in src.transform.children) CloneTree(ch.gameObject, g.transform, map);
			return g;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

		/// <summary>References into the copied hierarchy point at the copies, as Unity's Instantiate does.</summary>
		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(c);
					if (v is Object && map.TryGetValue(v, out var m)) f.SetValue(c, m);
					else if (v is Object[] arr && arr.Any(x => x != null && map.ContainsKey(x)))
					{
						var na = (Object[])arr.Clone();
						for (int i = 0; i < na.Length; i++) if (na[i] != null && map.TryGetValue(na[i], out var mi)) na[i] = (Object)mi;
						f.SetValue(c, na);
					}
				}
		}

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			if (typeCache.TryGetValue(name, out var t)) return t;
			t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null && typeof(Component).IsAssignableFrom(x));
			return typeCache[name] = t;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		/// <summary>The most derived method of that name and parameter count, any access.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methodCache.TryGetValue(key, out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
			return methodCache[key] = m;
		}

		/// <summary>The most derived one-parameter method of that name that takes the value.</summary>
		static MethodInfo FindMethod(Type type, string name, Type valueType)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(valueType)) return m;
			return null;
		}

		static void Call(Component c, string method)
		{
			var m = FindMethod(c.GetType(), method, 0);
			if (m != null) Invoke(m, c, null);
		}

		static void Invoke(MethodInfo m, object target, object[] args)
		{
			try { var r = m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		public static void LogException(Exception e)
		{
			var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			var line = e.GetType().Name + ": " + e.Message + " " + at;
			Errors.Add(line);
			Print(line);
		}

		internal static void Send(GameObject g, string method, object value, bool hasValue)
		{
			bool received = false;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed) continue;
				MethodInfo m = null;
				if (hasValue) m = FindMethod(b.GetType(), method, value == null ? typeof(object) : value.GetType());
				if (m == null) m = FindMethod(b.GetType(), method, 0);
				if (m == null) continue;
				received = true;
				Invoke(m, b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Print("SendMessage " + method + " has no receiver!");
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Print("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) routines.Add(co);
			return co;
		}

		static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e) { LogException(e); return false; }
			// Only WaitForSeconds is timed; any other yielded value, including a nested coroutine,
			// resumes on the next frame. Unity, by contrast, waits for a nested coroutine to
			// finish.
			if (co.routine.Current is WaitForSeconds w) co.resumeAt = now + w.seconds - 1e-6;
			else { co.resumeAt = 0; co.resumeFrame = frame + 1; }
			return true;
		}

		/// <summary>One frame: Start, Update, coroutines, then Destroy and LoadLevel carried out.</summary>
		public static void Frame()
		{
			frame++;
			now += FrameStep;
			var behaviours = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
			foreach (var b in behaviours)
				if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours)
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (var co in routines.ToList())
			{
				if (co.owner.destroyed || co.owner.gameObject.destroyed || !co.owner.gameObject.activeInHierarchy) { routines.Remove(co); continue; }
				if (co.resumeAt > 0 ? now < co.resumeAt : frame < co.resumeFrame) continue;
				if (!Step(co)) routines.Remove(co);
			}
			mouseDown = false;
			lastKeys.Clear();
			lastKeys.UnionWith(heldKeys);
			heldKeys.Clear();
			FlushDestroy();
			if (pendingLevel != null)
			{
				var level = pendingLevel;
				pendingLevel = null;
				if (SceneLoader == null || !SceneLoader(level))
					Print("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames; i++) Frame();
		}

		static void FlushDestroy()
		{
			foreach (var o in destroyQueue.ToList())
			{
				if (o is GameObject g)
				{
					var t = g.transform;
					if (t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
					roots.Remove(g);
					// The destroyed object and its children are marked without OnDestroy being
					// called, which Unity would call.
					MarkDestroyed(g);
				}
				else if (o is Component c && !(c is Transform))
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
				else o.destroyed = true;
			}
			destroyQueue.Clear();
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			g.inScene = false;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var ch in g.transform.children) MarkDestroyed(ch.gameObject);
		}

		public static void Press(KeyCode key) { heldKeys.Add(key); }
		public static void Tap(float x, float y) { mouseDown = true; mousePoint = new Vector3(x, y, 0); }
	}
}
