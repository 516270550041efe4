/*
 * Runs stage 1 through the Play helpers and checks its music, jumps, camera, timer, score digits
 * and menus. It reads the log, object states and St's static flags. Stage() loads the scene,
 * clicks the start overlay and clears the log, so play has begun. Load alone leaves the overlay
 * up, which suits tests that only send messages to St or watch the opening. Touch puts one object
 * on another for a frame and moves it back, so the physics stub sends an enter and, for trigger
 * pairs, an exit. Many checks bracket a moment with two Run calls.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Play {
	[Fact]
	public void StageMusicPlaysTheIntroThenTheLoopOrTheLoopAlone() {
		Load("1");
		Assert.True(Said("music: main_stage01_intro"));
		// The intro must switch to the loop between 3.9 and 4.1 seconds, with St's source set to
		// loop.
		Run(3.9f);
		Assert.False(Said("music: main_stage01_loop"));
		Run(0.2f);
		Assert.True(Said("music: main_stage01_loop"));
		Assert.True(C<AudioSource>("St").loop);
		// A separate BGM with only its loop clip must start that clip itself. isPlaying after two
		// seconds of a one-second clip holds only if the source loops.
		var alone = new GameObject("alone");
		var source = alone.AddComponent<AudioSource>();
		alone.AddComponent<BGM>().main_stage01_loop = new AudioClip("loop", 1);
		Run(2);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void ATapJumpsToTheArrowTipAndLandsOnceOnTheFirstFloor() {
		Stage();
		// A _StageSpeed of 0 keeps the stage still, so the landing spot can be compared with exact
		// equality.
		C<player>("player")._StageSpeed = 0;
		// Floor9 is an extra Floor whose radius-3 collider covers the area around the arrow tip.
		// The player must still land once, on Floor1, with a single hasigoC clone.
		var overlapping = new GameObject("Floor9") { tag = "Floor" };
		overlapping.transform.position = O("DirObj").transform.position + new Vector3(1, 0, 0);
		overlapping.AddComponent<SphereCollider>().radius = 3;
		// PEnterButtonKan stands for the tap: it must hide TapNgui and play succesOn at once.
		O("player").SendMessage("PEnterButtonKan");
		Assert.False(O("TapNgui").activeInHierarchy);
		Assert.True(Said("sound: succesOn"));
		Run(1);
		Assert.Equal(O("Floor1").transform.position, O("player").transform.position);
		Assert.Equal(O("player").transform.position, O("hasigo").transform.position);
		Assert.Equal(1, Count("hasigoC(Clone)"));
		Assert.True(Said("label score: 3M"));
	}

	[Fact]
	public void TheCameraPansToTheGoalAndBackWithMovementStopped() {
		Load("1");
		// At 0.2 seconds movement is stopped for the pan. At 3.5 seconds the camera must be within
		// 1.5 units of (0, 20, -10). At 10.5 seconds it must be back at (0, 0, -10) with
		// SmoothFollow2D enabled again.
		Run(0.2f);
		Assert.True(St.MoveStopBoo);
		Run(3.3f);
		Assert.True(Vector3.Distance(new Vector3(0, 20, -10), O("Camera").transform.position) < 1.5f);
		Run(7);
		Assert.Equal(new Vector3(0, 0, -10), O("Camera").transform.position);
		Assert.False(St.MoveStopBoo);
		Assert.True(C<SmoothFollow2D>("Camera").enabled);
	}

	[Fact]
	public void InvincibilityBlinksThePlayerAndADeadTouchWithinItIsSurvived() {
		Stage();
		O("Muteki").SendMessage("muteki");
		// Within 0.15 seconds of muteki, P_Body must be hidden as part of the blink.
		Run(0.15f);
		Assert.False(O("P_Body").activeInHierarchy);
		// A spike touch during this time must not kill. One second later P_Body shows again, and
		// the next touch kills.
		Touch("spike", "player");
		Assert.False(Said("sound: player_dead"));
		Run(1);
		Assert.True(O("P_Body").activeInHierarchy);
		Touch("spike", "player");
		Assert.True(Said("sound: player_dead"));
		Assert.True(O("GameOverMenu").activeInHierarchy);
	}

	[Fact]
	public void TheStartOverlayHidesTheGameUntilClickedThenPlaysTheEnterSound() {
		// The ad is hidden first, so the "ad shown" line can only come from loading the stage.
		AdMobManager.instance.hide();
		Load("1");
		Assert.False(O("Game").activeInHierarchy);
		Assert.True(Said("ad shown"));
		O("Tst").SendMessage("OnClick");
		Assert.True(O("Game").activeInHierarchy);
		Assert.Null(O("Tst"));
		// The two runs place EnterBgm between 0.05 and 0.15 seconds after the click, and O returns
		// null for Tst because it is gone.
		Run(0.05f);
		Assert.False(Said("sound: EnterBgm"));
		Run(0.1f);
		Assert.True(Said("sound: EnterBgm"));
	}

	[Fact]
	public void StageSoundsPlayTheirClipsAndTheMusicPausesResumesAndStops() {
		Load("1");
		var st = O("St");
		// Each message is paired with the clip its one-shot must log. Checking Last ties each
		// sound to the message just sent.
		foreach (var (message, clip) in new[] { ("paperKan", "paper"), ("paperKan2", "paper2"), ("missOnKan", "missOn"),
			("succesOnKan", "succesOn"), ("ItemOnKan", "ItemOn"), ("player_AttackBGM", "player_Attack"),
			("player_jumpBGM", "player_jump"), ("Pdead_bgm", "player_dead"), ("EnemyAttackKan", "EnemyAttack") }) {
			st.SendMessage(message);
			Assert.Equal("sound: " + clip, Engine.Log.Last());
		}
		// OneShotBgm plays the clip it is given, here kusari's chain.
		st.SendMessage("OneShotBgm", C<kusari>("kusari").chain);
		Assert.Equal("sound: chain", Engine.Log.Last());
		// bgm_on1 must pause the music and bgm_off1 must play it again, both in the stub's
		// wording, before BgmStopKan stops it.
		st.SendMessage("bgm_on1");
		Assert.Equal("music paused: main_stage01_intro", Engine.Log.Last());
		st.SendMessage("bgm_off1");
		Assert.Equal("music: main_stage01_intro", Engine.Log.Last());
		st.SendMessage("BgmStopKan");
		Assert.Equal("music stopped: main_stage01_intro", Engine.Log.Last());
	}

	[Fact]
	public void TheItemSoundPlaysOnceWithinTwoTenthsOfASecond() {
		Load("1");
		O("St").SendMessage("ItemGetKan");
		Run(0.1f);
		// A second ItemGetKan 0.1 seconds after the first must be ignored. One 0.25 seconds after
		// the first plays again, so the block lasts between 0.1 and 0.25 seconds.
		O("St").SendMessage("ItemGetKan");
		Assert.Single(Engine.Log, "sound: ItemGet");
		Run(0.15f);
		O("St").SendMessage("ItemGetKan");
		Assert.Equal(2, Engine.Log.Count(l => l == "sound: ItemGet"));
	}

	[Fact]
	public void TheArrowSwingsBetweenMinusAndPlus35Degrees() {
		Load("1");
		float min = 0, max = 0;
		// eulerAngles.z lies in 0 to 360, so values above 180 are turned negative: 325 becomes
		// -35. Within 300 frames both ends must be reached.
		for (int i = 0; i < 300; i++) {
			Engine.Frame();
			var z = O("RotationObj").transform.eulerAngles.z;
			min = Math.Min(min, z > 180 ? z - 360 : z);
			max = Math.Max(max, z > 180 ? z - 360 : z);
		}
		// Each end must come within one degree past 35.
		Assert.InRange(max, 35, 36);
		Assert.InRange(min, -36, -35);
	}

	[Fact]
	public void ALandingWithNoFloorLeavesThePlayerAtTheTipAndBlocksTaps() {
		Stage();
		// Moving StageObj to x 50 is meant to leave no floor where the jump ends. The player must
		// stay on the tip, and a further tap must play no succesOn.
		O("StageObj").transform.position = new Vector3(50, 0, 0);
		var tip = O("DirObj").transform.position;
		O("player").SendMessage("PEnterButtonKan");
		Run(1);
		Assert.Equal(tip, O("player").transform.position);
		// Clearing the log lets the check below see only the second tap.
		Engine.Log.Clear();
		O("player").SendMessage("PEnterButtonKan");
		Assert.False(Said("sound: succesOn"));
	}

	[Fact]
	public void TheStageScrollsBetweenJumpsAndLastObjSpeedsItUp() {
		Stage();
		var stage = O("StageObj").transform;
		O("player").SendMessage("PEnterButtonKan");
		Run(1);
		var y = stage.position.y;
		Run(1);
		// After the landing, one second must lower StageObj by 0.5. After LAstObjKan, one second
		// must lower it by 0.6, compared to two decimals.
		Assert.Equal(-0.5f, stage.position.y - y, 2);
		O("player").SendMessage("LAstObjKan");
		y = stage.position.y;
		Run(1);
		Assert.Equal(-0.6f, stage.position.y - y, 2);
	}

	[Fact]
	public void ThePlayerCollectsEnemiesIsAnimatedByTopAndLeftAndDiesOnceOnADeadThing() {
		Stage();
		// Touching the enemy collects it, with the ItemGet sound and one Eff clone. The roof and
		// wall touches must play the Up and down animations.
		Touch("enemy", "player");
		Assert.True(Said("sound: ItemGet"));
		Assert.Equal(1, Count("Eff(Clone)"));
		Touch("roof", "player");
		Touch("wall", "player");
		Assert.True(Said("animation: player Up"));
		Assert.True(Said("animation: player down"));
		Touch("spike", "player");
		Assert.True(Said("sound: player_dead"));
		Assert.True(O("GameOverMenu").activeInHierarchy);
		// Death must set both stop flags. A second spike touch must not play the death sound
		// again, which Single checks.
		Assert.True(St.PlayerStopBoo && St.EnemyStopBoo);
		Touch("spike", "player");
		Assert.Single(Engine.Log, "sound: player_dead");
	}

	[Fact]
	public void GameOverShowsTheDeadBodyOnce() {
		Stage();
		// P_GameOverKan must show P_Dead instead of P_Idol and open GameOverMenu. After the menu
		// is hidden by hand, a second call must not reopen it.
		O("player").SendMessage("P_GameOverKan");
		Assert.True(O("P_Dead").activeInHierarchy);
		Assert.False(O("P_Idol").activeInHierarchy);
		Assert.True(O("GameOverMenu").activeInHierarchy);
		O("GameOverMenu").SetActiveRecursively(false);
		O("player").SendMessage("P_GameOverKan");
		Assert.False(O("GameOverMenu").activeInHierarchy);
	}

	[Fact]
	public void PauseStopsTimeAndMusicAndResumeBringsThemBackFromTheirPlace() {
		Stage();
		Run(1);
		O("pause").SendMessage("OnClick");
		Assert.Equal(0, Time.timeScale);
		Assert.True(O("PauseMenu").activeInHierarchy);
		Assert.True(Said("music paused: main_stage01_intro"));
		// Five seconds while paused must change neither the timer label nor the music.
		Run(5);
		Assert.False(Said("music: main_stage01_loop"));
		Assert.False(Said("label time: Time : 68"));
		O("reopen").SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.False(O("PauseMenu").activeInHierarchy);
		// About a second of the intro played before the pause. The loop arriving between 2.5 and
		// 3.1 seconds after resuming, instead of about 4, shows the intro went on from its place
		// rather than restarting.
		Run(2.5f);
		Assert.True(Said("label time: Time : 68"));
		Assert.False(Said("music: main_stage01_loop"));
		Run(0.6f);
		Assert.True(Said("music: main_stage01_loop"));
	}

	[Fact]
	public void RetryReloadsTheStageNextStageSavesCompNoAndMenuLoadsTheMenu() {
		Stage();
		// Time is set to 0 to check that repeat puts it back to 1 as it reloads stage 1.
		Time.timeScale = 0;
		O("repeat").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Said("scene: 1"));
		// nextstage must load scene 2 and store CompNo 1. menu must then load the menu scene.
		O("nextstage").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CompNo"));
		O("menu").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameEndShowsTheGameOverMenuAndScoreKanShowsTheScore() {
		Load("1");
		// ScoreKan must pass its string straight to the score label.
		O("St").SendMessage("ScoreKan", "12M");
		Assert.True(Said("label score: 12M"));
		O("St").SendMessage("GameEndKan");
		Assert.True(O("GameOverMenu").activeInHierarchy);
		Assert.True(St.GameOverMenuBoo);
	}

	[Fact]
	public void TheTimerCountsDownGainsFiveAndEndsTheGameOnceAtZero() {
		Load("1");
		Run(1.05f);
		Assert.True(Said("label time: Time : 69"));
		// The label reads 69 after 1.05 seconds. PluswatchKan adds 5, making 74, and 73 more
		// seconds bring it to 1 with no game over yet. One more second gives 0 and the menu. With
		// the menu hidden, 3 further seconds must neither reopen it nor go below 0.
		O("St").SendMessage("PluswatchKan");
		Run(73);
		Assert.True(Said("label time: Time : 1"));
		Assert.False(O("GameOverMenu").activeInHierarchy);
		Run(1);
		Assert.True(Said("label time: Time : 0"));
		Assert.True(O("GameOverMenu").activeInHierarchy);
		O("GameOverMenu").SetActiveRecursively(false);
		Run(3);
		Assert.False(O("GameOverMenu").activeInHierarchy);
		Assert.False(Said("label time: Time : -1"));
	}

	[Fact]
	public void ScoreDigitsAreCentredForOneToThreeDigitsAndNotDrawnForFour() {
		Load("1");
		var digits = C<_NoManager>("score_no");
		// Drawn counts the objects parented to score_no, that is, the digit sprites it has made.
		int Drawn() => Engine.objects.Count(g => g && g.transform.parent == digits.transform);
		// Digits are 1.5 apart and centred on 0: one digit sits at 0, two at -0.75 and 0.75, and
		// three at -1.5, 0 and 1.5.
		digits.NoFontKan(7);
		Assert.Equal(Vector3.zero, O("no7(Clone)").transform.localPosition);
		digits.NoFontKan(42);
		Assert.Equal(-0.75f, O("no4(Clone)").transform.localPosition.x);
		Assert.Equal(0.75f, O("no2(Clone)").transform.localPosition.x);
		digits.NoFontKan(305);
		Assert.Equal(-1.5f, O("no3(Clone)").transform.localPosition.x);
		Assert.Equal(0f, O("no0(Clone)").transform.localPosition.x);
		Assert.Equal(1.5f, O("no5(Clone)").transform.localPosition.x);
		// Six objects after drawing 7, 42 and 305 (1 + 2 + 3 digits) means earlier digits stay. A
		// four-digit number adds none.
		Assert.Equal(6, Drawn());
		digits.NoFontKan(1234);
		Assert.Equal(6, Drawn());
	}

	[Fact]
	public void TheJumpButtonIsHeldWhilePressed() {
		Stage();
		// OnPress true must set both jumpbutton and sora_jump, and false must clear both.
		O("jump_button").SendMessage("OnPress", true);
		Assert.True(St.jumpbutton && St.sora_jump);
		O("jump_button").SendMessage("OnPress", false);
		Assert.False(St.jumpbutton || St.sora_jump);
	}
}
