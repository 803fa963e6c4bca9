// Stands in for Unity's objects and components. Nothing is rendered or heard: components keep their values.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
		public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only GameObjects can be copied. Components are shallow member copies, and children are
		/// not copied. Unity also calls Awake on the copy, which this stub does not.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destruction is immediate here, while Unity defers it to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			PlayerLoop.objects.RemoveAll(o => o.destroyed);
		}

		/// <summary>
		/// Passing a Component throws a cast error here, whereas Unity applies DontDestroyOnLoad to
		/// the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();

		public void SetActive(bool value)
		{
			// Only the flag changes here. Unity would also send OnEnable or OnDisable to the
			// object's behaviours.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Finds an active object by name, or by a path of names from a parent down ("a/b").
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (var o in PlayerLoop.objects)
			{
				Transform t = o.transform;
				int i = path.Length - 1;
				while (t != null && i >= 0 && t.name == path[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0 && o.activeInHierarchy)
				{
					return o;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Positions are world positions that parent links do not affect, so moving a parent leaves
		/// its children in place, unlike Unity.
		/// </summary>
		public Transform parent;

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 up
		{
			get => rotation * Vector3.up;
			set => rotation = Quaternion.AngleAxis(Vector3.Angle(Vector3.up, value), Vector3.Cross(Vector3.up, value));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.Schedule(this, PlayerLoop.Call(this, methodName), time);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Schedule(this, routine, 0);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		public void AddForce(Vector3 force)
		{
			velocity += force * PlayerLoop.fixedDeltaTime;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float fieldOfView = 60;

		public static Camera main => PlayerLoop.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault();

		// Screen pixels from the bottom left; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + p.x / p.z * focal, Screen.height / 2f + p.y / p.z * focal, p.z);
		}
	}

	public enum QueueMode
	{
		CompleteOthers,
		PlayNow
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public class AnimationState
	{
		public string name;
		public float normalizedTime;
	}

	// The clips are blank placeholders of no length: each is done as soon as it starts.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				var state = states.Find(s => s.name == name);
				if (state == null)
				{
					state = new AnimationState { name = name };
					states.Add(state);
				}
				return state;
			}
		}

		public IEnumerator GetEnumerator() => states.GetEnumerator();
		public bool IsPlaying(string name) => false;
		public void Play(string animation, PlayMode mode = PlayMode.StopSameLayer) => _ = this[animation];
		public void PlayQueued(string animation, QueueMode queue, PlayMode mode) => Play(animation);
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue) => Play(animation);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			// Once set, isPlaying is never cleared by the stub, and PlayOneShot does nothing.
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}
}
