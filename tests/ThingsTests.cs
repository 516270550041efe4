/*
 * Checks stage 1's smaller scripts one at a time: the enemy, sakana, ball, ikada, kusari, monster,
 * kaginawa, push, board_rot, the fade and chara's animator. It judges them by positions, active
 * states, clone counts and log lines. The tests use Load rather than Stage, so the start overlay
 * stays up while these objects run. Ear is added to the player where a test must count messages
 * that reach it.
 */
using System;
using UnityEngine;
using Xunit;

// Hears the optional messages that the stage's things send to the player.
public class Ear : MonoBehaviour {
	/// <summary>
	/// These count how many times each message arrived.
	/// </summary>
	public int side, dead;
	public void SideHitKan() => side++;
	public void dead_kan() => dead++;
}

public class ThingsTests : Play {
	[Fact]
	public void AnEnemyJittersAroundItsSpawnUntilItDiesThenSinks() {
		Load("1");
		var e = O("enemy").transform;
		// After half a second the enemy must have left (30, 0, 0) but stayed within 0.1 of it on x
		// and y.
		Run(0.5f);
		Assert.NotEqual(new Vector3(30, 0, 0), e.position);
		Assert.InRange(e.position.x, 29.9f, 30.1f);
		Assert.InRange(e.position.y, -0.1f, 0.1f);
		// OnDeadKan must hold the enemy still. OnDeadKan2 must add one Eff clone and, within a
		// second, bring it to about z 5.
		O("enemy").SendMessage("OnDeadKan");
		var at = e.position;
		Run(0.2f);
		Assert.Equal(at, e.position);
		O("enemy").SendMessage("OnDeadKan2");
		Assert.Equal(1, Count("Eff(Clone)"));
		Run(1);
		Assert.InRange(e.position.z, 4.9f, 5.1f);
	}

	[Fact]
	public void AFishTurnsOnceAtEachEdgeThenIsPinnedToThePlayerAndThrownUp() {
		Load("1");
		var fish = O("sakana").transform;
		int turns = 0;
		// 20 * 60 frames pass. A change in the y heading counts as a turn, and exactly two turns
		// with x within 10.6 of 0 mean one turn at each edge.
		for (int i = 0; i < 20 * 60; i++) {
			var heading = fish.eulerAngles.y;
			Engine.Frame();
			if (fish.eulerAngles.y != heading) turns++;
			Assert.InRange(fish.position.x, -10.6f, 10.6f);
		}
		Assert.Equal(2, turns);
		// EOffKan must pin sakana to the player within 0.1 seconds. GetKan must put it at y 4.2,
		// and it must be destroyed between 1.9 and 2.1 seconds later.
		O("sakana").SendMessage("EOffKan");
		Run(0.1f);
		Assert.Equal(O("player").transform.position, fish.position);
		O("sakana").SendMessage("GetKan");
		Assert.Equal(4.2f, fish.position.y);
		Run(1.9f);
		Assert.NotNull(O("sakana"));
		Run(0.2f);
		Assert.Null(O("sakana"));
	}

	[Fact]
	public void ABallHeadsForItsTargetRisesWhenCollectedAndIsGoneAfterFourSeconds() {
		Load("1");
		// Touching Floor0 must play paper. BallStart 50 must send the ball toward x 50, so it is
		// near 45 after half a second.
		Touch("ball", "Floor0");
		Assert.True(Said("sound: paper"));
		var ball = O("ball").transform;
		O("ball").SendMessage("BallStart", 50f);
		Run(0.5f);
		Assert.InRange(ball.position.x, 44.5f, 45.5f);
		// After OnDeadKan2 the ball must rise 10 in half a second, compared to one decimal, and be
		// gone 3.5 seconds later.
		O("ball").SendMessage("OnDeadKan2");
		var y = ball.position.y;
		Run(0.5f);
		Assert.Equal(y + 10, ball.position.y, 1);
		Run(3);
		Assert.Null(O("ball"));
	}

	[Fact]
	public void ARaftCarriesTheBoardedPlayerToItsGoal() {
		Load("1");
		// Putting the player on ikada boards it. Emission must be on within 0.1 seconds, and 10
		// seconds later ikada is at x 70 with the player within 0.1 of it.
		O("player").transform.position = O("ikada").transform.position;
		Run(0.1f);
		Assert.True(C<ParticleSystem>("particle").enableEmission);
		Run(10);
		Assert.Equal(70f, O("ikada").transform.position.x);
		Assert.InRange(O("player").transform.position.x, 69.9f, 70.1f);
	}

