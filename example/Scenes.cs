// The start's scenes: what Unity would load from scene data, built in code with the game's own
// scripts and the fields that a scene would set. There is no art; audio clips have a name and a length.
using System.Linq;
using UnityEngine;

/// <summary>
/// Install must run before the first Application.LoadLevel, because Engine.Load builds each loaded
/// scene through Engine.scenes; if that is unset, a load clears the old objects and builds nothing.
/// </summary>
public static class Scenes {
	public static void Install() {
		Engine.scenes = Build;
		// The build order for index loads: LoadLevel(1) loads menu and LoadLevel(2) loads stage 1.
		Application.levels = new() { "title", "menu", "1" };
	}

	// Stage scenes are named by their number.
	public static void Build(string name) {
		// Any name that int.TryParse accepts, such as "1" or "7", builds the same stage; any other
		// name only prints a line and leaves the new scene empty.
		if (name == "title") Title();
		else if (name == "menu") Menu();
		else if (int.TryParse(name, out _)) Stage();
		else Engine.Say("no scene " + name);
	}

	/// <summary>
	/// The position is set after the parent, so it counts as local: Obj("x", p, 0, 4) sits 4 above
	/// p and is scaled and turned with p.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// It is deactivated before anything is added below it, so children made later stay inactive
	/// through it and get no Main, Start or OnEnable until it is activated.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) {
		var g = Obj(name, parent);
		g.SetActiveRecursively(false);
		return g;
	}

	// A thing that touches others: a tag and a sphere collider.
	static GameObject Body(string name, GameObject parent, float x, float y, string tag = "Untagged", float radius = 0.5f, bool trigger = true) {
		var g = Obj(name, parent, x, y);
		g.tag = tag;
		var c = g.AddComponent<SphereCollider>();
		c.radius = radius;
		// A trigger is the default; the player, its floors, the falling block and that block's
		// enemy pass false.
		c.isTrigger = trigger;
		return g;
	}

	// Every audio clip field gets a clip of its own name, a second long.
	static void Clips(Component c) {
		// GetFields with no flags sees public fields only, so a non-public AudioClip field is not
		// set.
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(c, new AudioClip(f.Name, 1));
	}

	static void Title() {
		var title = Obj("title");
		var auto = title.AddComponent<loading_auto>();
		// loading_auto's Start loads menu on the first frame it runs, so it starts disabled, and
		// prefas holds it in loading_auto.
		auto.enabled = false;
		var prefs = title.AddComponent<prefas>();
		prefs.gametitle = "arrow jump";
		prefs.android = true;
		prefs.loading_auto = auto;
	}

	static void Menu() {
		var menu = Obj("menu");
		var ngui = menu.AddComponent<menu_ngui>();
		ngui.main_ngui = Obj("main", menu);
		ngui.scroll_ngui = Hidden("scroll", menu);
		ngui.SNS = Obj("SNS", menu);
		ngui.loading_ngui = Hidden("loading", menu);
		var bar = Obj("bar", ngui.loading_ngui);
		// The progress bar starts 10 wide in x; loading_button reaches it through plogress_obj.
		bar.transform.localScale = new Vector3(10, 1, 1);
		menu.AddComponent<loading_button>().plogress_obj = bar;
		Obj("next", ngui.main_ngui).AddComponent<next_button>();
		var bgm = Obj("bgm");
		bgm.AddComponent<AudioSource>();
		var music = bgm.AddComponent<menu_bgm>();
		Clips(music);
		music.MenuBgm_intro.length = 4;
		var review = Obj("review");
		Obj("review_yes", review).AddComponent<revueYes>().obj = review;
		// The news pop-up: new_info, and new_info_loading as its child "news".
		var info = Obj("new_info");
		var pop = info.AddComponent<new_info>();
		pop.block_collider = Hidden("block", info);
		var news = Hidden("news", info);
		pop.new_info_loading = news;
		var loading = news.AddComponent<new_info_loading>();
		loading.new_info_loading_img = Hidden("news_loading", news);
		loading.ngui_button = Hidden("news_buttons", news);
		// demo and download sit under news_buttons inside news, so they come alive only once both
		// are activated.
		pop.demo = Obj("demo", loading.ngui_button).AddComponent<UISprite>();
		var download = Obj("download", loading.ngui_button);
		pop.download = download.AddComponent<UISprite>();
		download.AddComponent<new_download>().new_info = news;
	}

	static void Stage() {
		// Templates for Instantiate live under this hidden object, so their scripts never wake. A
		// copy has no parent and keeps the template's own active flag, which is true, so the copy
		// runs.
		var prefabs = Hidden("prefabs");
		var manager = Obj("St");
		manager.AddComponent<AudioSource>();
		// St sends its music messages to its own object, so BGM and the AudioSource must sit on
		// the same one.
		var bgm = manager.AddComponent<BGM>();
		Clips(bgm);
		bgm.main_stage01_intro.length = 4;
		var st = manager.AddComponent<St>();
		Clips(st);
		st.CloudDust = Obj("dust", prefabs);
		var timer = manager.AddComponent<timeSlot>();

		// The start overlay, the game's screen, and the menus.
		var start = Obj("Tst").AddComponent<_Tst>();
		var game = Obj("Game");
		start.destroyObj = start.gameObject;
		start.GameStartObj = game;
		start.BgmObj = manager;
		timer.TimeGui = Obj("time", game).AddComponent<UILabel>();
		st.ScoreLabel = Obj("score", game).AddComponent<UILabel>();
		Obj("pause", game).AddComponent<pause>();
		Obj("jump_button", game).AddComponent<jump_button>();
		// Both menus are top-level and hidden; St shows them with SetActiveRecursively(true),
		// which also wakes their buttons.
		st.PauseMenu = Hidden("PauseMenu");
		Obj("reopen", st.PauseMenu).AddComponent<reopen>();
		st.GameOverMenu = Hidden("GameOverMenu");
		Obj("repeat", st.GameOverMenu).AddComponent<repeat_button>();
		Obj("nextstage", st.GameOverMenu).AddComponent<nextstage_button>();
		Obj("menu", st.GameOverMenu).AddComponent<menu_button>();

		// The player, its swinging arrow, and the stage's floors above it.
		var body = Body("player", null, 0, 0, "Player", 0.5f, false);
		// St.Main copies player and kamera into St._player and St._kamera when the scene wakes on
		// the next frame, so both must be set here.
		st.player = body;
		body.AddComponent<Rigidbody>().isKinematic = true;
		var p = body.AddComponent<player>();
		p.anime = body.AddComponent<Animation>();
		p.RotaSpeed = 40;
		p._StageSpeed = -0.5f;
		p.PlayerIsGound = Body("ground", body, 0, 0).GetComponent<SphereCollider>();
		Body("attack_coli", body, 0, 0);
		p.P_Idol = Hidden("P_Idol", body);
		p.P_Run = Hidden("P_Run", body);
		p.P_Dead = Hidden("P_Dead", body);
		p.RotationObj = Obj("RotationObj", body);
		// DirObj is 4 up from RotationObj, so turning RotationObj swings it on a radius of 4: at z
		// 90 degrees it sits at (-4, 0, 0) from the player.
		p.DirObj = Obj("DirObj", p.RotationObj, 0, 4);
		p.TapNgui = Obj("TapNgui", game);
		p.hasigo = Obj("hasigo");
		p.hasigoC = Obj("hasigoC", prefabs);
		p.StageObj = Obj("StageObj");
		// Six solid floors, Floor0 to Floor5, are placed at y 0, 4, 8, 12, 16 and 20 with radius
		// 3.
		for (int i = 0; i < 6; i++) Body("Floor" + i, p.StageObj, 0, 4 * i, "Floor", 3, false);
		var muteki = Obj("Muteki", body);
		var blink = muteki.AddComponent<tenmetu>();
		blink.obj = Obj("P_Body", body);
		// The blinker starts disabled because its Update turns itself off whenever St.muteki_boo
		// is false; it has to be enabled as invincibility starts.
		blink.enabled = false;
		muteki.AddComponent<mutekiCoroutine>().tenmetu = blink;
		var chara = Obj("chara", body);
		chara.AddComponent<Animator>();
		chara.AddComponent<player_animator>();

		var camera = Obj("Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<SmoothFollow2D>();
		follow.target = body.transform;
		st.kamera = camera;
		// Local (2, 0, 10) under the camera at z -10 puts CameraMove at world (2, 0, 0).
		var turn = Obj("CameraMove", camera, 2, 0, 10).AddComponent<CameraMoveTurn>();
		turn.Kamera = camera;
		turn.GoalObj = Obj("CameraGoal", null, 0, 20, -10);
		turn.SmoothFollow2D = follow;
		turn.CameraMoveTurnReturn = manager;

		// One of each stage thing, apart from each other, and tagged things that they can touch.
		Body("sakana", null, 0, -20, "Enemy").AddComponent<sakana>().y = 0.05f;
		var enemy = Body("enemy", null, 30, 0, "Enemy");
		var e = enemy.AddComponent<enemy>();
		e.Eff = Obj("Eff", prefabs);
		e.loceter = Obj("loceter", enemy, 0, 1);
		var ball = Body("ball", null, 40, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<ball>();
		ball.AddComponent<ballBgm>();
		var raft = Body("ikada", null, 60, 0, "Untagged", 1).AddComponent<ikada>();
		raft.M_skin = 0.05f;
		raft.pingGoal = Obj("ikada_goal", null, 70, 0);
		raft.particle = Obj("particle", raft.gameObject).AddComponent<ParticleSystem>();
		var chain = Obj("kusari_set", null, 80, 0);
		var k = Body("kusari", chain, 0, 0).AddComponent<kusari>();
		Clips(k);
		k.jc = Obj("chain", chain);
		k.kusari_p = Obj("kusari_p", chain);
		k.kusari_particle = Obj("kusari_particle", prefabs);
		var monster = Body("monster", null, 90, 0).AddComponent<monster_trigger>();
		Clips(monster);
		monster.obj = Obj("monster_body", monster.gameObject);
		Body("kaginawa", null, 100, 0).AddComponent<kaginawa>();
		Body("hammer", null, 80, -10, "damage");
		Body("boss", null, 90, -10, "enemy_muteki");
		Body("wall", null, 100, -10, "Left");
		Body("roof", null, 100, -20, "Top");
		Body("spike", null, 100, -30, "Dead");
		// A block that falls onto an enemy at once.
		var block = Body("push", null, 110, 6, "Untagged", 0.5f, false);
		block.AddComponent<Rigidbody>().velocity = new Vector3(0, -4, 0);
		var pu = block.AddComponent<push>();
		pu.EnemyHit = true;
		pu.rigid_zero = Obj("rigid_zero", null, 110, -10);
		Body("push_enemy", null, 110, 0, "Enemy", 0.5f, false);
		var board = Obj("boad", null, 120, 0);
		var turning = Obj("board_rot", board).AddComponent<LoopRotation_inver>();
		turning.enabled = false;
		board.AddComponent<boad>().ik = turning;
		Obj("fade").AddComponent<UISprite>().gameObject.AddComponent<field_fadeout>();
		var digits = Obj("score_no").AddComponent<_NoManager>();
		for (int i = 0; i < 10; i++) digits.NoArr[i] = Obj("no" + i, prefabs);

		// What the stage starts by itself.
		timer.SendMessage("LoopwatchKan");
		// Both messages go out while the scene is being built, before the next frame runs Main or
		// Start here, so the receivers see only the fields set above. A receiver that returns
		// IEnumerator starts as a coroutine and takes its first step at once.
		turn.SendMessage("anStart");
	}
}
