/*
 * Bobs the object on a sine of time, adding only each frame's change, so other moves of it stay.
 */
using UnityEngine;

public class BounceObject : MonoBehaviour {

	public float height = 0.5f;
	public float speed = 3f;

	private float offset;

	void Update () {
		float newOffset = Mathf.Sin (Time.time * speed) * height;
		transform.position += Vector3.up * (newOffset - offset);
		offset = newOffset;
	}
}
