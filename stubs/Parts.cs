// Stand-in for the Unity engine's (UnityEngine) physics, audio, animation and camera components.
// Colliders are spheres; bodies move by their velocity, with no gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;
	internal virtual float size => 0.5f;
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
	internal override float size => radius;
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public bool isKinematic;
	public void AddForce(Vector3 force) => velocity += force * 0.02f;	// one physics step of a body of mass 1
	/// <summary>
	/// A body counts as asleep here only at exactly zero velocity, unlike Unity, which lets a body
	/// sleep once its motion stays below a small threshold.
	/// </summary>
	public bool IsSleeping() => velocity.magnitude == 0;
	public void WakeUp() {}
}

public class Collision {
	public GameObject gameObject;
	public Collider collider;
	public Vector3 relativeVelocity;
}

public static class Physics {
	static HashSet<(Collider, Collider)> touching = new();

	static List<Collider> Live() => Engine.Active<Collider>().Where(c => c.enabled).ToList();

	public static Collider[] OverlapSphere(Vector3 position, float radius) =>
		Live().Where(c => Vector3.Distance(c.transform.position, position) < radius + c.size).ToArray();

	// Moves the bodies, then tells both objects of each pair that has begun or stopped touching.
	internal static void Step() {
		foreach (var b in Engine.Active<Rigidbody>())
			if (!b.isKinematic) b.transform.position += b.velocity * Time.deltaTime;
		var all = Live();
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < all.Count; i++)
			for (int j = i + 1; j < all.Count; j++) {
				Collider a = all[i], b = all[j];
				if (Vector3.Distance(a.transform.position, b.transform.position) >= a.size + b.size) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				// Enter messages go out here even when neither object has a Rigidbody, unlike
				// Unity, which needs one on either side; solid pairs are not pushed apart and
				// never get OnCollisionExit.
				if (a.isTrigger || b.isTrigger) {
					a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				} else {
					var v = Velocity(a) - Velocity(b);
					a.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b, relativeVelocity = v }, SendMessageOptions.DontRequireReceiver);
					b.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a, relativeVelocity = -v }, SendMessageOptions.DontRequireReceiver);
				}
			}
		foreach (var (a, b) in touching)
			if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger)) {
				a.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
			}
		touching = now;
	}

	static Vector3 Velocity(Collider c) => c.GetComponent<Rigidbody>()?.velocity ?? Vector3.zero;
}

public class AudioClip : Object {
	public float length;
	public AudioClip(string name, float length) { this.name = name; this.length = length; }
}

// Plays in real time, whatever Time.timeScale is. A non-looping clip stops once its length has played.
public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop;
	bool on;
	float at, from;
	float Now => on ? at + Time.realtimeSinceStartup - from : at;
	public bool isPlaying => on && clip != null && (loop || Now < clip.length);
	public void Play() {
		if (on) at = 0;
		from = Time.realtimeSinceStartup;
		on = true;
		Engine.Say("music: " + clip?.name);
	}
	public void Pause() {
		at = Now;
		on = false;
		Engine.Say("music paused: " + clip?.name);
	}
	public void Stop() {
		at = 0;
		on = false;
		Engine.Say("music stopped: " + clip?.name);
	}
	public void PlayOneShot(AudioClip clip) => Engine.Say("sound: " + clip?.name);
}

public class Animation : Behaviour {
	public void Play(string animation) => Engine.Say("animation: " + name + " " + animation);
}

public class Animator : Behaviour {
	readonly Dictionary<string, object> parameters = new();
	public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
	public void SetBool(string name, bool value) => parameters[name] = value;
	public void SetFloat(string name, float value) => parameters[name] = value;
}

public class LineRenderer : Component {}

public class ParticleSystem : Component {
	public bool enableEmission = true;
}

public static class Screen {
	public static int width = 960, height = 640;
}

public class Camera : Behaviour {
	public bool orthographic = true;
	public float orthographicSize = 5;
	public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
		.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
	/// <summary>
	/// This always maps as an orthographic camera facing along z, ignoring orthographic and the
	/// camera's rotation, unlike Unity, which also handles perspective and rotated cameras.
	/// </summary>
	public Vector3 ScreenToWorldPoint(Vector3 p) {
		var c = transform.position;
		float h = orthographicSize, w = h * Screen.width / Screen.height;
		return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
	}
}
}
