// Stand-in for the Unity engine: game objects and the parts the scripts use; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>The shortcuts that objects and their parts share: each is null where the object lacks that part.</summary>
	public abstract class Object {
		public abstract GameObject gameObject { get; }
		public Transform transform => gameObject.Get<Transform>();
		public Rigidbody rigidbody => gameObject.Get<Rigidbody>();
		public Renderer renderer => gameObject.Get<Renderer>();
		public Collider collider => gameObject.Get<Collider>();
		public GUIText guiText => gameObject.Get<GUIText>();
		public GUITexture guiTexture => gameObject.Get<GUITexture>();
		public ParticleSystem particleSystem => gameObject.Get<ParticleSystem>();
		public AudioSource audio => gameObject.Get<AudioSource>();
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public List<Component> parts = new List<Component>();
		public override GameObject gameObject => this;

		/// <summary>Puts the new object in the scene being loaded.</summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T part = new T { owner = this };
			parts.Add(part);
			return part;
		}

		internal T Get<T>() where T : Component => (T)parts.Find(p => p is T);

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
	}

	public class Component : Object {
		internal GameObject owner;
		public override GameObject gameObject => owner;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	}

	/// <summary>Plain physics: no gravity and no contacts; forces act for one step.</summary>
	public class Rigidbody : Component {
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, force;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector3 f) => force = force + f;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		internal void Step(float dt) {
			velocity = (velocity + force * (dt / mass)) * Math.Max(0, 1 - drag * dt);
			position = position + velocity * dt;
			force = new Vector3();
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material("default");
	}

	/// <summary>A box of edge size around its object, used as a trigger.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public float size = 1;

		internal bool Overlaps(Collider o) {
			Vector3 a = transform.position, b = o.transform.position;
			float r = (size + o.size) / 2;
			return Math.Abs(a.x - b.x) < r && Math.Abs(a.y - b.y) < r && Math.Abs(a.z - b.z) < r;
		}
	}

	public class Material {
		public string name;
		public Color color;
		public Material(string name) { this.name = name; }
	}

	public class GUIText : Component {
		public string text = "";
		public bool enabled = true;
		public Material material = new Material("font");
	}

	public class GUITexture : Component {
		/// <summary>The texture's rect in pixels from the screen's bottom-left.</summary>
		public Rect pixelInset;
		public bool HitTest(Vector3 point) => pixelInset.Contains(point);
	}

	public class ParticleSystem : Component {
		public bool isPlaying, enableEmission = true;
		public void Play() => isPlaying = true;
	}

	public class AudioSource : Component {
		public AudioClip lastSound;
		public void PlayOneShot(AudioClip clip) => lastSound = clip;
	}

	public class AudioClip {
		public string name;
		public AudioClip(string name) { this.name = name; }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
