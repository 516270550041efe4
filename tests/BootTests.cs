/*
 * Drives the title and menu scenes through the Play helpers and checks what they store in
 * PlayerPrefs, which panels are active, which lines reach the engine log and which scene ends up
 * loaded. Each test begins with Load, which resets time scale, the debug flag, the language and
 * the news host mapping, clears the log and runs one frame. Load does not touch PlayerPrefs, so a
 * test sets every key it relies on before loading. Timings are checked by bracketing: a Run just
 * short of a moment asserts nothing happened yet, and a second Run just past it asserts that it
 * did.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : Play {
	[Fact]
	public void FirstRunSavesTheInitialDataOnceThenLoadsTheMenu() {
		// With prefs_data at 0, the title scene is expected to write the initial values checked
		// next and to move on to the menu within a tenth of a second.
		PlayerPrefs.SetInt("prefs_data", 0);
		Load("title");
		Assert.Equal(1, PlayerPrefs.GetInt("device"));
		Assert.Equal("arrow jump", PlayerPrefs.GetString("gametitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUp3"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("ability3"));
		Run(0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		// On the second load, gametitle staying "played" shows the initial values are not written
		// again. TitlePrefs returning to 1 from 0 shows the title still sets that key on every
		// load.
		PlayerPrefs.SetString("gametitle", "played");
		PlayerPrefs.SetInt("TitlePrefs", 0);
		Load("title");
		Assert.Equal("played", PlayerPrefs.GetString("gametitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("TitlePrefs"));
	}

	[Fact]
	public void TheMenuSwapsItsPanelsAndStageSelectShowsTheLoadingPanel() {
		Load("menu");
		O("menu").SendMessage("scroll_nguiOn");
		Assert.True(O("scroll").activeInHierarchy);
		Assert.False(O("main").activeInHierarchy);
		O("menu").SendMessage("scroll_nguiOff");
		Assert.False(O("scroll").activeInHierarchy);
		Assert.True(O("main").activeInHierarchy);
		// stage_select0 takes the stage name as a string and is expected to swap the main and SNS
		// panels for the loading panel.
		O("menu").SendMessage("stage_select0", "1");
		Assert.False(O("main").activeInHierarchy);
		Assert.False(O("SNS").activeInHierarchy);
		Assert.True(O("loading").activeInHierarchy);
	}

	[Fact]
	public void PausingTheApplicationHidesTheAdAndStopsTimeUntilItGoesOn() {
		Load("menu");
		AdMobManager.instance.show();
		// The test sends OnApplicationPause with a bool, as Unity does: true when going to the
		// background and false on coming back.
		O("menu").SendMessage("OnApplicationPause", true);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Said("ad hidden"));
		O("menu").SendMessage("OnApplicationPause", false);
		Assert.Equal(1, Time.timeScale);
		// The two runs bracket the ad's return after resuming: it must not show within 0.4 seconds
		// but must by 0.6.
		Run(0.4f);
		Assert.False(Said("ad shown"));
		Run(0.2f);
		Assert.True(Said("ad shown"));
	}

	[Fact]
	public void LoadingInTheBackgroundGrowsTheBarAndStartsTheSceneAtNinetyPercent() {
		Load("menu");
		O("menu").SendMessage("loading_start", "1");
		var bar = O("bar").transform;
		// The 3 compares to three decimal places, so small float steps from the frame time do not
		// fail the check.
		Assert.Equal(1f, bar.localScale.x, 3);
		Engine.Frame();
		Assert.Equal(1.5f, bar.localScale.x, 3);
		// The scene is expected to start once loading reaches ninety percent, which these checks
		// place between about 0.25 and 0.35 seconds after the first frame.
		Run(0.25f);
		Assert.Equal("menu", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingIsAtOnceInADebugBuildAndWaitsForNinetyPercentWithoutABar() {
		Load("menu");
		// This is set after Load because Load resets it to false.
		Debug.isDebugBuild = true;
		// loading_start_int takes a build index; the test expects index 2 to be the scene named 1,
		// loaded at once in a debug build.
		O("menu").SendMessage("loading_start_int", 2);
		Engine.Frame();
		Assert.Equal("1", Application.loadedLevelName);
		Load("menu");
		// With plogress_obj cleared, loading_button has no bar to grow, and loading must still
		// wait for ninety percent.
		C<loading_button>("menu").plogress_obj = null;
		O("menu").SendMessage("loading_start_int", 2);
		Run(0.25f);
		Assert.Equal("menu", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void NextPlaysTheStageAfterTheLastCompleted() {
		// CompNo at 0 means no stage is completed, so next is expected to load the scene named 1.
		PlayerPrefs.SetInt("CompNo", 0);
		Load("menu");
		O("next").SendMessage("OnClick");
		Assert.True(O("loading").activeInHierarchy);
		Run(0.5f);
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuMusicPlaysTheIntroThenTheLoopOrTheLoopAlone() {
		Load("menu");
		Assert.True(Said("music: MenuBgm_intro"));
		// The intro is expected to give way to the loop between 3.9 and 4.1 seconds after loading.
		Run(3.9f);
		Assert.False(Said("music: MenuBgm_loop"));
		Run(0.2f);
		Assert.True(Said("music: MenuBgm_loop"));
		// A second object with only its loop clip set checks the other path. The stub's isPlaying
		// stays true after two seconds of a one-second clip only if the source loops.
		var alone = new GameObject("alone");
		var source = alone.AddComponent<AudioSource>();
		alone.AddComponent<menu_bgm>().MenuBgm_loop = new AudioClip("loop", 1);
		Engine.Log.Clear();
		Run(2);
		// Single with a value asserts the line appears exactly once, so the loop is started once
		// and not restarted each time it ends.
		Assert.Single(Engine.Log, "music: loop");
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void TheNewsPopUpShowsItsImagesInTurnAndOpensTheDemoAndDownloadPages() {
		// datetime at 0 puts the last showing far in the past, so the pop-up is due. gametitle and
		// device select the news shown and the store page the download button opens.
		PlayerPrefs.SetString("datetime", "0");
		PlayerPrefs.SetString("gametitle", "arrow jump");
		PlayerPrefs.SetInt("device", 2);
		Load("menu");
		// Load maps the news host to the stubs/news folder, so the images come from local files.
		// The first image is expected by 0.2 seconds, with the next one each second after.
		Run(0.2f);
		Assert.True(Said("texture: unity_new.png"));
		Assert.True(O("news_buttons").activeInHierarchy);
		Assert.Equal("download_en", C<UISprite>("download").spriteName);
		Run(1);
		Assert.True(Said("texture: unity_new2.png"));
		Run(1);
		Assert.True(Said("texture: unity_new3.png"));
		O("news").SendMessage("new_info_demo");
		Assert.True(Said("open URL: https://fenleto.example/demo/en"));
		O("download").SendMessage("OnClick");
		Assert.True(Said("open URL: https://fenleto.example/download/ios"));
	}

	[Fact]
	public void InJapaneseTheNewsShowsTheJapaneseImageAndDemo() {
		PlayerPrefs.SetString("datetime", "0");
		PlayerPrefs.SetString("gametitle", "arrow jump");
		Load("menu");
		// The language is set after Load, which resets it to English, and before the news pop-up
		// runs.
		Application.systemLanguage = SystemLanguage.Japanese;
		Run(0.2f);
		O("news").SendMessage("new_info_demo");
		Assert.True(Said("texture: unity_new_ja.png"));
		Assert.True(Said("open URL: https://fenleto.example/demo/ja"));
	}

	[Fact]
	public void TheNewsPopUpClosesOnAFetchErrorAShortIndexOrTheSameGamesTitle() {
		// A temporary folder whose _new/index.txt has only three lines supplies the short index
		// case.
		var shortIndex = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(shortIndex + "/_new");
		File.WriteAllText(shortIndex + "/_new/index.txt", "news\na\nb\n");
		// There are three cases: a folder that does not exist, so the fetch fails; the short
		// index; and the real news folder with the title Another game. In each, the pop-up must be
		// gone, datetime must have moved on from 0, and no texture line may appear.
		foreach (var (folder, title) in new[] { ("/nowhere", "x"), (shortIndex, "x"), (News, "Another game") }) {
			PlayerPrefs.SetString("datetime", "0");
			PlayerPrefs.SetString("gametitle", title);
			Load("menu", folder);
			Run(0.2f);
			Assert.Null(O("new_info"));
			Assert.NotEqual("0", PlayerPrefs.GetString("datetime"));
			Assert.DoesNotContain(Engine.Log, l => l.StartsWith("texture"));
		}
	}

	[Fact]
	public void TheNewsPopUpIsNotShownWithinSixHours() {
		// Five hours back, in DateTime ticks, lies inside the six-hour gap, so no pop-up may
		// appear and the stored time must stay unchanged.
		var recent = (DateTime.Now.Ticks - TimeSpan.FromHours(5).Ticks).ToString();
		PlayerPrefs.SetString("datetime", recent);
		Load("menu");
		Assert.Null(O("new_info"));
		Assert.Equal(recent, PlayerPrefs.GetString("datetime"));
	}

	[Fact]
	public void TheReviewPromptOpensTheStoreOfTheDeviceAndHides() {
		// Device 1 expects the Android store link, 2 an itms-apps link, and 0 none. With store
		// null the prefix is just "open URL: ", so the check becomes that no URL was opened at
		// all.
		foreach (var (device, store) in new[] { (1, "https://play.google.com/"), (2, "itms-apps://"), (0, null) }) {
			PlayerPrefs.SetInt("device", device);
			PlayerPrefs.SetInt("RevieCount", 0);
			Load("menu");
			O("review_yes").SendMessage("OnClick");
			Assert.Equal(store != null, Engine.Log.Any(l => l.StartsWith("open URL: " + store)));
			// RevieCount is set to 0 before each load and must be 1 after the click.
			Assert.Equal(1, PlayerPrefs.GetInt("RevieCount"));
			Assert.False(O("review").activeInHierarchy);
		}
	}
}
