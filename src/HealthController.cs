using UnityEngine;

public class HealthController : MonoBehaviour {

	/// <summary>
	/// Can go below zero: the tests see the drone's 40 end at -5.
	/// </summary>
	public float health = 100f;

	// the damage that this unit's weapons deal
	public float damage = 10f;
}
