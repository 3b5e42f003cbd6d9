using UnityEngine;

public class Rotate1 : MonoBehaviour {

	public Vector3 speed;
	// Use this for initialization
	void Start () {
		// A random fraction of speed is applied once, so instances start out of phase.
		transform.Rotate (speed * Random.Range (0f, 1f));
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in degrees per second about each axis.
		transform.Rotate (speed * Time.deltaTime);
	}
}
