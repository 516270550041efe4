using UnityEngine;
using Xunit;

public class StageTests : Play {
	[Fact]
	public void StageMusicPlaysTheIntroThenTheLoop() {
		Load("1");
		Assert.True(Said("music: main_stage01_intro"));
		Run(3.9f);
		Assert.False(Said("music: main_stage01_loop"));
		Run(0.2f);
		Assert.True(Said("music: main_stage01_loop"));
		Assert.True(C<AudioSource>("St").loop);
	}

	[Fact]
	public void ATapJumpsToTheArrowTipAndLandsOnceOnTheFirstFloor() {
		Stage();
		C<player>("player")._StageSpeed = 0;
		var overlapping = new GameObject("Floor9") { tag = "Floor" };
		overlapping.transform.position = O("DirObj").transform.position + new Vector3(1, 0, 0);
		overlapping.AddComponent<SphereCollider>().radius = 3;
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
		Run(0.15f);
		Assert.False(O("P_Body").activeInHierarchy);
		Touch("spike", "player");
		Assert.False(Said("sound: player_dead"));
		Run(1);
		Assert.True(O("P_Body").activeInHierarchy);
		Touch("spike", "player");
		Assert.True(Said("sound: player_dead"));
		Assert.True(O("GameOverMenu").activeInHierarchy);
	}
}
