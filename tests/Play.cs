// The tests' helper: runs the scenes as the start builds them, one test at a time (there is one engine).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
	protected static readonly string News = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/news"));

	static Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Scenes.Install();
	}

	// Loads the scene and runs its first frame.
	protected static void Load(string scene, string newsFolder = null) {
		Time.timeScale = 1;
		St.muteki_boo = false;
		Debug.isDebugBuild = false;
		Application.systemLanguage = SystemLanguage.English;
		Environment.SetEnvironmentVariable("WWW_HOST_MAP", "fenleto.example=file://" + (newsFolder ?? News));
		Engine.Log.Clear();
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// Stage 1, started by a click on its start overlay.
	protected static void Stage() {
		Load("1");
		O("Tst").SendMessage("OnClick");
		Engine.Frame();
		Engine.Log.Clear();
	}

	// A touch: the mover is put on the target for a frame, then back where it was.
	protected static void Touch(string mover, string target) {
		var t = O(mover).transform;
		var was = t.position;
		t.position = O(target).transform.position;
		Engine.Frame();
		t.position = was;
		Engine.Frame();
	}

	protected static GameObject O(string name) => GameObject.Find(name);
	protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();
	protected static void Run(float seconds) => Engine.Run(seconds);
	protected static bool Said(string line) => Engine.Log.Contains(line);
	protected static int Count(string name) => Engine.objects.Count(g => g && g.name == name);
}
