// Stands in for Unity's engine services (time, input, scenes, physics, resources, prefs) and runs the player loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here, whereas Unity reports the real display or window size.
		/// </summary>
		public static int width => 1080;
		public static int height => 640;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)PlayerLoop.clock;
		public static float timeSinceLevelLoad => (float)(PlayerLoop.clock - PlayerLoop.levelStart);
	}

	public static class Input
	{
		internal static Vector2 position;
		internal static bool held, wasHeld, moved;
		internal static KeyCode keyUp;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition => new Vector3(position.x, Screen.height - position.y, 0);
		/// <summary>
		/// The accelerometer always reads zero in this stub.
		/// </summary>
		public static Vector3 acceleration => Vector3.zero;
		/// <summary>
		/// The mouse pointer doubles as a single touch here, while Unity reports touches separately
		/// from the mouse.
		/// </summary>
		public static int touchCount => held || wasHeld ? 1 : 0;

		public static bool GetMouseButtonDown(int button) => held && !wasHeld;
		/// <summary>
		/// The button index is ignored: every button reads as the one pointer.
		/// </summary>
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonUp(int button) => !held && wasHeld;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		public static Touch GetTouch(int index)
		{
			var phase = GetMouseButtonDown(0) ? TouchPhase.Began : GetMouseButtonUp(0) ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { phase = phase, position = mousePosition };
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// The platform is always LinuxPlayer, whatever machine runs the stub.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			PlayerLoop.pendingLevel = name;
		}

		public static void OpenURL(string url) => PlayerLoop.openURL(url);
		/// <summary>
		/// Quit only calls the host's hook, unlike Unity, where it ends the player.
		/// </summary>
		public static void Quit() => PlayerLoop.quit();
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The ground plane at y = 0 is all there is to hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit { distance = origin.y / -d.y, normal = Vector3.up };
			hitInfo.point = origin + d * hitInfo.distance;
			return d.y < 0 && origin.y >= 0 && hitInfo.distance <= maxDistance;
		}

		/// <summary>
		/// SphereCast never hits anything in this stub.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));

		/// <summary>
		/// The type argument is ignored: the file extension alone decides what comes back.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
			{
				byte[] png = File.ReadAllBytes(file + ".png");
				return new Texture2D { name = path, width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
			}
			if (File.Exists(file + ".ttf"))
			{
				return new Font { name = path };
			}
			if (File.Exists(file + ".wav"))
			{
				return new AudioClip { name = path };
			}
			if (File.Exists(file + ".prefab"))
			{
				// A prefab loads as a bare GameObject with only a Transform. Nothing is read from
				// the file, unlike Unity, which loads the saved object.
				var prefab = new GameObject(path);
				PlayerLoop.objects.Remove(prefab);
				return prefab;
			}
			return null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory for the process, whereas Unity writes them to persistent
		/// storage.
		/// </summary>
		internal static SortedDictionary<string, object> store = new SortedDictionary<string, object>();

		public static bool HasKey(string key) => store.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => store[key] = value;
		public static void SetString(string key, string value) => store[key] = value;
		public static void DeleteAll() => store.Clear();
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's side of the stand-in: scenes, frames, input and what the last frame drew.
	public static class PlayerLoop
	{
		public const float fixedDeltaTime = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Action<string> openURL = url => { };
		public static Action quit = () => { };
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		internal static double clock, levelStart, fixedClock;
		static List<(MonoBehaviour owner, IEnumerator routine, double due)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
		static HashSet<(Rigidbody, SphereCollider)> overlaps = new HashSet<(Rigidbody, SphereCollider)>();

		public static IDictionary<string, object> prefs => PlayerPrefs.store;

		// A new run of the game: nothing kept from an earlier one but PlayerPrefs.
		public static void Start(string scene)
		{
			objects.Clear();
			waiting.Clear();
			clock = fixedClock = 0;
			Time.timeScale = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.held = Input.wasHeld = false;
			Input.axes.Clear();
			Application.LoadLevel(scene);
			LoadPending();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)MathF.Round(seconds * 60); n > 0; n--)
			{
				Frame();
			}
		}

		// The pointer at (x, y), counted from the top left, held down or not, for one frame.
		public static void Pointer(float x, float y, bool down)
		{
			Input.moved = Input.position.x != x || Input.position.y != y;
			Input.position = new Vector2(x, y);
			Input.held = down;
			Frame();
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		public static void Axis(string axisName, float value)
		{
			Input.axes[axisName] = value;
		}

		public static void Suspend()
		{
			Send(Behaviours(), "OnApplicationPause", true);
			Send(Behaviours(), "OnApplicationPause", false);
		}

		public static void Frame()
		{
			double dt = Time.timeScale / 60.0;
			clock += dt;
			Time.deltaTime = fixedDeltaTime;
			while (fixedClock + fixedDeltaTime <= clock + 1e-9)
			{
				fixedClock += fixedDeltaTime;
				Send(Behaviours(), "FixedUpdate");
				Simulate();
			}
			Time.deltaTime = (float)dt;
			Send(Behaviours(), "Update");
			foreach (var entry in waiting.ToList())
			{
				if (entry.due <= clock && waiting.Remove(entry) && entry.owner)
				{
					Schedule(entry.owner, entry.routine, 0);
				}
			}
			GUI.matrix = Matrix4x4.identity;
			GUI.color = Color.white;
			GUI.enabled = true;
			drawn.Clear();
			Send(Behaviours(), "OnGUI");
			Input.wasHeld = Input.held;
			Input.moved = false;
			Input.keyUp = KeyCode.None;
			LoadPending();
		}

		// Runs a coroutine up to its next wait.
		internal static void Schedule(MonoBehaviour owner, IEnumerator routine, float delay)
		{
			if (delay > 0)
			{
				waiting.Add((owner, routine, clock + delay));
			}
			else if (routine.MoveNext())
			{
				waiting.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static IEnumerator Call(MonoBehaviour owner, string methodName)
		{
			owner.GetType().GetMethod(methodName).Invoke(owner, null);
			yield break;
		}

		static void LoadPending()
		{
			while (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				foreach (var o in objects.Where(o => !Kept(o.transform)))
				{
					o.destroyed = true;
				}
				objects.RemoveAll(o => o.destroyed);
				overlaps.Clear();
				var before = Behaviours();
				Application.loadedLevelName = name;
				levelStart = clock;
				scenes[name]();
				var fresh = Behaviours().Except(before).ToList();
				Send(fresh, "Awake");
				Send(fresh, "Main");
				Send(fresh, "Start");
			}
		}

		static bool Kept(Transform t) => t != null && (t.gameObject.kept || Kept(t.parent));

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		// Sends a message by name, as Unity does; a message that returns IEnumerator runs as a coroutine.
		static void Send(IEnumerable<MonoBehaviour> receivers, string message, params object[] args)
		{
			foreach (var b in receivers)
			{
				var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (b && method != null && method.GetParameters().Length == args.Length && method.Invoke(b, args) is IEnumerator routine)
				{
					Schedule(b, routine, 0);
				}
			}
		}

		// Rigidbodies move by their velocity under gravity, rest on the ground, and meet sphere triggers.
		static void Simulate()
		{
			var triggers = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null && c.isTrigger).ToList();
			foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
			{
				float radius = body.GetComponent<SphereCollider>()?.radius ?? 0;
				body.velocity += Physics.gravity * fixedDeltaTime;
				Vector3 p = body.position + body.velocity * fixedDeltaTime;
				if (p.y < radius)
				{
					p.y = radius;
					body.velocity = new Vector3(body.velocity.x, MathF.Max(body.velocity.y, 0), body.velocity.z);
				}
				body.position = p;
				overlaps.RemoveWhere(k => k.Item1 == body && !triggers.Contains(k.Item2));
				foreach (var trigger in triggers)
				{
					bool inside = (trigger.transform.position - body.position).magnitude < radius + trigger.radius;
					if (inside ? overlaps.Add((body, trigger)) : overlaps.Remove((body, trigger)))
					{
						Send(body.gameObject.components.OfType<MonoBehaviour>().ToList(), inside ? "OnTriggerEnter" : "OnTriggerExit", trigger);
					}
				}
			}
		}
	}
}
