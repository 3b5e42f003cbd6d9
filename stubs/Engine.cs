// Stand-in for the Unity engine (the scripts' host), not Unity's code: objects, components, transforms, the loop,
// and the parts that the scripts use: animation, sound, input, navigation in straight lines, sphere colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	internal bool destroyed;

	public static implicit operator bool (Object o) => o != null && !o.destroyed;

	/// <summary>
	/// Marks the object at once and takes only a GameObject; Unity accepts any Object and destroys
	/// at the end of the frame.
	/// </summary>
	public static void Destroy (GameObject o) { o.destroyed = true; }

	public static T FindObjectOfType<T> () where T : Object => Host.Live ().OfType<T> ().FirstOrDefault ();
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new ();
	bool active = true;

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Host.objects.Add (this);
	}

	internal bool live => active && !destroyed && (transform.parent == null || transform.parent.gameObject.live);
	public bool activeSelf => active;
	public void SetActive (bool value) { active = value; }
	public bool CompareTag (string value) => tag == value;
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public T AddComponent<T> () where T : Component, new () {
		// Unity calls Awake and OnEnable inside AddComponent; here OnEnable and Start wait for the
		// next Host.Play, and Awake is never called.
		T component = new T { gameObject = this };
		components.Add (component);
		return component;
	}

	// calls the method, private too, on each of its scripts
	public void SendMessage (string method, object value = null) {
		// A method no component has is skipped silently; Unity's default logs an error when no
		// receiver is found.
		foreach (Component c in components.ToArray ()) { c.Call (method, value == null ? null : new[] { value }); }
	}

	public static GameObject FindGameObjectWithTag (string tag) => Host.objects.FirstOrDefault (o => o.live && o.tag == tag);
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	/// <summary>
	/// Inactive children count here; Unity's default skips them.
	/// </summary>
	public T GetComponentInChildren<T> () => GetComponentsInChildren<T> ().FirstOrDefault ();
	public T[] GetComponentsInChildren<T> () => Tree (transform).SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
	public bool CompareTag (string tag) => gameObject.CompareTag (tag);

	public T GetComponentInParent<T> () =>
		GetComponent<T> () is T found ? found : transform.parent == null ? default : transform.parent.GetComponentInParent<T> ();

	static IEnumerable<Transform> Tree (Transform t) => t.children.SelectMany (Tree).Prepend (t);

	internal object Call (string method, params object[] args) =>
		GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
}

public class Behaviour : Component {
	bool on = true;
	internal bool started;

	public bool enabled {
		get => on;
		set {
			if (on != value && started) { Call (value ? "OnEnable" : "OnDisable"); }
			on = value;
		}
	}
}

public class MonoBehaviour : Behaviour {
	class Routine { public string name; public IEnumerator steps; public float wake; }
	readonly List<Routine> routines = new ();

	public Animation animation => GetComponent<Animation> ();
	public void StartCoroutine (IEnumerator steps) { StartCoroutine (null, steps); }
	public void StartCoroutine (string method) { StartCoroutine (method, (IEnumerator)Call (method)); }
	public void StopCoroutine (string method) { routines.RemoveAll (r => r.name == method); }

	void StartCoroutine (string name, IEnumerator steps) {
		Routine routine = new Routine { name = name, steps = steps };
		routines.Add (routine);
		Step (routine);
	}

	internal void Resume () {
		foreach (Routine r in routines.ToArray ()) {
			if (r.wake < Time.time) { Step (r); }
		}
	}

	// runs to the next yield: null waits a frame, WaitForSeconds its seconds
	void Step (Routine r) {
		if (!r.steps.MoveNext ()) { routines.Remove (r); }
		else { r.wake = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0); }
	}
}

public class Transform : Component {
	Vector3 localPosition;
	Quaternion localRotation = Quaternion.identity;
	Transform parentTransform;
	internal readonly List<Transform> children = new ();
	public Vector3 localScale = Vector3.one;

	// the child keeps its local place
	public Transform parent {
		get => parentTransform;
		// Unity's parent setter keeps the world place instead.
		set {
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
	}

	public Transform root => parent == null ? this : parent.root;

	public Vector3 position {
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
	}

	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
	}

	public Vector3 eulerAngles { get => rotation.eulerAngles; set { rotation = Quaternion.Euler (value); } }
	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 up => rotation * Vector3.up;
	public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	public void LookAt (Vector3 point) { rotation = Quaternion.LookRotation (point - position); }
	public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }
}

public static class Host {
	public static readonly List<GameObject> objects = new ();
	static HashSet<(Collider, Collider)> touching = new ();

	internal static Component[] Live () => objects.Where (o => o.live).SelectMany (o => o.components).ToArray ();

