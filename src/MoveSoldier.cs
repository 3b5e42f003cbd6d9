/*
 * A soldier that runs back and forth between the two points under parentTargets nearest its start,
 * pausing at each one. Start picks the two points and sends the NavMeshAgent to the second
 * nearest. Update detects arrival and the player entering range, and calls TargetReached to stop
 * and start shooting. It then restarts SwitchTarget, which picks the next destination.
 * functionCalled stops Update from re-entering while a switch is pending.
 * AssignedWhilePlayerPresent limits the in-range switch to once each time the player enters range.
 */
using System.Collections;
using UnityEngine;
using System;

public class MoveSoldier : MonoBehaviour {

	public float BreakMin = 2, BreakMax = 4;
	private float distanceThreshold = 5f;

	private Transform[] Targets;
	public Transform parentTargets;
	private Transform target1;
	private Transform target2;

	private Animator animator;

	private LookAtScript LaScript;

	private NavMeshAgent agent;

	private AIController Ai;

	float defaultSpeed;

	private float BreakTime; 

	GameObject player;

	bool AssignedWhilePlayerPresent;

	void Start(){
		// Picked once, so each soldier keeps the same pause for its whole life.
		BreakTime = UnityEngine.Random.Range (BreakMin,BreakMax);
		player = GameObject.FindGameObjectWithTag ("PlayerTank");
		LaScript = GetComponentInChildren<LookAtScript> ();
		Targets = parentTargets.GetComponentsInChildren<Transform> ();
		Ai = GetComponentInChildren<AIController> ();
		animator = GetComponentInChildren<Animator> ();

		Transform first = Targets [0];
		Transform second= Targets [0];

		var dist = 0f;

		agent = GetComponent<NavMeshAgent> ();
		defaultSpeed = agent.speed;

		// Keeps the nearest and second-nearest points, treating a slot that still holds
		// parentTargets as empty. For distances A=3, B=8 and C=5: A becomes first, B fills second,
		// then C replaces B because 5 < 8.
		foreach (Transform target in Targets) {
			dist = Vector3.Distance (target.position, transform.position);
			if ( first == parentTargets || dist < Vector3.Distance (first.position, transform.position)) {
				second = first;
				first = target;
			} else if (second == parentTargets || dist < Vector3.Distance (second.position, transform.position)) {
				second = target;
			}
		}

		target1 = first;
		dest = target2 = second;

		agent.SetDestination(target2.position);

		LaScript.enabled = false;

		LaScript.transform.LookAt (target2.position);

		animator.SetInteger ("Anim", (int)Animations.Run);
		Ai.fireTrigger = false;
	}

	private Transform dest;

	private bool functionCalled = false;

	void Update(){
		
		float dist = Vector3.Distance (dest.position, transform.position);

		// While the player is in range, reaching dest only stops the soldier and schedules no
		// switch. The soldier stays there until the player leaves, and the next frame then starts
		// SwitchTarget.
		if (dist < distanceThreshold && !functionCalled) {
			TargetReached ();
			if (!Ai.PlayerInRange) {
				// Coroutines started by name can only be stopped by name, so both calls pass the
				// method name.
				StopCoroutine ("SwitchTarget");
				StartCoroutine ("SwitchTarget");
			}

		}

		// Turret animation
		if(Ai && !Ai.fireTrigger)
		{
			LaScript.transform.LookAt (dest.position);
		}

		if (Ai.PlayerInRange) {
			// A switch happens once per entry into range; leaving range clears the flag.
			if(!functionCalled && !AssignedWhilePlayerPresent){	
				TargetReached ();
				StopCoroutine ("SwitchTarget");
				StartCoroutine ("SwitchTarget");
			}
		} else {
			AssignedWhilePlayerPresent = false;
		}
	}

	void TargetReached(){
		// A soldier with no health left neither stops nor changes animation here.
		if (GetComponent<HealthController> ().health > 0) {
			Ai.fireTrigger = true;
			if (agent) {
				agent.enabled = false;
			}

			if (Ai.PlayerInRange) {
				animator.SetInteger ("Anim", (int)Animations.ShootStanding);
				LaScript.enabled = true;
			} else {
				animator.SetInteger ("Anim", (int)Animations.Idle);
			}
		}
	}


	private IEnumerator SwitchTarget(){
		functionCalled = true;
		AssignedWhilePlayerPresent = true;
		if (Ai.PlayerInRange) {
			yield return null;
		} else {
			// While the player is in range the switch waits one frame instead of BreakTime.
			yield return new WaitForSeconds (BreakTime);
		}

		if (agent) {
			if (!Ai.PlayerInRange) {
				agent.enabled = true;
				if (dest == target1) {
					agent.SetDestination (target2.position);
					dest = target2;
				} else {
					dest = target1;
					agent.SetDestination (target1.position);
				}
			} else {
				agent.enabled = true;
				var dist1 = Vector3.Distance(target1.position,player.transform.position);
				var dist2 = Vector3.Distance(target2.position,player.transform.position);
				// On equal distances target2 is chosen.
				if (dist1 < dist2) {
					dest = target1;
					agent.SetDestination (target1.position);
				} else {
					agent.SetDestination (target2.position);
					dest = target2;
				}
			}
		}

		LaScript.enabled = false;
		Ai.fireTrigger = false;

		LaScript.transform.LookAt (dest.position);
		if (Ai.PlayerInRange) {
			animator.SetInteger ("Anim", (int)Animations.Walk);
		} else {
			animator.SetInteger ("Anim", (int)Animations.Run);
		}
		// Cleared only at the end, so Update ignores arrivals until the new destination is set.
		functionCalled = false;
	}
}
