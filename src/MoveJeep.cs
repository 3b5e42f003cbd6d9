/*
 * Drives a NavMeshAgent between randomly picked Targets. Each time the jeep comes close to its
 * current target it picks another one, which may be the same one.
 */
using UnityEngine;
using System;

public class MoveJeep : MonoBehaviour {

	public Transform[] Targets;

	private int index ;
	public int distanceFromTarget = 5;

	private NavMeshAgent agent;

	// Use this for initialization
	void Start () {
		index = UnityEngine.Random.Range (0, Targets.Length);
		agent = GetComponent<NavMeshAgent>();
		agent.SetDestination(Targets[index].position);
		gameObject.transform.LookAt (Targets[index].position);
	}

	// Update is called once per frame
	void Update () {
		// The target's height is replaced by the jeep's own, so only horizontal distance counts;
		// with the default 5, a new target is picked once the jeep is within 5 units.
		float dist = Vector3.Distance (new Vector3(Targets[index].position.x,transform.position.y,Targets[index].position.z), transform.position);
		if (dist > distanceFromTarget) {
			return;
		}

		index = UnityEngine.Random.Range (0, Targets.Length);
		agent.SetDestination(Targets[index].position);
		gameObject.transform.LookAt (Targets[index].position);

	}

}
