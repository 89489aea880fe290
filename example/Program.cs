// The example host: it does the Unity player's part for the game's scripts on the engine stand-in.
// It registers the build list, builds each scene out of the scripts in src/, wired as the scripts
// expect, loads "ManuScene" and runs frames while a player types commands (see README.md).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Program
{
	/// <summary>
	/// Register must come first, since LoadLevel looks the name up in the build list and only
	/// prints an error if it is missing. LoadLevel merely queues the index, so the Frame after it
	/// builds the menu, wakes its objects and sends Start before the first command is read.
	/// </summary>
	public static void Main()
	{
		Register();
		Application.LoadLevel("ManuScene");
		Host.Frame();
		string line;
		// The loop ends at end of input, where ReadLine gives null, or on a line that trims to
		// quit. A command that throws, such as one missing a word or with a non-numeric wait
		// count, has its message printed and the loop goes on.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try { Do(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}

	/// <summary>Runs one typed command: wait N, click OBJECT METHOD, key NAME, touch A B or show.</summary>
	public static void Do(string line)
	{
		// Runs of spaces yield no empty words, so a blank line returns at once.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait":
				// Each frame advances scaled time by Time.timeScale/60 seconds, so wait 60 is one
				// second at scale 1; a count of zero or less runs no frame.
				for (int i = int.Parse(w[1]); i > 0; i--) Host.Frame();
				break;
			case "click":
				var g = Find(w[1]);
				// Find gives null for a missing or inactive object, so nothing is sent then. The
				// frame after the message lets what it queued, such as a level load or a destroy,
				// take effect.
				if (g) { g.SendMessage(w[2]); Host.Frame(); }
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(w[1], out key)) { Console.WriteLine("no such key: " + w[1]); break; }
				// The key reads as down during this one frame only, since Frame clears it after
				// LateUpdate.
				Host.Press(key);
				Host.Frame();
				break;
			case "touch":
				GameObject a = Find(w[1]), b = Find(w[2]);
				if (a && b) { Host.Touch(a, b); Host.Frame(); }
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("no such command: " + w[0]);
				break;
		}
	}

	/// <summary>
	/// Only active objects still in the scene are found, so prefabs and objects under an inactive
	/// parent give null.
	/// </summary>
	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (!g) Console.WriteLine("no such active object: " + name);
		return g;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale
			+ ", volume " + AudioListener.volume + ", opl " + PlayerPrefs.GetInt("opl"));
		foreach (var g in GameObject.FindObjectsOfType<GameObject>())
		{
			Text text = g.GetComponent<Text>();
			Animation anim = g.GetComponent<Animation>();
			Console.WriteLine("  " + g.name + " " + g.transform.position + (text ? " text " + text.text : "") + (anim ? " plays " + anim.playing : ""));
		}
	}

	/// <summary>The build list: "ManuScene", then "Level1" … "Level30", all of one layout.</summary>
	public static void Register()
	{
		// ManuScene takes build index 0 and LevelN index N, so Level7 is index 7. Every level is
		// built by the same method, so levels differ only in name and index.
		SceneManager.buildList.Add(("ManuScene", ManuScene));
		for (int i = 1; i <= 30; i++) SceneManager.buildList.Add(("Level" + i, Level));
	}

	/// <summary>
	/// This runs while a scene is being built, so the SetActive here wakes nothing; Host.Load wakes
	/// every scene object once the build returns.
	/// </summary>
	static GameObject Make(string name, bool active = true, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.SetActive(active);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// The collider's isTrigger decides whether Host.Touch sends OnTriggerEnter or
	/// OnCollisionEnter.
	/// </summary>
	static GameObject Solid(string name, Vector3 position, string tag = "Untagged", bool trigger = false, bool active = true)
	{
		var g = Make(name, active, null, tag);
		g.transform.position = position;
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	/// <summary>Sets a private [SerializeField] field, as a scene would.</summary>
	public static void Set(object script, string field, object value)
	{
		// GetField finds only a field declared on the script's own class. A wrong name leaves it
		// null and the call throws, and so does a value of the wrong type.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
	}

	static void ManuScene()
	{
		var ad = Make("AdmobMIRETRAInterstitialObject");
		ad.AddComponent<AdmobMIRETRA_Interstitial>();
		ad.AddComponent<Forever>();

		var menu = Make("Menu").AddComponent<ManuSceneScript>();
		menu.menu = Make("MainMenu", false);
		menu.Cam = Make("Cam");
		menu.Cam.transform.position = new Vector3(0, 2, -8);
		menu.Cam.AddComponent<RotateRound>().baseobject = Make("Showroom").transform;
		menu.LevelsMode = Make("LevelsMode", false);
		var modes = menu.LevelsMode.transform;
		menu.Scenemode = Make("Scenemode", true, modes);
		menu.Lvlscen1 = Make("Lvlscen1", false, modes);
		menu.lvlscen2 = Make("lvlscen2", false, modes);
		menu.levlscene3 = Make("levlscene3", false, modes);
		Make("loading", false, modes);
		var pages = new[] { menu.Lvlscen1, menu.lvlscen2, menu.levlscene3 };
		var levels = menu.LevelsMode.AddComponent<LevelsScript>();
		levels.levels = new GameObject[30];
		// Lock1–Lock10 go under Lvlscen1, Lock11–Lock20 under lvlscen2 and Lock21–Lock30 under
		// levlscene3, since i/10 is 0, 1 or 2; for example, i=29 puts Lock30 on the third page.
		for (int i = 0; i < 30; i++) levels.levels[i] = Make("Lock" + (i + 1), true, pages[i / 10].transform);

		// The splash: the logo gives way to the main menu after a second.
		Make("Splash").AddComponent<TimedObjectActivator>().entries.entries = new[] {
			new TimedObjectActivator.Entry { target = Make("Logo"), action = TimedObjectActivator.Action.Deactivate, delay = 1 },
			new TimedObjectActivator.Entry { target = menu.menu, action = TimedObjectActivator.Action.Activate, delay = 1 },
		};
	}

	static void Level()
	{
		var game = Make("Game");
		var states = game.AddComponent<GAMEStates>();
		game.AddComponent<ButtonsRaycasting>();
		var timer = game.AddComponent<timerscript>();
		timer.timetext = Make("Timer").AddComponent<Text>();
		timer.time = 60;
		states.failed = Make("failed", false);
		states.pause = Make("pause", false);
		states.complete = Make("complete", false);
		states.loading = Make("loading", false);
		states.butttons = Make("butttons");
		states.btn = Make("btn");

		var car = Solid("Car", new Vector3(0, 0, 0), "Player");
		car.AddComponent<Rigidbody>();
		var camPass = Make("CamPass", false, car.transform);
		var driving = car.AddComponent<CollisionCar>();
		driving.states = states;
		Solid("Col", new Vector3(0, 0, 20), "Col", true);
		// Point2 starts inactive, so touch Car Point2 finds nothing until a script activates it;
		// the tests expect touching Col to do that.
		driving.point2 = Solid("Point2", new Vector3(0, 0, 60), "Point2", true, false);
		Solid("Wall", new Vector3(10, 0, 30), "Destroy", true);
		var walk = new RuntimeAnimatorController { name = "walk" };
		var civilians = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			civilians[i] = Solid("Civilian" + (i + 1), new Vector3(4 * i - 4, 0, 8));
			var move = civilians[i].AddComponent<MoveTowrds>();
			// Being disabled, it gets neither Start nor Update from Host.Frame until a script
			// enables it.
			move.enabled = false;
			move.target = car.transform;
			move.speed = 1.5f;
			move.walk = civilians[i].AddComponent<Animator>();
			move.anim = walk;
			move.campass = camPass;
		}
		driving.civilian = civilians[0];
		driving.civilaiv2 = civilians[1];
		driving.civilian3 = civilians[2];

		var camera = Make("Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		var follow = camera.AddComponent<SmoothFollow>();
		// These SmoothFollow fields are private, so they are set by reflection.
		Set(follow, "target", car.transform);
		Set(follow, "rotationDamping", 3f);
		Set(follow, "heightDamping", 2f);

		var tractor = Solid("Tractor", new Vector3(30, 0, 0));
		tractor.AddComponent<Rigidbody>();
		tractor.AddComponent<CollisionTractor>().states = states;

		// Taken out of the scene, these can't be found and get no frames. Instantiate clones them
		// back in with (Clone) added to the name.
		var ragdoll = Host.Prefab(new GameObject("Ragdoll"));
		var blood = Host.Prefab(new GameObject("Blood"));
		Set(blood.AddComponent<TimedObjectDestructor>(), "m_TimeOut", 3f);
		var cow = Solid("Cow", new Vector3(-30, 0, 0)).AddComponent<Cowcontol>();
		cow.anim = cow.gameObject.AddComponent<Animation>();
		cow.blood = blood;
		cow.ragdoll = ragdoll;
		var ram = Solid("Ram", new Vector3(-40, 0, 0)).AddComponent<Cowcontol1>();
		ram.anim = ram.gameObject.AddComponent<Animation>();
		ram.ragdoll = ragdoll;
		Solid("Wolf1", new Vector3(-30, 0, 3), "Enemy");
		Solid("Wolf2", new Vector3(-40, 0, 3), "Enemy");
	}
}
