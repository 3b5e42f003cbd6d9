/*
 * Plays legacy animations by enum name and fires rockets for an enemy bot. fireRocket launches
 * every rocket in the array with no target, and FireRocket fires one given controller at a given
 * transform.
 */
using UnityEngine;

public class EnemyBotControl : MonoBehaviour
{ 


	public enum EnemyBotAnim
	{
		Idle,Walk,Run,TurnLeft,TurnRight,Attack,Death
	}  

	// animations
	public Animation ani;  

	// Firing
	public RocketController[] _Rocket;

	// Use this for initialization
	void Start () {

		PlayAnimation (EnemyBotAnim.Idle);

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAnimation(EnemyBotAnim anim)
	{
		// Objects whose root is named Drone or HoverShip play nothing. Otherwise the assigned
		// Animation wins over the component's own, and a clip plays only if one named after the
		// enum value exists.
		if (transform.root.gameObject.name != "Drone" && transform.root.gameObject.name != "HoverShip") {
			if (ani != null) {
				if (ani [anim.ToString ()]) {
					ani.Play (anim.ToString ());
				}
			} else if (animation != null) {
				if (animation [anim.ToString ()]) {
					animation.Play (anim.ToString ());
				}
			}
		}
	}

	public void fireRocket()
	{
		if (this.gameObject.CompareTag ("PlayerTank")) {
			FindObjectOfType<Tank3DSoundManager> ().Play (Tank3DSoundManager.Sound.TankFire);
		}

		for (int i=0; i<_Rocket.Length; i++) {
			Vector3 forward = new Vector3 (0, 0, 100);
			forward = _Rocket [i].transform.TransformDirection (forward);
			Debug.DrawLine (_Rocket [i].transform.position, forward * 1000);
			// The cast selects the GameObject overload so each rocket fires with no target.
			_Rocket [i].fire ((GameObject)null);
		}
	}

	public void FireRocket(RocketController controller,Transform player){
		controller.fire (player);
	}
}
