/*
 * Builds a fresh scene for Program and the tests. It clears the host, creates GameObjects at world
 * positions under their parents, and adds and sets components as an editor would. The static
 * fields keep the objects callers read after Build, and each call replaces them, since Host.Clear
 * empties the object list and resets time. Order matters where one object refers to another: the
 * tank exists before the bot looks at it, and the drone before the tank's turret aims at it.
 */
using System;
using UnityEngine;

// The scene: every script of src/ on GameObjects, set as in the Unity editor.
public static class Scene {

	public static GameObject tank, bot, turret, hoverShip, drone, jeep, soldier, spinner, laser, arrows, encounter;

	/// <summary>
	/// The parent is set before the position, so the given coordinates are world ones that
	/// Transform turns into the parent's local space; the other way round, they would be kept as
	/// local ones.
	/// </summary>
	static GameObject Add (string name, float x, float y, float z, GameObject parent = null) {
		GameObject o = new GameObject (name);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	public static void Build () {
		Host.Clear ();

		// the player's tank: legs under Root, the turret under Top
		tank = Add ("PlayerTank", 0, 0, 0);
		// AIController and FindGameObjectWithTag find the tank by this tag, looked up in Start on
		// the first frame.
		tank.tag = "PlayerTank";
		// A sphere of radius 2.5 around the tank's origin, the shape that rays and triggers test.
		tank.AddComponent<Collider> ().radius = 2.5f;
		// The fire test expects each of the tank's rockets to take this 25 off the drone: 40 to
		// 15.
		tank.AddComponent<HealthController> ().damage = 25;
		BotControl control = tank.AddComponent<BotControl> ();
		// Top sits 1 up under Root and Turret 1.5 up under Top; Turret carries the launchers and,
		// further down, the aim script.
		GameObject root = Add ("Root", 0, 0, 0, tank), top = Add ("Top", 0, 1, 0, root), aim = Add ("Turret", 0, 1.5f, 0, top);
		control.Root = root.transform;
		control.Base = Add ("Base", 0, 0, 0, root).transform;
		control.Top = top.transform;
		// Root's Animator takes the drive floats; Top's is the one Program and the tests check for
		// enabled while firing.
		control._AnimControl = root.AddComponent<Animator> ();
		top.AddComponent<Animator> ();
		// The launchers sit one unit ahead, the two guns half a unit to each side.
		control._Rocket = Add ("Rocket", 0, 1.5f, 1, aim).AddComponent<RocketController> ();
		control._Gun = Add ("Gun", -0.5f, 1.5f, 1, aim).AddComponent<GunController> ();
		control._Gun2 = Add ("Gun2", 0.5f, 1.5f, 1, aim).AddComponent<GunController> ();

		GameObject controls = Add ("Controls", 0, 0, 0);
		controls.AddComponent<SingleJoyStickController> ();
		controls.AddComponent<FiringButtonController> ();
		controls.AddComponent<AudioSource> ();
		// One clip per Sound name in enum order, so clips[(int)sound] carries that sound's name,
		// which the tests read back from the AudioSource.
		controls.AddComponent<Tank3DSoundManager> ().clips = Array.ConvertAll (Enum.GetNames<Tank3DSoundManager.Sound> (), name => new AudioClip { name = name });

		bot = Add ("EnemyBot", -20, 0, 10);
		bot.AddComponent<Collider> ().radius = 1.5f;
		bot.AddComponent<HealthController> ();
		Animation clips = bot.AddComponent<Animation> ();
		// The bot has only these three clips.
		foreach (string clip in new[] { "Idle", "Walk", "Attack" }) {
			clips.AddClip (new AnimationClip (), clip);
		}
		// The launcher is at the bot's own centre, inside its 1.5 sphere; Raycast counts only
		// spheres entered ahead of the start, so the bot's own is skipped.
		bot.AddComponent<EnemyBotControl> ()._Rocket = new[] { Add ("BotRocket", -20, 0, 10, bot).AddComponent<RocketController> () };
		// The tank is at the origin, so the bot faces along +x.
		bot.transform.LookAt (tank.transform.position);

		turret = Add ("LandTurret", 30, 0, 0);
		turret.AddComponent<Collider> ().radius = 2;
		LandTurretController land = turret.AddComponent<LandTurretController> ();
		land.ROF = 2;
		land.turretDamage = 5;
		land.Barrelrotator = Add ("Rotator", 30, 1, 0, turret);
		// The barrel is 4 up, over the rotator at 1.
		land.Barrels = new[] { Add ("Barrel", 30, 4, 0, land.Barrelrotator) };
		land.rocketController_01 = land.Barrels [0].AddComponent<RocketController> ();
		land.bulletController = land.Barrels [0].AddComponent<GunController> ();

		// Three waypoints in child order; the ship starts at (0,10,40), 10 from the first.
		GameObject route = Add ("WayPoints", 0, 10, 45);
		Add ("WayPoint", -10, 10, 40, route).AddComponent<WayPoint> ();
		Add ("WayPoint", 10, 10, 40, route).AddComponent<WayPoint> ();
		Add ("WayPoint", 0, 10, 50, route).AddComponent<WayPoint> ();
		hoverShip = Add ("HoverShip", 0, 10, 40);
		MoveHoverShip hover = hoverShip.AddComponent<MoveHoverShip> ();
		hover.targetParent = route.transform;
		hover.moveTimeEach = 1;
		hoverShip.AddComponent<AIController> ();
		hoverShip.AddComponent<LookAtScript> ();
		hoverShip.AddComponent<LookAtMoveDirection> ();

		// the body bobs, as the tween holds the drone
		drone = Add ("Drone", 10, 5, 20);
		drone.AddComponent<Collider> ().radius = 1.5f;
		// 40 health: one hit of 25 leaves 15.
		drone.AddComponent<HealthController> ().health = 40;
		MoveShip ship = drone.AddComponent<MoveShip> ();
		// The drone test expects the drone to stay within this 5 of its start.
		ship.Radius = 5;
		ship.moveTimeEach = 1;
		GameObject body = Add ("Body", 10, 5, 20, drone);
		body.AddComponent<LookAtMoveDirection> ();
		body.AddComponent<BounceObject> ();
		body.AddComponent<AIController> ();
		body.AddComponent<LookAtScript> ();
		// The tank's aim point looks at the drone each Update, turning the launchers under it with
		// it.
		aim.AddComponent<TurretAimScript> ()._Target = drone.transform;

		jeep = Add ("Jeep", -30, 0, -30);
		// Five units a second, in a straight line toward each destination.
		jeep.AddComponent<NavMeshAgent> ().speed = 5;
		// Each target is 15 from the jeep's start.
		jeep.AddComponent<MoveJeep> ().Targets = new[] { Add ("JeepTarget", -30, 0, -15).transform, Add ("JeepTarget", -15, 0, -30).transform };

		GameObject targets = Add ("SoldierTargets", 20, 0, 30);
		// The soldier's targets are 5 and 15 from its start along z.
		Add ("SoldierTarget", 20, 0, 25, targets);
		Add ("SoldierTarget", 20, 0, 45, targets);
		soldier = Add ("Soldier", 20, 0, 30);
		soldier.AddComponent<NavMeshAgent> ();
		soldier.AddComponent<HealthController> ();
		soldier.AddComponent<Animator> ();
		soldier.AddComponent<AIController> ();
		soldier.AddComponent<MoveSoldier> ().parentTargets = targets.transform;
		// The gun is a child with its own LookAtScript; the soldier test expects it enabled while
		// shooting.
		Add ("SoldierGun", 20, 1, 30, soldier).AddComponent<LookAtScript> ();

		spinner = Add ("Spinner", 5, 0, -5);
		// 90 degrees a second about y; the spinner test expects 45 after half a second.
		spinner.AddComponent<Rotate1> ().speed = new Vector3 (0, 90, 0);
		laser = Add ("Laser", 30, 2, 0);
		laser.AddComponent<ScaleLaser> ();

		arrows = Add ("Arrows", 0, 0, 5);
		Tank3DAnimator animator = arrows.AddComponent<Tank3DAnimator> ();
		animator.ArrowsPerSecond = 2;
		// Three arrows at z 6, 7 and 8.
		animator.Arrows = new[] { Add ("Arrow", 0, 0, 6, arrows).transform, Add ("Arrow", 0, 0, 7, arrows).transform, Add ("Arrow", 0, 0, 8, arrows).transform };

		encounter = Add ("Encounter", 0, 0, 12);
		Collider trigger = encounter.AddComponent<Collider> ();
		trigger.radius = 2;
		// A trigger of radius 2; the host sends OnTriggerEnter once another sphere's centre comes
		// closer than the sum of the radii.
		trigger.isTrigger = true;
		encounter.AddComponent<Tank3DEncounter> ().Id = 1;

		// The insect gets no collider, so rays and triggers pass it by.
		GameObject insect = Add ("Insect", -5, 0, 5);
		insect.AddComponent<InsectAI> ();
		insect.AddComponent<PartsAnimation> ();
	}
}
