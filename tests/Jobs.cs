/*
 * Plays the duel through Program.Step, which turns one input line into frames and returns the
 * state and what GUI drew, and checks results by object name and the game's static fields. Those
 * statics and the Screen and Time settings outlive Host.Load, so the constructor resets them and
 * loads a fresh duel for each test, and the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played through the example's levels and the stand-in's frame call. The
/// game's statics outlive a level, so each test starts from a fresh duel with them set.
/// </summary>
public class Jobs {
	public Jobs() {
		Scenes.Register();
		// A test widens the screen and the scripts size buttons from it, so the size is put back.
		Screen.width = 1000;
		Screen.height = 600;
		Time.timeScale = 1;
		Host.quitting = false;
		PlayerOneController.hpNow = move1.hpNow = 10;
		PlayerOneController.CurAmmoAut = PlayerOneController.CurAmmoDeag = move1.CurAmmoAut = move1.CurAmmoDeag = 0;
		PlayerOneController.auto = PlayerOneController.deag = move1.auto = move1.deag = false;
		die.P1Wins = die.P2Wins = 0;
		Host.Load("1x1");
	}

	[Fact]
	public void MenuPlayLoadsTheDuelAndQuitEndsTheGame() {
		Host.Load("menu");
		Assert.Contains("button \" \" (100, 133.33, 800, 320)", Program.Step(""));
		Program.Step("click:800,500");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(Host.quitting);
		// (500, 293) falls inside the button rect (100, 133.33, 800, 320) drawn above, and (800,
		// 500) outside it; the load waits for the end of the frame, which Step has already passed.
		Program.Step("click:500,293");
		Assert.Equal("1x1", Application.loadedLevelName);
		Host.Load("menu");
		Program.Step("click:400,500");
		Assert.True(Host.quitting);
	}

	static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	static Vector3 At(string name) {
		return Find(name).transform.position;
	}

	static int Bullets() {
		return Host.scene.Count(o => o.name == "bullet");
	}

	[Fact]
	public void PlayerOneWalksAndTurnsByKeysAndTouch() {
		// At deltaTime 1/60, 60 frames is one second: forward walks 1 unit, back 0.5, turning runs
		// 150° a second, so 30 frames of a undo half the 150.
		Program.Step("w *60");
		Assert.Equal(-2, At("p1").z, 3);
		Program.Step("s *60");
		Assert.Equal(-2.5, At("p1").z, 3);
		Program.Step("touch:230,230 *60");
		Assert.Equal(-1.5, At("p1").z, 3);
		Program.Step("d *60");
		Assert.Equal(150, Find("p1").transform.eulerAngles.y, 2);
		Program.Step("a *30");
		Assert.Equal(75, Find("p1").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PlayerTwoWalksAndTurnsByKeysAndTouch() {
		Program.Step("p *60");
		Assert.Equal(2, At("p2").z, 3);
		Program.Step("; *60");
		Assert.Equal(2.5, At("p2").z, 3);
		Program.Step("touch:750,350 *60");
		Assert.Equal(1.5, At("p2").z, 3);
		Program.Step("' *60");
		Assert.Equal(330, Find("p2").transform.eulerAngles.y, 2);
		Program.Step("l *30");
		Assert.Equal(255, Find("p2").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PickupsGiveWeaponsAndHealthAndLeave() {
		var one = Find("p1").GetComponent<PlayerOneController>();
		// 36 frames of a turn 90° to face -x and 66 frames walk 1.1 units, to x -1.1, within 1 of
		// the pickup at x -2, where the two 0.5 spheres overlap.
		Program.Step("a *36");
		Program.Step("w *66");
		Program.Step("1");
		Assert.Equal(30, PlayerOneController.CurAmmoAut);
		Assert.Equal(1, one.attack);
		Assert.Null(Find("autoPat"));
		// 72 frames of d turn 180° to face +x; 2.2 units bring p1 to x 1.1, within 1 of the pistol
		// pickup at x 2.
		Program.Step("d *72");
		Program.Step("w *132");
		Program.Step("2");
		Assert.Equal(5, PlayerOneController.CurAmmoDeag);
		Assert.Equal(2, one.attack);
		Assert.Null(Find("deagPat"));
		Program.Step("' *36");
		Program.Step("p *66");
		Assert.Equal(12, move1.hpNow);
		Assert.Null(Find("hp"));
		// hpNow keeps its 12 across the reload; 17.5° of turn and about 6.33 units carry p2 from
		// (0, 3) to near (-1.9, -3.04), onto the rifle pickup and past hp without touching it.
		Host.Load("1x1");
		Program.Step("' *7");
		Program.Step("p *380");
		Assert.Equal(30, move1.CurAmmoAut);
		Assert.Equal(12, move1.hpNow);
	}

	[Fact]
	public void WeaponsFireABulletFromTheSpawnAlongTheHeading() {
		PlayerOneController.auto = move1.auto = true;
		PlayerOneController.CurAmmoAut = move1.CurAmmoAut = 30;
		Program.Step("1");
		Program.Step("q");
		var shot = Find("bullet");
		Assert.Equal(29, PlayerOneController.CurAmmoAut);
		Assert.Equal(40, shot.transform.rigidbody.velocity.z, 3);
		// The spawn sits at z -2.3 and bullets move after the scripts in the same frame, so this
		// one has already gone 40/60.
		Assert.Equal(-2.3 + 40 / 60.0, shot.transform.position.z, 3);
		// These screen-pixel touches reach p2's buttons; p2 faces -z, so its bullet's z velocity
		// is -40.
		Program.Step("touch:430,520");
		Program.Step("touch:920,350");
		Assert.Equal(29, move1.CurAmmoAut);
		Assert.Equal(-40, Host.scene.Last(o => o.name == "bullet").transform.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void BulletTakesHealthPlaysTheHitAndIsSpent() {
		PlayerOneController.auto = move1.auto = true;
		PlayerOneController.CurAmmoAut = move1.CurAmmoAut = 1;
		Program.Step("1 9");
		Program.Step("q");
		// From z -2.3 at 2/3 a frame the bullet meets p2's sphere within about eight frames;
		// twenty leaves room.
		for (int i = 0; i < 20 && move1.hpNow == 10; i++) Program.Step("");
		Assert.Equal(9, move1.hpNow);
		Assert.Equal("soldierHitBack", Find("p2").animation.playing);
		Assert.Equal(0, Bullets());
		Program.Step("o");
		for (int i = 0; i < 20 && PlayerOneController.hpNow == 10; i++) Program.Step("");
		Assert.Equal(9, PlayerOneController.hpNow);
		Assert.Equal("soldierHitBack", Find("p1").animation.playing);
		Assert.Equal(0, Bullets());
	}

	[Fact]
	public void KnifeTakesHealthFromEachStrikersScriptInReach() {
		Program.Step("q");
		Assert.Equal(10, move1.hpNow);
		Program.Step("w p *140");
		// After 140 frames each has walked 2.33 units, leaving them 1.33 apart, and a strike takes
		// 0.5; two frames closer the same key takes 1.
		Program.Step("q");
		Assert.Equal(9.5, move1.hpNow);
		Program.Step("w p *2");
		Program.Step("q");
		Assert.Equal(8.5, move1.hpNow);
		Program.Step("o");
		Assert.Equal(9.5, PlayerOneController.hpNow);
	}

	[Fact]
	public void HudBarsFollowHealthAndRoundsAndButtonsTheScreen() {
		PlayerOneController.CurAmmoAut = 30;
		move1.CurAmmoDeag = 5;
		move1.hpNow = 5;
		var drawn = Program.Step("*2");
		Assert.Contains("texture line (485.54, 438.15, 153.85, -10)", drawn);
		Assert.Contains("texture line (0, 276.31, 307.69, -10)", drawn);
		Assert.Contains("texture line (352.62, 161.85, -153.85, 10)", drawn);
		Assert.Contains("texture line (1000, 323.69, -153.85, 10)", drawn);
		Screen.width = 1300;
		Program.Step("");
		Assert.Equal("(210, 210, 200, 200)", Find("p1 forw").GetComponent<GUITexture>().pixelInset.ToString());
		Assert.Equal("(-419, -419, 200, 200)", Find("p2 forw").GetComponent<GUITexture>().pixelInset.ToString());
	}

	[Fact]
	public void DeathStopsTheRoundAndClicksCountItThenRespawnBoth() {
		Program.Step("w *30");
		move1.hpNow = 0;
		Program.Step("");
		Assert.Equal("soldierDieFront", Find("p2").animation.playing);
		Assert.True(Find("Camera1").camera.enabled);
		Assert.False(Find("Main Camera").camera.enabled);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(Find("p1").GetComponent<PlayerOneController>().enabled);
		// Keys for p2 change nothing while it is down: it stays at z 3 facing 180°.
		Program.Step("p ' *30");
		Assert.Equal(3, At("p2").z, 3);
		Assert.Equal(180, Find("p2").transform.eulerAngles.y, 2);
		// The first click on this spot counts the win; the second restores both players' health
		// and puts p1 back at z -3.
		Program.Step("click:550,250");
		Assert.Equal(1, die.P1Wins);
		Assert.Equal(0, move1.hpNow);
		Program.Step("click:550,250");
		Assert.Equal(10, move1.hpNow);
		Assert.Equal(10, PlayerOneController.hpNow);
		Assert.Equal(-3, At("p1").z, 3);
		Assert.True(Find("Main Camera").camera.enabled);
		Assert.False(Find("Camera1").camera.enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("p1").GetComponent<PlayerOneController>().enabled);
	}

	[Fact]
	public void CameraStandsOverTheMidpointHigherAsThePlayersPart() {
		Program.Step("");
		// The height is 2 + √3 times the gap: 6 apart gives 2 + √108; after p2 walks to z 2 the
		// gap is 5, giving √75, and the camera sits at the midpoint z -0.5.
		Assert.Equal(2 + System.Math.Sqrt(108), At("Main Camera").y, 2);
		Program.Step("p *60");
		Assert.Equal(2 + System.Math.Sqrt(75), At("Main Camera").y, 2);
		Assert.Equal(-0.5, At("Main Camera").z, 2);
	}

	[Fact]
	public void EmptyWeaponRefusesTheShot() {
		PlayerOneController.auto = true;
		Program.Step("1");
		Program.Step("q");
		Assert.Equal(0, Bullets());
	}

	[Fact]
	public void PistolRefusesASecondShotWithinTwoSeconds() {
		PlayerOneController.deag = true;
		PlayerOneController.CurAmmoDeag = 5;
		Program.Step("2");
		// 110 frames is 1.83 s, one shot; 20 more make 2.17 s and allow the second.
		Program.Step("q *110");
		Assert.Equal(4, PlayerOneController.CurAmmoDeag);
		Program.Step("q *20");
		Assert.Equal(3, PlayerOneController.CurAmmoDeag);
	}

	[Fact]
	public void RifleCannotBeSelectedBeforeItsPickup() {
		Program.Step("1 touch:500,50");
		Assert.Equal(3, Find("p1").GetComponent<PlayerOneController>().attack);
	}

	[Fact]
	public void PickupTouchedByABulletLeaves() {
		PlayerOneController.auto = true;
		PlayerOneController.CurAmmoAut = 1;
		Program.Step("a *36");
		Program.Step("1");
		// Facing -x, the bullet starts at x -0.7 and comes within 0.6 of the pickup at x -2 after
		// 0.7 units, about two frames.
		Program.Step("q *5");
		Assert.Null(Find("autoPat"));
		Assert.Equal(0, PlayerOneController.CurAmmoAut);
	}

	[Fact]
	public void PlayerOnesDeathShowsCameraTwoAndCountsForPlayerTwo() {
		PlayerOneController.hpNow = 0;
		Program.Step("");
		Assert.Equal("soldierDieBack", Find("p1").animation.playing);
		Assert.True(Find("Camera2").camera.enabled);
		Assert.False(Find("p2").GetComponent<move1>().enabled);
		Program.Step("w d *30");
		Assert.Equal(-3, At("p1").z, 3);
		Assert.Equal(0, Find("p1").transform.eulerAngles.y, 2);
		Program.Step("click:10,10");
		Assert.Equal(1, die.P2Wins);
		Program.Step("click:550,400");
		Assert.Equal(10, PlayerOneController.hpNow);
		Assert.False(Find("Camera2").camera.enabled);
		Assert.True(Find("p2").GetComponent<move1>().enabled);
	}

	[Fact]
	public void FifthWinShowsTheWinnerResetsTheTalliesAndReloads() {
		var first = Find("p1");
		die.P1Wins = 4;
		die.P2Wins = 3;
		move1.hpNow = 0;
		Program.Step("");
		Assert.Contains("label \"Игрок 1 выиграл!\"", Program.Step("click:10,10"));
		// The fifth win's second click zeroes the tallies and reloads the level, so p1 is a new
		// object.
		Program.Step("click:550,250");
		Assert.Equal(0, die.P1Wins);
		Assert.Equal(0, die.P2Wins);
		Assert.NotSame(first, Find("p1"));
	}
}