	// one frame: OnEnable and Start for new scripts, Update, coroutines, LateUpdate, triggers
	public static void Play (float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Behaviour[] scripts = Live ().OfType<Behaviour> ().ToArray ();
		foreach (Behaviour b in scripts) {
			if (!b.started && b.enabled && b.gameObject.live) { b.started = true; b.Call ("OnEnable"); b.Call ("Start"); }
		}
		Each (scripts, b => b.Call ("Update"));
		Each (scripts, b => (b as MonoBehaviour)?.Resume ());
		Each (scripts, b => b.Call ("LateUpdate"));

		// Triggers are found after LateUpdate here; Unity's physics step and its trigger messages
		// come before Update.
		Collider[] colliders = Live ().OfType<Collider> ().ToArray ();
		HashSet<(Collider, Collider)> now = new ();
		foreach (Collider a in colliders) {
			foreach (Collider b in colliders) {
				if (a != b && (a.isTrigger || b.isTrigger) && Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius) { now.Add ((a, b)); }
			}
		}
		foreach (var (a, b) in now) { a.gameObject.SendMessage (touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter", b); }
		foreach (var (a, b) in touching.Except (now)) { a.gameObject.SendMessage ("OnTriggerExit", b); }
		touching = now;
	}

	static void Each (Behaviour[] scripts, Action<Behaviour> act) {
		foreach (Behaviour b in scripts) {
			if (b.started && b.enabled && b.gameObject.live) { act (b); }
		}
	}

	public static void Clear () {
		objects.Clear ();
		touching.Clear ();
		Time.time = 0;
	}
}

public class Animator : Behaviour {
	readonly Dictionary<string, float> parameters = new ();

	public void SetFloat (string name, float value) { parameters [name] = value; }
	public void SetInteger (string name, int value) { parameters [name] = value; }
	public float GetFloat (string name) => parameters.GetValueOrDefault (name);
	public int GetInteger (string name) => (int)parameters.GetValueOrDefault (name);
}

public class AnimationClip : Object { }

public class Animation : Behaviour {
	readonly Dictionary<string, AnimationClip> clips = new ();
	string playing;

	public AnimationClip this [string name] => clips.GetValueOrDefault (name);
	public void AddClip (AnimationClip clip, string newName) { clips [newName] = clip; }
	public bool IsPlaying (string name) => playing == name;

	/// <summary>
	/// Any name is accepted; Unity plays nothing and returns false for a clip the Animation lacks.
	/// </summary>
	public void Play (string name) {
		playing = name;
		Console.WriteLine ($"{Time.time:F2}s {gameObject.name} plays clip {name}");
	}
}

// a blank placeholder
public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;

	public void Play () { Console.WriteLine ($"{Time.time:F2}s {gameObject.name} plays sound {clip.name}"); }
}

public static class Input {
	// axes, and buttons (1 while down), as the host sets them
	public static readonly Dictionary<string, float> values = new ();

	public static float GetAxis (string name) => values.GetValueOrDefault (name);
	public static bool GetButton (string name) => GetAxis (name) != 0;
}

public class NavMeshAgent : Behaviour {
	public float speed = 3.5f;
	Vector3? destination;

	public bool SetDestination (Vector3 target) {
		destination = target;
		// Always true with no navmesh; the Update below goes straight at full speed, with no
		// acceleration or stopping distance.
		return true;
	}

	void Update () {
		if (destination is Vector3 target) {
			Vector3 way = target - transform.position;
			transform.position += way * MathF.Min (1, speed * Time.deltaTime / way.magnitude);
		}
	}
}

// a sphere around its object's position
public class Collider : Component {
	public float radius = 0.5f;
	public bool isTrigger;
}

public struct RaycastHit {
	public Collider collider;
}

public static class Physics {
	// the nearest collider, not a trigger, that the ray enters ahead of its start
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
		hit = default;
		direction = direction.normalized;
		float nearest = float.MaxValue;
		foreach (Collider c in Host.Live ().OfType<Collider> ()) {
			Vector3 toCentre = c.transform.position - origin;
			float along = Vector3.Dot (toCentre, direction);
			float entry = along - MathF.Sqrt (c.radius * c.radius - Vector3.Dot (toCentre, toCentre) + along * along);
			// Unity's Raycast hits triggers by default; this one skips them.
			if (!c.isTrigger && entry > 0 && entry < nearest) {
				nearest = entry;
				hit.collider = c;
			}
		}
		return hit.collider != null;
	}
}

public static class Debug {
	// draws nothing: there is no renderer
	public static void DrawLine (Vector3 start, Vector3 end) { }
}

public class SerializeField : Attribute { }

public class WaitForSeconds {
	public readonly float seconds;

	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}
