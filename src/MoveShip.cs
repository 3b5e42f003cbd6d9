/*
 * Wanders a ship among random points within Radius of where it started, on that starting height.
 * Each LeanTween move lasts moveTimeEach seconds, and its completion picks the next point and
 * checks the HealthController.
 */
using UnityEngine;

public class MoveShip : MonoBehaviour {

	public float Radius = 10f;
	public float moveTimeEach = 4f;

	private Vector3 initialPos;

	private float RangeX;
	private float RangeY;

	private Vector3 RandomVector;
	private Vector3 targetPosition;
	private Quaternion targetRotation;
	private HealthController hc;

	// Use this for initialization
	void Start () {
		hc = GetComponentInChildren<HealthController> ();

		initialPos = transform.position;

		// Only x and z of the sphere sample are used, so each point lies inside a horizontal disc
		// of radius Radius.
		RandomVector = Random.insideUnitSphere * Radius;

		targetPosition = new Vector3 (transform.position.x + RandomVector.x,transform.position.y,transform.position.z + RandomVector.z);

		MoveShipLoop();
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void MoveShipLoop(){
		
		targetRotation = Quaternion.LookRotation(RandomVector - transform.position, transform.up);
		LeanTween.move (gameObject,targetPosition, moveTimeEach).setEase (LeanTweenType.easeInOutSine).setOnComplete ((object obj) => {
				RandomVector = Random.insideUnitSphere * Radius;
				targetPosition = new Vector3 (initialPos.x + RandomVector.x,initialPos.y,initialPos.z + RandomVector.z);
				
		// The health check runs only when a move completes, so a dead ship finishes its current
		// move before it is destroyed.
		if(hc.health <= 0){
			targetPosition = transform.position;
			Destroy(gameObject);
		}

				MoveShipLoop();
		});
	}
}
