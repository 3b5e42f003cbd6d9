using UnityEngine;

// a launcher that always shoots straight ahead
public class GunController : RocketController {

	public void fire () {
		// The cast picks the Transform overload; a bare null would be ambiguous between the two.
		fire ((Transform)null);
	}
}
