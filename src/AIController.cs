using UnityEngine;

public class AIController : MonoBehaviour {

	public float range = 15f;
	public bool PlayerInRange;

	// the soldier's flag while it stops to shoot
	public bool fireTrigger;

	GameObject player;

	void Start () {
		// Looked up once: a tank tagged later is never found, and PlayerInRange stays false.
		player = GameObject.FindGameObjectWithTag ("PlayerTank");
	}

	void Update () {
		PlayerInRange = player && Vector3.Distance (player.transform.position, transform.position) <= range;
	}
}
