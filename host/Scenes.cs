/*
 * Builds each of the game's scenes out of engine objects and registers itself with the engine, so
 * a scene load that the engine carries out at the end of a frame comes back through Load. Load
 * clears the old scene, then makes every object between BeginBuild and EndBuild, so no Awake runs
 * until the controllers' panel and audio fields are set; EndBuild then wakes each root. The shared
 * objects come first, then the switch adds the scene's own controller, and Stage does the
 * per-stage work for Stage1 to Stage10. Wire fills empty sound fields, Placeholder flags objects,
 * and PrefabMade adds parts to loaded prefabs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes the game loads, as their scene files would hold them: a UI root with the
/// scene's controller, its Panel, a main camera, the ad object and the back key. Everything else
/// under the Panel is made as a placeholder when the code first looks for it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Load accepts only these names, and any name not matched by a case of its switch must be
	/// "Stage" plus a number, because the default branch parses everything after the fifth
	/// character.
	/// </summary>
	public static readonly string[] Names = {
		"TopScene", "Openning", "StageSelectScene", "GalleryScene", "ClearScene",
		"Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6", "Stage7", "Stage8", "Stage9", "Stage10" };

	/// <summary>
	/// Replaced by each successful Load; Program.Find and the `tree` command start their paths
	/// here.
	/// </summary>
	public static GameObject Root { get; private set; }

	/// <summary>Replaces the loaded scene with the named one; false for a name the game lacks.</summary>
	public static bool Load(string name)
	{
		// An unknown name returns before anything is cleared, so the current scene stays;
		// Engine.Frame then prints its "couldn't be loaded" line.
		if (!Names.Contains(name)) return false;
		// Set on every load, before the old scene goes, so a level change requested during play is
		// routed back into this method.
		Engine.SceneLoader = Load;
		Engine.PrefabMade = PrefabMade;
		Engine.ClearScene();
		Engine.SceneName = name;
		// While building is set, Engine.AwakeTree returns at once, so the Awake calls wait until
		// the fields below are assigned.
		Engine.BeginBuild();
		Root = Engine.Create("UI Root");
		var uiRoot = Root.AddComponent<UIRoot>();
		// With FixedSize and a height of 960, UIRoot.Update computes 2/960, the same scale set
		// here, so the first frame leaves the root's size unchanged.
		uiRoot.scalingStyle = UIRoot.Scaling.FixedSize;
		uiRoot.manualHeight = 960;
		Root.transform.localScale = Vector3.one * (2f / 960f);
		Root.AddComponent<NGUIUtilScalableUIRoot>();
		Root.AddComponent<AudioSource>();
		var panel = Engine.Create("Panel", Root.transform);
		// The camera is its own root, not under the UI root; Unity's Camera.main finds a camera by
		// the MainCamera tag, and Stage reads Camera.main.
		var camera = Engine.Create("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		Engine.Create("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		Engine.Create("AndroidBackBtn").AddComponent<AndroidBackBtn>();

		switch (name)
		{
			case "TopScene":
				// Wire returns the component it was given, so its audio fields are filled before
				// the panel field is assigned on the same expression.
				Wire(Root.AddComponent<TopSceneController>()).goMainPanel = panel;
				Root.AddComponent<JudgeDeviceController>();
				Root.AddComponent<ImobileIconShow>();
				panel.AddComponent<AudioSource>();
				break;
			case "Openning":
				Wire(Root.AddComponent<OpenningMng>()).goPanelBase = panel;
				break;
			case "StageSelectScene":
				Wire(Root.AddComponent<StageSelectManager>()).goMainPanel = panel;
				Root.AddComponent<ImobileIconFalse>().bTop = true;
				// Ten stage buttons, numbered 1 to 10, each starting with the locked sprite and a
				// disabled collider, so Program.Touchable reports a button as not touchable until
				// its collider is enabled.
				for (int i = 1; i <= 10; i++)
				{
					var button = Placeholder(i.ToString(), panel.transform.FindChild("Stages"));
					button.AddComponent<UISprite>().spriteName = "button_stageback_lock";
					button.AddComponent<BoxCollider>().enabled = false;
					button.AddComponent<BtnActController>().goMainPanel = panel;
					button.AddComponent<BtnRoomMoveController>().stageNum = i;
				}
				break;
			case "GalleryScene":
				Wire(Root.AddComponent<GalleryScene>()).goPanel = panel;
				break;
			case "ClearScene":
				Wire(Root.AddComponent<ClearsneneMng>()).goMainPanel = panel;
				// This scene puts two controllers on the root, and both get the same panel.
				var clear = Wire(Root.AddComponent<ClearSceneController>());
				clear.goPanel = panel;
				clear.bgObj = panel.transform.FindChild("Bg").gameObject;
				clear.messageObj = panel.transform.FindChild("Message").gameObject;
				clear.goReloadBg = panel.transform.FindChild("ReloadBg").gameObject;
				clear.nexStageObj = panel.transform.FindChild("Buttons/NextBtn").gameObject;
				Wire(Engine.Create("AudioManager").AddComponent<AudioManager>());
				break;
			default:
				// For example, "Stage10" gives Substring(5) = "10", so Stage(10, panel) runs.
				Stage(int.Parse(name.Substring(5)), panel);
				break;
		}
		Engine.EndBuild();
		Engine.Print("scene: " + name);
		return true;
	}

	static void Stage(int no, GameObject panel)
	{
		// The view class is looked up by name in the Game assembly: stage 3 adds View3, which is
		// then used through its GameManager base.
		var view = (GameManager)Wire(Root.AddComponent(Type.GetType("View" + no + ", Game")));
		view.goPanel = panel;
		view.destroyObjs = new[] { panel.transform.FindChild("Zoom/ZmItem").gameObject };
		// GetField with no flags finds only a public instance field, so only a view that declares
		// pV7Particle gets the particle object under View7.
		var particleField = view.GetType().GetField("pV7Particle");
		if (particleField != null)
		{
			var particle = Engine.Create("Particle", panel.transform.FindChild("View7"));
			particleField.SetValue(view, particle.AddComponent<ParticleSystem>());
			particle.AddComponent<Renderer>();
			Engine.Create("Glow", particle.transform).AddComponent<Renderer>();
			particle.AddComponent<RenderFrontThanNGUI>();
		}
		panel.AddComponent<BtnActController>().goMainPanel = panel;
		// The input target starts disabled, so Engine.Frame calls neither its Start nor its Update
		// until it is enabled; its prefab path is the one PrefabMade tags "Mato".
		var target = panel.AddComponent<InputTargetScript>();
		target.enabled = false;
		target.m_camera = Camera.main;
		target.m_targetPanel = panel;
		target.m_targetPrefab = (GameObject)Resources.Load("Prefabs/Mato");

		if (no == 1) Root.AddComponent<JsonOnLoad>();
		if (no <= 2)
		{
			var comments = Root.AddComponent<CommentManager>();
			// Every public GameObject field of CommentManager is filled from the Comment child
			// named after the field minus its first two characters, so a field "goX" takes
			// "Comment/X", and each bubble starts hidden.
			foreach (var f in typeof(CommentManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			{
				var bubble = panel.transform.FindChild("Comment/" + f.Name.Substring(2)).gameObject;
				bubble.SetActive(false);
				f.SetValue(comments, bubble);
			}
		}
		if (no == 4)
			// the sister in the shrine zoom is hidden until the rope's fifth tap shows her (WaitForSister)
			panel.transform.FindChild("Zoom/ZmStg00Haiden/Sister").gameObject.SetActive(false);
		if (no == 5)
		{
			var area = panel.transform.FindChild("View4/Panel");
			var drag = Placeholder("DragKatashiro", area);
			drag.AddComponent<UIDragObject>();
			var s5 = drag.AddComponent<Stage5Drag>();
			// Each drop area is a placeholder under Chinowa with a tag and a collider: six areas
			// are tagged ChinowaNo and three are tagged Miss.
			GameObject Area(string n, string tag) { var g = Placeholder(n, area.FindChild("Chinowa")); g.tag = tag; g.AddComponent<BoxCollider>(); return g; }
			s5.goChinowaNo1 = Area("No1", "ChinowaNo");
			s5.goChinowaNo2 = Area("No2", "ChinowaNo");
			s5.goChinowaNo3 = Area("No3", "ChinowaNo");
			s5.goChinowaNo4 = Area("No4", "ChinowaNo");
			s5.goChinowaNo5 = Area("No5", "ChinowaNo");
			s5.goChinowaNo6 = Area("No6", "ChinowaNo");
			s5.goMissRight = Area("MissRight", "Miss");
			s5.goMissLeft = Area("MissLeft", "Miss");
			s5.goMissCenter = Area("MissCenter", "Miss");
			s5.goFooterLeft = panel.transform.FindChild("Footer/FooterLeftBtn").gameObject;
			s5.goFooterRight = panel.transform.FindChild("Footer/FooterRightBtn").gameObject;
		}
		if (no == 8)
		{
			var pieces = panel.transform.FindChild("Zoom/ZmStg08Tyouzu/Pieces");
			// The seven pieces are spaced 60 apart: Piece1 sits at x = -180, Piece4 at 0 and
			// Piece7 at 180. They are made with Create, not Placeholder, so they carry no
			// placeholder flag.
			for (int i = 1; i <= 7; i++)
			{
				var piece = Engine.Create("Piece" + i, pieces);
				piece.transform.localPosition = new Vector3(-180 + 60 * (i - 1), 0, 0);
				piece.AddComponent<UISprite>();
				piece.AddComponent<BoxCollider>();
				piece.AddComponent<AudioSource>();
				piece.AddComponent<UIDragObject>();
				// Wire is applied to each piece before the UI root is assigned, so the piece's
				// sound fields are set before the build ends.
				Wire(piece.AddComponent<PieceControl>()).goUIRoot = Root;
			}
			// the stones set in the basin are hidden until hahenSet shows them
			pieces.parent.FindChild("Pzl05").gameObject.SetActive(false);
			pieces.parent.FindChild("Pzl10").gameObject.SetActive(false);
		}
		if (no == 10)
			panel.AddComponent<AudioSource>();
	}

	/// <summary>A scene object standing for the unwritten scene file's: components it lacks are added
	/// when asked for.</summary>
	static GameObject Placeholder(string name, Transform parent)
	{
		var g = Engine.Create(name, parent);
		// Engine's CloneTree copies this flag, so a copy of a placeholder is a placeholder too.
		g.placeholder = true;
		return g;
	}

	/// <summary>Fills the inspector fields that hold sounds and audio sources.</summary>
	static T Wire<T>(T c) where T : Component
	{
		// This covers public instance fields only, including inherited ones. A field that already
		// holds a value is kept. Each empty AudioSource field gets its own new source on the
		// component's object, and each empty AudioClip field gets a clip named after the field.
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AudioSource)) f.SetValue(c, c.gameObject.AddComponent<AudioSource>());
		}
		return c;
	}

	/// <summary>Prefab parts the jobs need, which the blank placeholder prefabs would lack.</summary>
	public static void PrefabMade(string path, GameObject prefab)
	{
		// The engine holds this method as its PrefabMade hook from the first Load; the checks are
		// tested in order, and each path gets at most one of the additions.
		if (path.StartsWith("Prefabs/Fog/Fog"))
		{
			prefab.AddComponent<TweenPosition>();
			prefab.AddComponent<FogManager>();
		}
		else if (path == "Prefabs/HelpPanel") prefab.AddComponent<BtnActController>();
		else if (path == "Prefabs/Ghost/Ghost") prefab.tag = "Ghost";
		else if (path.StartsWith("Prefabs/Ghost/blood")) prefab.tag = "Blood";
		else if (path == "Prefabs/Mato") prefab.tag = "Mato";
	}
}
