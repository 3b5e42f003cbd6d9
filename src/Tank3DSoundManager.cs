using UnityEngine;

public class Tank3DSoundManager : MonoBehaviour {

	public enum Sound
	{
		TankFire,GunFire,Walk
	}

	// a clip a sound, in the order of Sound
	public AudioClip[] clips;

	public void Play (Sound sound) {
		AudioSource source = GetComponent<AudioSource> ();
		// Throws if clips has fewer entries than Sound; Scene fills one for each name.
		source.clip = clips [(int)sound];
		source.Play ();
	}
}
