// the soldier Animator's "Anim" values
public enum Animations
{
	/// <summary>
	/// The Animator holds these as the integers 0 to 3, so the order matters.
	/// </summary>
	Idle,Walk,Run,ShootStanding
}
