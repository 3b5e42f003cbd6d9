/*
 * Points an object along its own movement while the player is out of the AIController's range, and
 * hands over to a BounceObject while the player is in range. Start disables the child LookAtScript
 * and the parent BounceObject.
 */
using UnityEngine;

public class LookAtMoveDirection : MonoBehaviour {

	private Vector3 PrevPos, CurrPos;
	private AIController ai;

	private BounceObject bounceScript;

	LookAtScript lookscript;

	// Use this for initialization
	void Start () {
		PrevPos = CurrPos = transform.position;
		lookscript = GetComponentInChildren<LookAtScript> ();
		lookscript.enabled = false;
		ai = GetComponentInChildren<AIController> ();
		bounceScript = transform.GetComponentInParent<BounceObject> ();
		bounceScript.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!ai.PlayerInRange) {
			if(bounceScript.enabled){ bounceScript.enabled = false;}
			PrevPos = CurrPos;

			CurrPos = transform.position;

			// Faces along the displacement since the previous frame.
			Quaternion LookTarget = Quaternion.LookRotation(CurrPos - PrevPos);
			transform.rotation = Quaternion.Euler (LookTarget.eulerAngles);
		} else {
			bounceScript.enabled = true;
		}
			
	}
}
