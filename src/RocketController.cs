using UnityEngine;

public class RocketController : MonoBehaviour {

	public bool OverrideDamage;
	public float damage = 10f;

	// shoots at the target, or straight ahead; what it hits loses damage
	public void fire (Transform target) {
		Vector3 direction = target != null ? target.position - transform.position : transform.forward;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, direction, out hit)) {
			// Looks up through the parents, so a hit on a child's collider still damages the unit
			// above it.
			HealthController health = hit.collider.GetComponentInParent<HealthController> ();
			if (health != null) {
				health.health -= damage;
			}
		}
	}

	public void fire (GameObject target) {
		fire (target != null ? target.transform : null);
	}
}
