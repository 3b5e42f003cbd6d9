/*
 * Turns joystick and fire-button events into movement for this bot. OnEnable and OnDisable add and
 * remove the handlers on the static input and firing events. OnInput stores the latest input and
 * sends it to the animator. LateUpdate uses that stored input to turn Root, then clears it. Start
 * copies damage, caches the turret, sound manager and firing animators, and switches those
 * animators off.
 */
using UnityEngine;

public class BotControl : MonoBehaviour
{

    /// <summary>
    /// Animator parameter names written by OnInput.
    /// </summary>
    public static class AnimState
    {
        public static class LocoMo
        {
            public const string Horizontal = "Horizontal";
            public const string Vertical = "Vertical";
        }
    }

    public Animator _AnimControl;
    public RocketController _Rocket;
    public GunController _Gun;
	public GunController _Gun2;
	/// <summary>
	/// Cached in Start and used only by PlayWalkSound; the firing methods look the manager up again
	/// on each call.
	/// </summary>
	Tank3DSoundManager soundmanager;

    // scripts
    private TurretAimScript _Turret;

    // rotation control
    public Transform Top;
    public Transform Root;
    public Transform Base;
    private Quaternion OriginalRot;
    /// <summary>
    /// Written by OnInput and zeroed at the end of every LateUpdate; inside this class the name
    /// hides UnityEngine.Input.
    /// </summary>
    private Vector3 Input;
    private float angle;

    // firing animation
	Animator[] _FiringAnimators;

    void OnEnable()
    {
        SingleJoyStickController.OnInput += OnInput;
        FiringButtonController.OnFiringStart += OnFiringStart;
        FiringButtonController.OnFiringStop += OnFiringStop;
    }

    void OnDisable()
    {
        SingleJoyStickController.OnInput -= OnInput;
        FiringButtonController.OnFiringStart -= OnFiringStart;
        FiringButtonController.OnFiringStop -= OnFiringStop;
    }

    // Use this for initialization
    void Start()
    {
		// The HealthController damage is copied to the rocket only when the rocket does not set
		// its own.
		if(!_Rocket.OverrideDamage){
			_Rocket.damage = gameObject.GetComponent<HealthController> ().damage;
		}
		
        // get turret scripts
        _Turret = GetComponentInChildren<TurretAimScript>();

		// get sound manager
		soundmanager = FindObjectOfType<Tank3DSoundManager>();

        // get firing animators
        _FiringAnimators = Top.GetComponentsInChildren<Animator>();

        // initial state
        OnFiringStop();
    }

    void Update()
    {
    }

    void OnInput(Vector3 input)
    {
		if (Tank3DGamePlayTutorial.HaltMovement) {
			input = Vector3.zero;
		}
		if (Tank3DGamePlayTutorial.HaltTurning) {
			// x is zeroed to block turning, y survives only when positive, and z passes through
			// unchanged.
			input = new Vector3(0, input.y>0 ? input.y : 0, input.z);
		}
        Input = input;
        // x drives the Vertical parameter and y drives the Horizontal one.
        _AnimControl.SetFloat(AnimState.LocoMo.Vertical, input.x);
        _AnimControl.SetFloat(AnimState.LocoMo.Horizontal, input.y);
    }

	public void fireRocket()
	{
		if (this.gameObject.CompareTag ("PlayerTank")) {
			FindObjectOfType<Tank3DSoundManager> ().Play (Tank3DSoundManager.Sound.TankFire);
		}

		Vector3 forward = new Vector3(0, 0, 100);
		forward = _Rocket.transform.TransformDirection (forward);
		Debug.DrawLine (_Rocket.transform.position, forward * 1000);

		// Aims at whatever the child TurretAimScript currently holds as its target.
		_Rocket.fire (_Turret._Target);
    }

	public void fireGunBullets()
    {
		if (this.gameObject.CompareTag ("PlayerTank")) {
			FindObjectOfType<Tank3DSoundManager> ().Play (Tank3DSoundManager.Sound.GunFire);
		}

		Vector3 forward = new Vector3(0, 0, 100);
		forward = _Gun.transform.TransformDirection (forward);
		Debug.DrawLine (_Gun.transform.position, forward * 1000);

        _Gun.fire();
		_Gun2.fire ();
    }

    void LateUpdate()
    {
        if (Input.magnitude > 0 && !Tank3DGamePlayTutorial.HaltTurning)
        {
            OriginalRot = Top.rotation;

            //rotate root object only
            angle = Mathf.Rad2Deg * Mathf.Asin(Vector3.Dot(Input, Vector3.right));
			float sign = Input.x >= 0 ? -1 : 1;
			if (Input.y < 0){
				angle = sign * 90 + (sign * 90 - angle);
            }

            // The Slerp starts from Base.rotation each frame with t = Time.deltaTime, so Root
            // covers only that fraction of the turn.
            Root.rotation = Quaternion.Slerp(Base.rotation, Quaternion.Euler(Top.rotation.eulerAngles + Vector3.up * angle), Time.deltaTime);

            // Writing back Top's saved world rotation keeps Top pointing the same way after Root
            // turns.
            Top.rotation = OriginalRot;

        }

        // Rotation stops on any frame where OnInput did not fire before LateUpdate.
        Input = Vector3.zero;

    }

    void OnFiringStart()
    {
		foreach (Animator _FiringAnimator in _FiringAnimators)
        {
            _FiringAnimator.enabled = true;
		}
    }

    void OnFiringStop()
    {
		foreach (Animator _FiringAnimator in _FiringAnimators)
        {
            _FiringAnimator.enabled = false;
        }
    }

	private void PlayWalkSound(){
		soundmanager.Play (Tank3DSoundManager.Sound.Walk);
	}

}
