using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game from startup through the example's scenes and plays it as a player does.
static class Game
{
	/// <summary>
	/// URLs the game would open and quit calls are recorded here, so tests can check them without
	/// leaving the process.
	/// </summary>
	public static List<string> opened = new List<string>();
	public static int quits;

	static Game()
	{
		Scenes.Register();
		PlayerLoop.openURL = opened.Add;
		PlayerLoop.quit = () => quits++;
	}

	// A new run of the app over the prefs given, or over those the last run left.
	public static void Start(params (string key, object value)[] prefs)
	{
		// Prefs given are written straight into the store, so each keeps the type passed, an int
		// or a comma-separated string.
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in prefs)
		{
			PlayerLoop.prefs[key] = value;
		}
		Restart();
	}

	public static void Restart(int seed = 1)
	{
		// This static would otherwise carry over from the previous run.
		mainMenu.playerCharObj = null;
		opened.Clear();
		quits = 0;
		// A fixed seed makes random choices at startup, such as the rating prompt, repeat from run
		// to run.
		UnityEngine.Random.InitState(seed);
		PlayerLoop.Start("startup");
		Wait(1);
	}

	public static string Scene => Application.loadedLevelName;
	public static IEnumerable<GUIDrawn> Drawn(string text) => PlayerLoop.drawn.Where(d => d.text == text);
	public static bool Shows(string text) => Drawn(text).Any();
	public static string Text(Func<string, bool> match) => PlayerLoop.drawn.Select(d => d.text).FirstOrDefault(t => t != null && match(t));
	public static int Pref(string key) => PlayerPrefs.GetInt(key);
	public static string Prefs(string key) => PlayerPrefs.GetString(key);
	public static void Wait(float seconds) => PlayerLoop.Run(seconds);
	public static void Escape(float wait = 1)
	{
		PlayerLoop.KeyUp(KeyCode.Escape);
		Wait(wait);
	}

	public static void Tap(float x, float y, float wait = 1)
	{
		PlayerLoop.Pointer(x, y, true);
		PlayerLoop.Pointer(x, y, false);
		Wait(wait);
	}

	public static void Click(string text, int index = 0, float wait = 1)
	{
		// index picks among equal labels, such as the several "levelBtn_n". ElementAt throws if
		// fewer are drawn.
		Rect r = Drawn(text).ElementAt(index).rect;
		Tap(r.x + r.width / 2, r.y + r.height / 2, wait);
	}

	public static void Drag(float x0, float y0, float x1, float y1)
	{
		// No wait here; callers wait as their step needs.
		PlayerLoop.Pointer(x0, y0, true);
		PlayerLoop.Pointer(x1, y1, true);
		PlayerLoop.Pointer(x1, y1, false);
	}

	// Into a hole from the main menu: a course in Championship, or a course and a hole in Timed Mode.
	public static void Championship(int course)
	{
		Click("Championship");
		Click("levelBtn_n", course);
	}

	public static void Timed(int course, int hole)
	{
		Click("Timed Mode");
		Click("levelBtn_n", course);
		Click("" + (hole + 1));
	}

	public static GameObject Ball => GameObject.Find("ball");
	public static Vector3 Velocity => Ball.GetComponent<Rigidbody>().velocity;
	public static Vector3 BallAt => Ball.transform.position;
	public static float Yaw => GameObject.Find("player").transform.rotation.eulerAngles.y;

	// Power Flick, the default control: press at the top of the meter, pull down, flick back up.
	public static void Flick(float power, float wait = 2, float x = 990)
	{
		PlayerLoop.Pointer(x, 150, true);
		// Power 0..1 maps to 426 pixels below y 162. For example, 0.3 gives 162+127.8=289.8.
		PlayerLoop.Pointer(x, 162 + power * 426, true);
		PlayerLoop.Pointer(x, 150, true);
		PlayerLoop.Pointer(x, 150, false);
		Wait(wait);
	}

	// Teed where it stands, then struck in the direction given, strong enough to pass the cup on a straight line.
	public static void Shoot(float yaw = 0, float power = 0.3f, float wait = 2)
	{
		Aim(yaw);
		Flick(power, wait);
	}

	public static void Aim(float yaw)
	{
		// The tee must be confirmed before the player can turn.
		if (Shows("2x/okBtn"))
		{
			Click("2x/okBtn", 0, 0.5f);
		}
		PlayerLoop.Axis("Horizontal", 1);
		// The difference is wrapped into -180..180, so 359 and 1 count as 2 degrees apart. Turning
		// goes one frame at a time until within 0.3.
		while (Math.Abs(Mathf.Repeat(Yaw - yaw + 180, 360) - 180) > 0.3f)
		{
			PlayerLoop.Frame();
		}
		PlayerLoop.Axis("Horizontal", 0);
	}
}
