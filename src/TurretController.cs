/*
 * Holds up to three rocket launchers and a gun, and fires each one that is set at once.
 */
using UnityEngine;

public class TurretController : MonoBehaviour {

	public RocketController rocketController_01;
	public RocketController rocketController_02;
	public RocketController rocketController_03;
	public GunController bulletController;
	public float turretDamage = 10f;

	// fires each launcher that is set, straight ahead
	public void fire () {
		// GunController is a RocketController, so the gun fits the same array.
		foreach (RocketController launcher in new RocketController[] { rocketController_01, rocketController_02, rocketController_03, bulletController }) {
			if (launcher != null) {
				// A null Transform makes the launcher shoot along its own forward.
				launcher.fire ((Transform)null);
			}
		}
	}
}
