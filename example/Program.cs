// Plays the host: builds the scenes, starts the game at startup and runs the typed commands of the README.
using System.Globalization;
using UnityEngine;

Scenes.Register();
// Each registered scene builder is wrapped so that every load prints "scene <name>" before it
// builds. The keys are copied first, so the loop does not enumerate the dictionary it writes to.
foreach (string name in PlayerLoop.scenes.Keys.ToList())
{
	// The old builder is captured before its entry is replaced. Each foreach pass has its own
	// name, so each wrapper prints its own scene.
	var build = PlayerLoop.scenes[name];
	PlayerLoop.scenes[name] = () =>
	{
		Console.WriteLine("scene " + name);
		build();
	};
}
bool quit = false;
PlayerLoop.openURL = url => Console.WriteLine("open " + url);
PlayerLoop.quit = () =>
{
	Console.WriteLine("quit");
	quit = true;
};
PlayerLoop.Start("startup");
// At 60 frames per second, this is one simulated second of frames before the first screen dump.
PlayerLoop.Run(1);
show();
string line;
// Input ends when the game calls the quit hook or when standard input runs out.
while (!quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words[0].StartsWith("#"))
	{
		continue;
	}
	// Numbers use the invariant culture, so "1.5" parses the same in every locale. A missing or
	// malformed word throws.
	float number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	switch (words[0])
	{
		case "click":
			// A click takes two frames at one point: press, then release. GUI.Button reports true
			// only in the release frame.
			PlayerLoop.Pointer(number(1), number(2), true);
			PlayerLoop.Pointer(number(1), number(2), false);
			break;
		case "press":
		case "drag":
			PlayerLoop.Pointer(number(1), number(2), true);
			break;
		case "release":
			PlayerLoop.Pointer(number(1), number(2), false);
			break;
		case "key":
			// The key command ignores its argument and always sends Escape.
			PlayerLoop.KeyUp(KeyCode.Escape);
			break;
		case "axis":
			// Any axis word other than "horizontal" sets Vertical.
			PlayerLoop.Axis(words[1] == "horizontal" ? "Horizontal" : "Vertical", number(2));
			break;
		case "wait":
			PlayerLoop.Run(number(1));
			break;
		case "suspend":
			PlayerLoop.Suspend();
			break;
		case "show":
			show();
			break;
		case "prefs":
			foreach (var pref in PlayerLoop.prefs)
			{
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
	}
}

void show()
{
	Console.WriteLine("screen " + Application.loadedLevelName);
	foreach (var element in PlayerLoop.drawn)
	{
		Console.WriteLine("  " + element);
	}
	foreach (var o in PlayerLoop.objects.Where(o => o.GetComponent<Rigidbody>() != null))
	{
		Console.WriteLine("  rigidbody " + o.name + " " + o.transform.position);
	}
}