	[Fact]
	public void ADamageHitBreaksTheChainAndOntrueRestoresIt() {
		Load("1");
		// hammer touching kusari must hide chain, add one kusari_particle clone, play chain and
		// disable the collider. Ontrue must restore chain and the collider.
		Touch("hammer", "kusari");
		Assert.False(O("chain").activeInHierarchy);
		Assert.Equal(1, Count("kusari_particle(Clone)"));
		Assert.True(Said("sound: chain"));
		Assert.False(C<Collider>("kusari").enabled);
		O("kusari").SendMessage("Ontrue");
		Assert.True(O("chain").activeInHierarchy);
		Assert.True(C<Collider>("kusari").enabled);
	}

	[Fact]
	public void ABossAttackHidesTheObjectRaisesDustAndZeroPosiRestoresIt() {
		Load("1");
		// boss touching monster must hide monster_body, add one dust clone, play BossAttack and
		// disable the collider. zero_posi must restore both.
		Touch("boss", "monster");
		Assert.False(O("monster_body").activeInHierarchy);
		Assert.Equal(1, Count("dust(Clone)"));
		Assert.True(Said("sound: BossAttack"));
		Assert.False(C<Collider>("monster").enabled);
		O("monster").SendMessage("zero_posi");
		Assert.True(O("monster_body").activeInHierarchy);
		Assert.True(C<Collider>("monster").enabled);
	}

	[Fact]
	public void TheHookTellsThePlayerOfALeftThing() {
		Load("1");
		var ear = O("player").AddComponent<Ear>();
		Touch("wall", "kaginawa");
		Assert.Equal(1, ear.side);
	}

	[Fact]
	public void AHardHitOnAnEnemyHitsItAndAFastFallSoundsThenVisibleOffParksIt() {
		Load("1");
		// push already hits and falls in the first 1.5 seconds, so the log is cleared before the
		// second case.
		Run(1.5f);
		Assert.True(Said("sound: player_Attack"));
		Assert.True(Said("sound: RigidFall"));
		Engine.Log.Clear();
		var push = O("push");
		// Placed at (110, 1.2, 0) and falling at only 1 unit per second, push must hit again but
		// must not sound RigidFall.
		push.transform.position = new Vector3(110, 1.2f, 0);
		C<Rigidbody>("push").velocity = new Vector3(0, -1, 0);
		Run(0.5f);
		Assert.True(Said("sound: player_Attack"));
		Assert.False(Said("sound: RigidFall"));
		// visible_off must move push onto rigid_zero and deactivate it.
		push.SendMessage("visible_off");
		Assert.Equal(push.transform.position, O("rigid_zero").transform.position);
		Assert.False(push.activeInHierarchy);
	}

	[Fact]
	public void TheBoardTurnsOnceEnabled() {
		Load("1");
		Assert.True(C<LoopRotation_inver>("board_rot").enabled);
		Run(0.5f);
		// After half a second, localEulerAngles.z must read 312 to 316, that is, turned 44 to 48
		// degrees below 360.
		Assert.InRange(O("board_rot").transform.localEulerAngles.z, 312f, 316f);
	}

	[Fact]
	public void TheFadeWaitsItsDelayThenDrainsAndHides() {
		Load("1");
		var sprite = C<UISprite>("fade");
		// fillAmount must stay 1 through 0.9 seconds and be near half at 2 seconds, and by 3.5
		// seconds the fade object must be inactive.
		Run(0.9f);
		Assert.Equal(1f, sprite.fillAmount);
		Run(1.1f);
		Assert.InRange(sprite.fillAmount, 0.4f, 0.6f);
		Run(1.5f);
		Assert.False(O("fade").activeInHierarchy);
	}

	[Fact]
	public void TheAnimatorTakesTheParametersAndReportsDeathOnceGrounded() {
		Load("1");
		var ear = O("player").AddComponent<Ear>();
		var chara = O("chara");
		var animator = C<Animator>("chara");
		// push and cach must set Animator booleans of the same names.
		chara.SendMessage("push", true);
		chara.SendMessage("cach");
		Assert.True(animator.GetBool("push") && animator.GetBool("cach"));
		// dead alone must not report to the player. Once isground is true, dead_kan must arrive
		// exactly once. dead_ani must leave dead true and isground false.
		chara.SendMessage("dead", true);
		Run(0.1f);
		Assert.Equal(0, ear.dead);
		chara.SendMessage("isground", true);
		Run(0.2f);
		Assert.Equal(1, ear.dead);
		chara.SendMessage("dead_ani");
		Assert.True(animator.GetBool("dead") && !animator.GetBool("isground"));
	}
}
