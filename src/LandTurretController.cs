/*
 * A fixed turret that aims at the player-tagged object and fires on a timer. Start writes
 * turretDamage into each inherited controller that is set, then starts RepeatFire. Update searches
 * for the player again whenever the reference is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LandTurretController : TurretController {
	public GameObject[] Barrels;
	public GameObject Barrelrotator;
	/// <summary>
	/// Seconds between shots, not shots per second: 5 means one inherited fire call every 5
	/// seconds, the first after the delay.
	/// </summary>
	public float ROF = 5;


	private GameObject target;

	void Start()
	{
		if (rocketController_01 != null) {
			rocketController_01.damage = turretDamage;
		}

		if (rocketController_02 != null) {
			rocketController_02.damage = turretDamage;
		}

		if (rocketController_03 != null) {
			rocketController_03.damage = turretDamage;
		}

		if (bulletController != null) {
			bulletController.damage = turretDamage;
		}

		StartCoroutine (RepeatFire ());
	}

	void Update()
	{
		if (target == null) {
			target = GameObject.FindGameObjectWithTag ("PlayerTank");
		}
		if (!target) {
			return;
		}

		foreach (GameObject barrel in Barrels) {
			barrel.transform.LookAt (target.transform.position);
		}

			// The rotator target uses the rotator's own height, so it only yaws while the barrels
			// also pitch.
			Vector3 newPos = new Vector3(target.transform.position.x,Barrelrotator.transform.position.y,target.transform.position.z);

			Barrelrotator.transform.LookAt (newPos);

	}

	IEnumerator RepeatFire()
	{
		while (true) {
			yield return new WaitForSeconds (ROF);
			fire ();
		}
	}
}
