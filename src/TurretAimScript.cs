/*
 * Turns the object each frame to face its target, when one is set.
 */
using UnityEngine;

public class TurretAimScript : MonoBehaviour {

	public Transform _Target;

	void Update () {
		if (_Target != null) {
			transform.LookAt (_Target.position);
		}
	}
}
