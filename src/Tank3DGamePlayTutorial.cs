using UnityEngine;

public class Tank3DGamePlayTutorial : MonoBehaviour {

	// the tutorial's steps hold the tank still, or let it go only forward
	public static bool HaltMovement;
	/// <summary>
	/// Static, so both flags outlive a scene; the tests reset them before each build.
	/// </summary>
	public static bool HaltTurning;
}
