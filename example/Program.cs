/*
 * Builds the scene, then steps the host 500 times at 0.02 s, ten seconds of game time. Throughout,
 * the stick is held at 0.3 right and full forward, and Fire1 is held for frames 101 to 150. After
 * each frame the tank is pushed along Root's forward by the Horizontal float that BotControl left
 * on the drive Animator. Every 25 frames while Top's Animator is enabled, it sends the firing
 * messages, and every 50 frames it prints where things are.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: plays the scene for ten seconds with the player's input, the clips' events and the drive
// animation's motion; prints what the scripts do.
public static class Program {

	/// <summary>
	/// Position, then yaw rounded to whole degrees.
	/// </summary>
	static string At (GameObject o) => $"{o.transform.position} {o.transform.eulerAngles.y:F0}°";
	static float Health (GameObject o) => o.GetComponent<HealthController> ().health;

	public static void Main () {
		Scene.Build ();
		BotControl control = Scene.tank.GetComponent<BotControl> ();
		Tank3DEncounter.OnTankEncounter = id => Console.WriteLine ($"{Time.time:F2}s the tank meets encounter {id}");
		Input.values ["Horizontal"] = 0.3f;
		Input.values ["Vertical"] = 1;
		for (int frame = 1; frame <= 500; frame++) {
			// 50 frames of 0.02 s, so Fire1 is down for one second.
			Input.values ["Fire1"] = frame > 100 && frame <= 150 ? 1 : 0;
			Host.Play (0.02f);
			// the drive animation: BotControl sets the stick's forward part as Horizontal
			Scene.tank.transform.position += control.Root.forward * (control._AnimControl.GetFloat ("Horizontal") * 0.08f);
			if (frame % 25 == 0 && control.Top.GetComponent<Animator> ().enabled) {
				Scene.tank.SendMessage ("fireRocket");
				Scene.tank.SendMessage ("fireGunBullets");
			}
			if (frame == 25) {
				Scene.bot.SendMessage ("fireRocket");
			}
			if (frame % 50 == 0) {
				Scene.tank.SendMessage ("PlayWalkSound");
				BounceObject body = Scene.drone.transform.GetComponentInChildren<BounceObject> ();
				Console.WriteLine ($"{Time.time:F2}s tank {At (Scene.tank)} Root {control.Root.eulerAngles.y:F0}° Top {control.Top.eulerAngles.y:F0}° health {Health (Scene.tank)}; turret barrel {At (Scene.turret.GetComponent<LandTurretController> ().Barrels [0])}");
				// Object's bool conversion turns false once the drone is destroyed, so the
				// conditional reads body only while it lives.
				Console.WriteLine ($"  drone {(Scene.drone ? $"{At (body.gameObject)} health {Health (Scene.drone)} bouncing {body.enabled}" : "destroyed")}; hover ship {At (Scene.hoverShip)} looking {Scene.hoverShip.GetComponent<LookAtScript> ().enabled}");
				Console.WriteLine ($"  jeep {At (Scene.jeep)}; soldier {At (Scene.soldier)} {(Animations)Scene.soldier.GetComponent<Animator> ().GetInteger ("Anim")}; spinner {At (Scene.spinner)}; laser {Scene.laser.transform.localScale.z}; arrows {Scene.arrows.GetComponent<Tank3DAnimator> ().Arrows.Count (a => a.gameObject.activeSelf)}");
			}
		}
	}
}
