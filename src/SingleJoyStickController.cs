/*
 * Raises OnInput with the Horizontal and Vertical axes as x and y, unless both are zero.
 */
using System;
using UnityEngine;

public class SingleJoyStickController : MonoBehaviour {

	public static event Action<Vector3> OnInput;

	void Update () {
		Vector3 input = new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);
		if (input.magnitude > 0 && OnInput != null) {
			OnInput (input);
		}
	}
}
