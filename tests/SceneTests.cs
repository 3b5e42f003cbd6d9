/*
 * xUnit tests that each rebuild the scene in the constructor. Input values and the tutorial flags
 * are static, so they are reset first, and parallel runs are turned off over that shared state.
 * Each test steps Host.Play at 0.02 s a frame. It then checks positions, health, Animator
 * parameters, the clip name on the AudioSource or which objects are active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scene from its start.
public class SceneTests {

	readonly BotControl control;

	public SceneTests () {
		Input.values.Clear ();
		Tank3DGamePlayTutorial.HaltMovement = Tank3DGamePlayTutorial.HaltTurning = false;
		Scene.Build ();
		control = Scene.tank.GetComponent<BotControl> ();
	}

	static void Play (int frames) {
		// 50 frames make one second of Time.time.
		for (int i = 0; i < frames; i++) { Host.Play (0.02f); }
	}

	static float Health (GameObject o) => o.GetComponent<HealthController> ().health;
	/// <summary>
	/// The scene has one AudioSource, on Controls; its clip names the last sound played.
	/// </summary>
	static string Sound () => Object.FindObjectOfType<AudioSource> ().clip.name;
	/// <summary>
	/// A dot product above 0.99 means within about 8 degrees.
	/// </summary>
	static bool Facing (Vector3 forward, Vector3 way) => Vector3.Dot (forward, way.normalized) > 0.99f;
	static Animations Anim () => (Animations)Scene.soldier.GetComponent<Animator> ().GetInteger ("Anim");

	[Fact]
	public void StickTurnsRootWhileTopKeepsItsHeading () {
		// The stick is pushed fully right for 0.6 s; Root is expected between 20 and 89 degrees,
		// with Top still facing world forward.
		Input.values ["Horizontal"] = 1;
		Play (30);
		Assert.Equal (1, control._AnimControl.GetFloat ("Vertical"));
		Assert.InRange (control.Root.eulerAngles.y, 20, 89);
		Assert.True (Facing (control.Top.forward, Vector3.forward));
	}

	[Fact]
	public void TutorialHaltsMovementThenTurning () {
		Input.values ["Horizontal"] = Input.values ["Vertical"] = 1;
		Tank3DGamePlayTutorial.HaltMovement = true;
		Play (10);
		// While HaltMovement is set, no forward drive is expected; with HaltTurning instead,
		// forward is 1 and turning 0.
		Assert.Equal (0, control._AnimControl.GetFloat ("Horizontal"));
		Tank3DGamePlayTutorial.HaltMovement = false;
		Tank3DGamePlayTutorial.HaltTurning = true;
		Play (10);
		Assert.Equal (1, control._AnimControl.GetFloat ("Horizontal"));
		Assert.Equal (0, control._AnimControl.GetFloat ("Vertical"));
		Assert.True (Facing (control.Root.forward, Vector3.forward));
	}

	[Fact]
	public void FireButtonArmsAnimatorsWhoseEventsShootTheTarget () {
		Animator firing = control.Top.GetComponent<Animator> ();
		Input.values ["Fire1"] = 1;
		// One frame with Fire1 down raises OnFiringStart, after which Top's Animator is expected
		// to be enabled.
		Play (1);
		Assert.True (firing.enabled);
		Scene.tank.SendMessage ("fireRocket");
		// The rocket is expected to take the drone from 40 to 15 and the guns a further 20, to -5.
		Assert.Equal (15, Health (Scene.drone));
		Assert.Equal ("TankFire", Sound ());
		Scene.tank.SendMessage ("fireGunBullets");
		Assert.Equal (-5, Health (Scene.drone));
		Assert.Equal ("GunFire", Sound ());
		Scene.tank.SendMessage ("PlayWalkSound");
		Assert.Equal ("Walk", Sound ());
		Input.values ["Fire1"] = 0;
		Play (1);
		Assert.False (firing.enabled);
	}

	[Fact]
	public void OverrideDamageKeepsTheRocketsOwn () {
		control._Rocket.OverrideDamage = true;
		control._Rocket.damage = 3;
		Play (1);
		Scene.tank.SendMessage ("fireRocket");
		// With OverrideDamage set, the launcher's own 3 is expected to apply: 40 to 37.
		Assert.Equal (37, Health (Scene.drone));
	}

	[Fact]
	public void EnemyBotIdlesPlaysOnlyClipsItHasAndShoots () {
		EnemyBotControl enemy = Scene.bot.GetComponent<EnemyBotControl> ();
		Play (1);
		enemy.PlayAnimation (EnemyBotControl.EnemyBotAnim.Death);
		Scene.bot.name = "Drone";
		enemy.PlayAnimation (EnemyBotControl.EnemyBotAnim.Walk);
		// After a request for Death, which the bot has no clip for, and one for Walk under the
		// name Drone, Idle is still expected to be playing.
		Assert.True (Scene.bot.GetComponent<Animation> ().IsPlaying ("Idle"));
		Scene.bot.SendMessage ("fireRocket");
		// The bot faces the tank, so its rocket takes 100 to 90; facing away along -x, the ray
		// misses and health stays.
		Assert.Equal (90, Health (Scene.tank));
		Scene.bot.transform.LookAt (new Vector3 (-40, 0, 10));
		Scene.bot.SendMessage ("fireRocket");
		Assert.Equal (90, Health (Scene.tank));
		// Fired at the tank's transform directly, the rocket hits whatever way the bot faces.
		enemy.FireRocket (enemy._Rocket [0], Scene.tank.transform);
		Assert.Equal (80, Health (Scene.tank));
	}

	[Fact]
	public void LandTurretAimsAtTheTankAndHitsItEveryRof () {
		LandTurretController land = Scene.turret.GetComponent<LandTurretController> ();
		Transform barrel = land.Barrels [0].transform;
		// The tank has no tag during the first frame, when Start runs, and gets it back
		// afterwards.
		Scene.tank.tag = "";
		Play (1);
		Scene.tank.tag = "PlayerTank";
		Play (105);
		// 105 frames, 2.1 s, are expected to bring one hit of 10, with the barrel facing the tank;
		// 100 more frames bring a second hit.
		Assert.Equal (90, Health (Scene.tank));
		Assert.True (Facing (barrel.forward, Scene.tank.transform.position - barrel.position));
		Play (100);
		Assert.Equal (80, Health (Scene.tank));
	}

	[Fact]
	public void HoverShipInRangeLooksAtTheTankWithItsOffsetAndTweensToEachWayPointInTurn () {
		// The tank at (0,0,43) is about 10.4 from the ship at (0,10,40), within AIController's 15.
		Scene.tank.transform.position = new Vector3 (0, 0, 43);
		Play (10);
		Vector3 toTank = Scene.tank.transform.position - Scene.hoverShip.transform.position;
		// The expected heading is the flat way to the tank, turned 45 degrees about y.
		Assert.True (Facing (Scene.hoverShip.transform.forward, Quaternion.Euler (new Vector3 (0, 45, 0)) * new Vector3 (toTank.x, 0, toTank.z)));
		WayPoint[] points = Scene.hoverShip.GetComponent<MoveHoverShip> ().targetParent.GetComponentsInChildren<WayPoint> ();
		int reached = 0;
		// 4.2 s with moveTimeEach at 1; an arrival counts within 0.01, in child order, wrapping
		// after the third.
		for (int frame = 0; frame < 210; frame++) {
			Play (1);
			if (Vector3.Distance (Scene.hoverShip.transform.position, points [reached % 3].transform.position) < 0.01f) { reached++; }
		}
		Assert.Equal (4, reached);
	}

	[Fact]
	public void DroneFacesItsMotionNearItsStartBouncesWithTheTankInRangeAndDiesAtNoHealth () {
		Vector3 start = Scene.drone.transform.position;
		BounceObject bounce = Scene.drone.transform.GetComponentInChildren<BounceObject> ();
		// The tank at the origin is about 22.9 from the drone's body, beyond 15, so bouncing is
		// expected to stay off.
		Play (20);
		Vector3 before = bounce.transform.position;
		Play (1);
		Assert.True (Facing (bounce.transform.forward, bounce.transform.position - before));
		Assert.False (bounce.enabled);
		Play (60);
		Assert.InRange (Vector3.Distance (start, Scene.drone.transform.position), 0.01f, 5);
		Scene.tank.transform.position = start;
		// The tank on the drone's start brings the body within range.
		Play (2);
		Assert.True (bounce.enabled);
		Scene.drone.GetComponent<HealthController> ().health = 0;
		Play (60);
		// Object's bool conversion is false once Destroy has marked the drone.
		Assert.False (Scene.drone);
	}

	[Fact]
	public void JeepDrivesFromTargetToTarget () {
		Transform[] targets = Scene.jeep.GetComponent<MoveJeep> ().Targets;
		HashSet<Transform> reached = new ();
		// 8 s at speed 5; a target counts once the jeep comes within 5 of it.
		for (int frame = 0; frame < 400; frame++) {
			Play (1);
			reached.UnionWith (targets.Where (t => Vector3.Distance (t.position, Scene.jeep.transform.position) <= 5));
		}
		Assert.Equal (2, reached.Count);
	}

	[Fact]
	public void SoldierRunsToATargetAndRestsThere () {
		// After about 3 s the soldier is expected to rest at a target; after 4 s more, to run
		// again.
		Play (151);
		Assert.Equal (Animations.Idle, Anim ());
		Play (200);
		Assert.Equal (Animations.Run, Anim ());
	}

	[Fact]
	public void SoldierStopsToShootThePlayerThenWalksToTheTargetNearerIt () {
		// (20,0,20) is 10 from the soldier, within AIController's 15.
		Scene.tank.transform.position = new Vector3 (20, 0, 20);
		Play (1);
		Assert.Equal (Animations.ShootStanding, Anim ());
		Assert.True (Scene.soldier.transform.GetComponentInChildren<LookAtScript> ().enabled);
		Play (1);
		Assert.Equal (Animations.Walk, Anim ());
		Play (5);
		Assert.Equal (Animations.ShootStanding, Anim ());
		// The nearer target, (20,0,25), is 5 from the soldier's start.
		Assert.InRange (Vector3.Distance (Scene.soldier.transform.position, new Vector3 (20, 0, 25)), 0, 5);
	}

	[Fact]
	public void SpinnerTurnsAtItsSpeedAndLaserGrowsEachFrame () {
		Play (1);
		float start = Scene.spinner.transform.eulerAngles.y;
		Play (25);
		// 90 degrees a second for 0.5 s makes 45, checked to one decimal place.
		Assert.Equal (45, (Scene.spinner.transform.eulerAngles.y - start + 360) % 360, 1);
		Assert.Equal (14, Scene.laser.transform.localScale.z);
	}

	[Fact]
	public void ArrowsShowOneAtATimeThenHideAndAllShowWhenDisabled () {
		Tank3DAnimator animator = Scene.arrows.GetComponent<Tank3DAnimator> ();
		// Counts arrows whose own active flag is set, whatever their parents.
		int Shown () => animator.Arrows.Count (arrow => arrow.gameObject.activeSelf);
		Play (30);
		Assert.Equal (1, Shown ());
		Play (30);
		Assert.Equal (2, Shown ());
		Play (25);
		Assert.Equal (3, Shown ());
		Play (25);
		Assert.Equal (1, Shown ());
		// Behaviour's enabled setter calls OnDisable on a started script, which is expected to
		// show all three arrows.
		animator.enabled = false;
		Assert.Equal (3, Shown ());
	}

	[Fact]
	public void EncounterRaisesItsIdForThePlayerTankAlone () {
		List<int> met = new ();
		Tank3DEncounter.OnTankEncounter = met.Add;
		// The bot has a sphere but not the PlayerTank tag, so nothing is raised; the tank raises
		// id 1 once over two frames, entry then stay.
		Scene.bot.transform.position = Scene.encounter.transform.position;
		Play (2);
		Assert.Empty (met);
		Scene.tank.transform.position = Scene.encounter.transform.position;
		Play (2);
		Assert.Equal (new[] { 1 }, met);
	}
}
