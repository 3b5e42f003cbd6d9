/*
 * Turns Fire1 into start and stop events, raised once per change of the button, not every frame.
 */
using System;
using UnityEngine;

public class FiringButtonController : MonoBehaviour {

	public static event Action OnFiringStart;
	public static event Action OnFiringStop;

	private bool pressed;

	void Update () {
		if (Input.GetButton ("Fire1") != pressed) {
			pressed = !pressed;
			Action raise = pressed ? OnFiringStart : OnFiringStop;
			if (raise != null) {
				raise ();
			}
		}
	}
}
