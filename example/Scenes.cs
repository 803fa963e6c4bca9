// What each scene holds: the host's part of the Unity scenes, built as the README lays them out.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		PlayerLoop.scenes["startup"] = buildStartup;
		PlayerLoop.scenes["mainMenu"] = buildMainMenu;
		// Holes "1" up to TOTAL_LEVELS become scene names, and every one is built by the same
		// buildHole.
		for (int hole = 1; hole <= mainMenu.TOTAL_LEVELS; hole++)
		{
			PlayerLoop.scenes["" + hole] = buildHole;
		}
	}

	static void buildStartup()
	{
		var player = new GameObject("player");
		// The player object gets girl and boy children, each with an Animation component.
		foreach (string name in new[]{"girl", "boy"})
		{
			var child = new GameObject(name);
			child.transform.parent = player.transform;
			child.AddComponent<Animation>();
		}
		new GameObject("startup").AddComponent<startup>();
	}

	static void buildMainMenu()
	{
		new GameObject("camParent");
		new GameObject("music").AddComponent<AudioSource>();
		var menu = new GameObject("mainMenu");
		menu.AddComponent<mainMenu>();
		menu.AddComponent<AudioSource>();
	}

	static void buildHole()
	{
		var ball = new GameObject("ball");
		// The ball's radius of 0.5 and height of 0.5 put it resting on the y = 0 ground. Simulate
		// clamps a body's height to its collider radius.
		ball.transform.position = new Vector3(0, 0.5f, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>().radius = 0.5f;
		ball.AddComponent<AudioSource>();
		var script = ball.AddComponent<ballScript>();
		script.levelHasDoor = true;
		script.levelDoorCount = 1;
		// The MainCamera tag is what lets Camera.main find this camera.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("music").AddComponent<AudioSource>();
		new GameObject("ballShadow");
		new GameObject("ting-arrow");
		// One Material is given, so the materials array is not empty.
		new GameObject("meter4power").AddComponent<Renderer>().materials = new[]{new Material()};
		var cup = new Vector3(0, 0, 30);
		var endHoleGroup = new GameObject("endHoleGroup");
		endHoleGroup.transform.position = cup;
		var flag = new GameObject("flag");
		flag.transform.parent = endHoleGroup.transform;
		flag.transform.position = cup;
		// A trigger fires when the centres are closer than the two radii combined. For the 0.5
		// ball, that is within 2 of the cup for the hole triggers and within 8.5 for
		// flagLiftTrigger. So flagLiftTrigger is entered first on the way in.
		addTrigger("holeStopTrigger", cup, 1.5f);
		addTrigger("holeTrigger", cup, 1.5f);
		addTrigger("flagLiftTrigger", cup, 8);
		// The water and out zones sit 15 to either side of the cup. The ball meets them when its
		// centre is within 6.5 of their centres.
		addTrigger("waterTrigger", new Vector3(15, 0, 30), 6);
		addTrigger("outTrigger", new Vector3(-15, 0, 30), 6);
		// The door trigger lies behind the start. From the ball at (0, 0.5, 0) it is about 15
		// away, well outside its 2.5 reach, so it does not fire at load.
		addTrigger("doorTrigger", new Vector3(0, 0, -15), 2).tag = "doorTriggerTag";
		new GameObject("door").AddComponent<Animation>();
		new GameObject("light");
	}

	/// <summary>
	/// The trigger is returned so a caller can set more on it, such as its tag.
	/// </summary>
	static GameObject addTrigger(string name, Vector3 position, float radius)
	{
		var trigger = new GameObject(name);
		trigger.transform.position = position;
		var sphere = trigger.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = true;
		return trigger;
	}
}
