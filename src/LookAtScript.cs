/*
 * Turns this object toward the player-tagged object each frame, found once in Start. When no
 * player is found, it does nothing.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {

	GameObject target;

	[SerializeField] private bool shoudLookAtY = false;
	public float yOffset = 45f;

	// Use this for initialization
	void Start () {

		target = GameObject.FindGameObjectWithTag ("PlayerTank");

	}
	
	// Update is called once per frame
	void Update () {
		if (!target) {
			return;
		}
		Vector3 targetPos = new Vector3 (target.transform.position.x,  transform.position.y, target.transform.position.z);
		if (shoudLookAtY) {
			// With shoudLookAtY on, the object also pitches toward the player's height instead of
			// staying level.
			targetPos.y =  target.transform.position.y;
		}

		transform.LookAt (targetPos);
		// Adds yOffset degrees of yaw after LookAt, so 45 leaves the object 45 degrees off the
		// player.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + yOffset, transform.eulerAngles.z);

	}
}
