/*
 * Moves a ship around the WayPoint children of targetParent in order, one LeanTween move per
 * moveTimeEach seconds. Each move's completion callback starts the next. Update eases the ship
 * toward the heading for the current waypoint while the player is out of range, and enables
 * LookAtScript while the player is in range.
 */
using UnityEngine;

public class MoveHoverShip : MonoBehaviour {

	public float moveTimeEach = 4f;


	public Transform targetParent;
	private WayPoint[] Target;

	private Quaternion targetRotation;
	private AIController ai;

	LookAtScript lookscript;

	int i = 0;

	// Use this for initialization
	void Start () {

		Target = targetParent.GetComponentsInChildren<WayPoint> ();

		// Switches off LookAtMoveDirection so it does not also set this ship's rotation.
		GetComponentInChildren<LookAtMoveDirection> ().enabled = false;

		lookscript = GetComponentInChildren<LookAtScript> ();
		ai = GetComponentInChildren<AIController> ();

			MoveShipLoop(); 
	}

	// Update is called once per frame
	void Update () {


			if (!ai.PlayerInRange) {
				if (lookscript.enabled) {
					lookscript.enabled = false;
				}
				// Lerp with t = Time.deltaTime * 2 closes part of the remaining gap each frame.
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime*2);
					
			} else {
			if(!lookscript.enabled){lookscript.enabled = true;}
			}
	}

	private void MoveShipLoop(){
		targetRotation = Quaternion.LookRotation(Target[i].transform.position - transform.position, transform.up);
		LeanTween.move (gameObject, Target[i].transform.position, moveTimeEach).setEase (LeanTweenType.easeInOutSine).setOnComplete ((object obj) => {
			// The index wraps around, so with 3 waypoints the order is 0, 1, 2, 0, and so on.
			i = (i+1) % Target.Length;
			MoveShipLoop();
		});
	}
}
