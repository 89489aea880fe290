/*
 * Drives the game scripts through the example host. Each test loads scenes with Open, then types
 * commands into Program.Do through Play, which captures what is printed, or calls Host and script
 * members directly. It then asserts on which objects GameObject.Find sees (only active ones), on
 * component fields, Time.timeScale, AudioListener.volume and PlayerPrefs. Frame counts follow the
 * fixed step, so 60 frames make one scaled second. Engine state, static fields and PlayerPrefs
 * carry over from test to test, so each test sets the values it relies on.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// The engine stand-in keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// This runs once per process; Register appends to the build list on every call.
	/// </summary>
	static GameTests() { Program.Register(); }

	/// <summary>Starts as a new run does, from a fresh menu load, then loads the scene asked for.</summary>
	static void Open(string scene)
	{
		// The flag is static and would otherwise keep the value an earlier test left.
		GAMEStates.ispauseActive = false;
		foreach (var s in new[] { "ManuScene", scene })
		{
			// LoadLevel only queues the index; the Frame after it builds the scene, wakes it and
			// sends Start.
			Application.LoadLevel(s);
			Host.Frame();
		}
	}

	/// <summary>Types the player's commands into the example and returns what was printed.</summary>
	static string Play(params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		// The old writer is restored in finally even when a command throws; unlike Main, nothing
		// here catches, so the exception reaches the test.
		Console.SetOut(output);
		try { foreach (var c in commands) Program.Do(c); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Destroyed, inactive and prefab objects all read as not shown.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	static string Clip(string name) { return Get<Animation>(name).playing; }

	/// <summary>An object whose behaviour wakes when it is activated, once its fields are set.</summary>
	static T Inactive<T>(string name) where T : Component
	{
		var g = new GameObject(name);
		// The object is made inactive before AddComponent, so the Wake inside it returns early and
		// Awake waits for SetActive(true).
		g.SetActive(false);
		return g.AddComponent<T>();
	}

	[Fact]
	public void MenuNavigation()
	{
		Open("ManuScene");
		Time.timeScale = 0;
		// The menu is reopened with the time scale left at 0, and the load is expected to set it
		// back to 1.
		Open("ManuScene");
		Assert.Equal(1, Time.timeScale);
		// The splash shows MainMenu after its one-second delay, which is 60 frames.
		Play("wait 60", "click Menu Play");
		Assert.False(Shown("MainMenu") || Shown("Cam"));
		Assert.True(Shown("LevelsMode"));
		Play("click Menu Mode1");
		Assert.True(Shown("Lvlscen1"));
		Assert.False(Shown("Scenemode"));
		Play("click Menu Mode2");
		Assert.True(Shown("lvlscen2"));
		Assert.False(Shown("Lvlscen1"));
		Play("click Menu Mode3");
		Assert.True(Shown("levlscene3"));
		Assert.False(Shown("lvlscen2"));
		Play("click Menu back");
		Assert.True(Shown("MainMenu") && Shown("Cam"));
		Assert.False(Shown("LevelsMode") || Shown("levlscene3"));
	}

	[Fact]
	public void StoreLinks()
	{
		Open("ManuScene");
		Assert.Contains("https://play.google.com/store/apps/developer?id=Example+Studio", Play("click Menu More"));
		Assert.Contains("https://play.google.com/store/apps/details?id=com.example.parkinggame", Play("click Menu rate"));
	}

	[Fact]
	public void LevelSelectHidesUnlockedLocksLoadsLevelAndEscapes()
	{
		PlayerPrefs.SetInt("opl", 3);
		Open("ManuScene");
		Play("click Menu Play", "click Menu Mode1");
		// With opl at 3, the test expects Lock1 and Lock4 hidden and Lock5 shown.
		Assert.False(Shown("Lock1") || Shown("Lock4"));
		Assert.True(Shown("Lock5"));
		// The message is sent directly, so no frame runs: loading shows before the queued load
		// happens on the next Frame.
		GameObject.Find("LevelsMode").SendMessage("level7");
		Assert.True(Shown("loading"));
		Host.Frame();
		Assert.Equal("Level7", Application.loadedLevelName);

		Open("ManuScene");
		Play("click Menu Play", "key Escape");
		Assert.Equal("ManuScene", Application.loadedLevelName);
		Assert.False(Shown("LevelsMode"));
	}

	[Fact]
	public void PauseAndResume()
	{
		Open("Level1");
		Play("click Game Pause");
		Assert.True(Shown("pause"));
		Assert.False(Shown("butttons") || Shown("btn"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Play("click Game Resume");
		Assert.False(Shown("pause"));
		Assert.True(Shown("butttons") && Shown("btn"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Play("key Escape");
		Assert.True(Shown("pause"));
		Play("key Escape");
		Assert.False(Shown("pause"));
	}

	[Fact]
	public void NextRestartAndMenuClearPauseAndLoad()
	{
		Open("Level4");
		// From Level4, Next loads Level5, Restart reloads Level5 and Menuscene goes to the menu;
		// each round pauses first so the clearing of pause can be checked.
		foreach (var (button, scene) in new[] { ("Next", "Level5"), ("Restart", "Level5"), ("Menuscene", "ManuScene") })
		{
			Play("click Game Pause");
			GameObject.Find("Game").SendMessage(button);
			Assert.True(Shown("loading"));
			Assert.False(GAMEStates.ispauseActive);
			Assert.Equal(1, AudioListener.volume);
			Host.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.False(Shown("pause"));
		}
	}

	[Fact]
	public void FinishShowsCompleteOnFrame30AndSavesProgress()
	{
		PlayerPrefs.SetInt("opl", 0);
		Open("Level3");
		var states = Get<GAMEStates>("Game");
		// isfailed is called after isfinish and is expected to have no effect. The complete panel
		// stays hidden for 28 frames, shows on the 29th, and opl becomes 3.
		states.isfinish();
		states.isfailed();
		Play("wait 28");
		Assert.False(Shown("complete"));
		Play("wait 1");
		Assert.True(Shown("complete"));
		Assert.False(Shown("failed"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("opl"));
	}

	[Fact]
	public void ProgressKeepsTheHighestLevelAndLevel10LeavesIt()
	{
		PlayerPrefs.SetInt("opl", 5);
		foreach (var level in new[] { "Level2", "Level10" })
		{
			Open(level);
			// Neither a lower level nor Level10 is expected to change the stored 5.
			Get<GAMEStates>("Game").isfinish();
			Assert.Equal(5, PlayerPrefs.GetInt("opl"));
		}
	}

	[Fact]
	public void WallFailsIgnoringALaterFinishAndEscape()
	{
		PlayerPrefs.SetInt("opl", 0);
		Open("Level1");
		// Wall is a trigger tagged Destroy, so the car's behaviours get OnTriggerEnter.
		Play("touch Car Wall");
		Get<GAMEStates>("Game").isfinish();
		Play("wait 30", "key Escape");
		Assert.True(Shown("failed"));
		Assert.False(Shown("complete") || Shown("pause") || Shown("butttons"));
		Assert.Equal(0, PlayerPrefs.GetInt("opl"));
	}

	[Fact]
	public void OneInterstitialPerLevelLoad()
	{
		Open("Level1");
		var output = Play("click Game Pause", "click Game Resume", "click Game Pause", "click Game Resume", "touch Car Wall", "wait 30");
		// Splitting on the text gives two parts only when it was printed exactly once.
		Assert.Equal(2, output.Split("Interstitial shown").Length);
		Open("Level1");
		output = Play("touch Car Col", "touch Car Point2", "click Game Pause");
		Assert.Equal(2, output.Split("Interstitial shown").Length);
	}

	[Fact]
	public void NoInterstitialWithoutTheAdObject()
	{
		Open("ManuScene");
		// Destroy queues the object. In the next Frame, queued destroys run before the pending
		// load, so Level1 is built without it.
		UnityEngine.Object.Destroy(GameObject.Find("AdmobMIRETRAInterstitialObject"));
		Application.LoadLevel("Level1");
		Host.Frame();
		Assert.DoesNotContain("Interstitial", Play("click Game Pause", "touch Car Wall"));
	}

	[Fact]
	public void TimerCountsDownHoldsWhilePausedAndFailsAtZero()
	{
		Open("Level1");
		var timer = Get<timerscript>("Game");
		// One frame takes 61.5 − 1/60 ≈ 61.483, which the test expects shown as 01:01:48.
		timer.time = 61.5f;
		Play("wait 1");
		Assert.Equal("01:01:48", Get<Text>("Timer").text);
		Play("click Game Pause");
		float held = timer.time;
		Play("wait 10");
		Assert.Equal(held, timer.time);
		Play("click Game Resume");
		// The next frame takes the time below zero. failed is expected hidden after 29 frames and
		// shown on the 30th.
		timer.time = 0.01f;
		Play("wait 29");
		Assert.False(Shown("failed"));
		Play("wait 1");
		Assert.True(Shown("failed"));
	}

	[Fact]
	public void CarLevel()
	{
		Open("Level1");
		var car = Get<Rigidbody>("Car");
		var civilians = new[] { GameObject.Find("Civilian1"), GameObject.Find("Civilian2"), GameObject.Find("Civilian3") };
		Play("touch Car Col", "wait 10");
		Assert.False(Shown("Col"));
		Assert.True(Shown("Point2") && Shown("CamPass") && car.isKinematic);
		foreach (var c in civilians)
			Assert.True(c.transform.position.z < 8);
		Play("touch Civilian1 Car");
		Assert.False(car.isKinematic);
		Assert.False(Shown("Civilian1") || Shown("CamPass"));
		Play("touch Car Point2", "wait 30");
		Assert.True(car.isKinematic && Shown("complete"));
	}

	[Fact]
	public void TractorLevel()
	{
		Open("Level1");
		Play("touch Car Col", "touch Tractor Point2", "wait 30");
		Assert.True(Get<Rigidbody>("Tractor").isKinematic && Shown("complete"));
		Open("Level1");
		Play("touch Tractor Wall", "wait 30");
		Assert.True(Shown("failed"));
	}

	[Fact]
	public void ClawsAttackRemovesTheEnemy()
	{
		Open("Level1");
		// Counting the touch's own frame, the Ragdoll clone is expected through frame 30 and gone
		// on 31, and the attack clip is expected to give way to run on frame 60.
		Play("touch Cow Wolf1");
		Assert.Equal("2LegsClawsAttackL", Clip("Cow"));
		Assert.False(Shown("Wolf1"));
		Assert.True(Shown("Blood(Clone)") && Shown("Ragdoll(Clone)"));
		Play("wait 29");
		Assert.True(Shown("Ragdoll(Clone)"));
		Play("wait 1");
		Assert.False(Shown("Ragdoll(Clone)"));
		Play("wait 28");
		Assert.Equal("2LegsClawsAttackL", Clip("Cow"));
		Play("wait 1");
		Assert.Equal("run", Clip("Cow"));
		Play("click Cow idleanim");
		Assert.Equal("idle2Legs", Clip("Cow"));
		Play("click Cow run");
		Assert.Equal("run", Clip("Cow"));
	}

	[Fact]
	public void RamAttackKeepsTheEnemy()
	{
		Open("Level1");
		// Counting the touch frame, the Ragdoll clone is expected to appear on frame 30 and be
		// gone on frame 150, while the wolf stays.
		Play("touch Ram Wolf2", "wait 28");
		Assert.Equal("ramAttack", Clip("Ram"));
		Assert.True(Shown("Wolf2"));
		Assert.False(Shown("Ragdoll(Clone)"));
		Play("wait 1");
		Assert.True(Shown("Ragdoll(Clone)"));
		Play("wait 30");
		Assert.Equal("run", Clip("Ram"));
		Play("wait 89");
		Assert.True(Shown("Ragdoll(Clone)"));
		Play("wait 1");
		Assert.False(Shown("Ragdoll(Clone)"));
		Play("click Ram idleanim");
		Assert.Equal("idle3", Clip("Ram"));
	}

	[Fact]
	public void ForeverKeepsTheFirstCopyAcrossLoads()
	{
		Open("ManuScene");
		var kept = GameObject.Find("AdmobMIRETRAInterstitialObject");
		Open("Level1");
		Open("ManuScene");
		Play("wait 1");
		Assert.Same(kept, GameObject.Find("AdmobMIRETRAInterstitialObject"));
		Assert.Single(GameObject.FindObjectsOfType<Forever>());
	}

	[Fact]
	public void CamOrbitsTheShowroom()
	{
		Open("ManuScene");
		// Cam starts 8 units in −x from the showroom at height 2 and is expected 8 units in +z
		// after 90 frames: a quarter turn around it, with the height kept.
		GameObject.Find("Showroom").transform.position = new Vector3(8, 0, -8);
		Play("wait 90");
		var cam = GameObject.Find("Cam").transform.position;
		Assert.Equal(8, cam.x, 3);
		Assert.Equal(2, cam.y, 3);
		Assert.Equal(0, cam.z, 3);
	}

	[Fact]
	public void CameraFollowsBehindTheTargetsYaw()
	{
		Open("Level1");
		var car = GameObject.Find("Car").transform;
		car.position = new Vector3(5, 1, 0);
		// With yaw 90 the car faces +x. The camera is expected 10 units behind it along the yaw
		// alone and 5 above its y of 1, so the 30° pitch plays no part.
		car.rotation = Quaternion.Euler(30, 90, 0);
		var still = new GameObject("Still");
		still.transform.position = new Vector3(1, 2, 3);
		still.AddComponent<SmoothFollow>();
		// Nothing may be printed: a script exception would be, including from Still, whose
		// SmoothFollow has no target.
		Assert.Equal("", Play("wait 600"));
		var cam = GameObject.Find("Camera").transform;
		Assert.Equal(-5, cam.position.x, 2);
		Assert.Equal(6, cam.position.y, 2);
		Assert.Equal(0, cam.position.z, 2);
		Assert.Equal(90, cam.eulerAngles.y, 2);
		Assert.Equal(new Vector3(1, 2, 3), still.transform.position);
	}

	[Fact]
	public void TimedActionsRunAfterTheirScaledDelay()
	{
		Open("ManuScene");
		Play("wait 59");
		Assert.True(Shown("Logo"));
		Assert.False(Shown("MainMenu"));
		Play("wait 1");
		Assert.False(Shown("Logo"));
		Assert.True(Shown("MainMenu"));

		Time.timeScale = 0;
		var actions = Inactive<TimedObjectActivator>("Actions");
		actions.entries.entries = new[] {
			new TimedObjectActivator.Entry { target = new GameObject("Doomed"), action = TimedObjectActivator.Action.Destroy, delay = 0.5f },
			new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 1 },
		};
		actions.gameObject.SetActive(true);
		// At scale 0 each frame adds nothing to scaled time, so 120 frames leave every entry
		// waiting.
		Play("wait 120");
		Assert.True(Shown("Doomed"));
		Time.timeScale = 1;
		// 30 frames at scale 1 are the 0.5 s for Doomed; 30 more reach 1 s, and the reload
		// rebuilds the menu, dropping Actions and bringing back Logo.
		Play("wait 30");
		Assert.False(Shown("Doomed"));
		Assert.True(Shown("Actions"));
		Play("wait 30");
		Assert.False(Shown("Actions"));
		Assert.True(Shown("Logo"));
	}

	[Fact]
	public void TimedDestructorKeepsDetachedChildren()
	{
		Open("Level1");
		// Counting the touch frame, Blood(Clone) is expected through frame 179 and gone on frame
		// 180, its 3 seconds.
		Play("touch Cow Wolf1", "wait 178");
		Assert.True(Shown("Blood(Clone)"));
		Play("wait 1");
		Assert.False(Shown("Blood(Clone)"));

		Open("ManuScene");
		Time.timeScale = 0;
		var destructor = Inactive<TimedObjectDestructor>("Parent");
		new GameObject("Child").transform.parent = destructor.transform;
		Program.Set(destructor, "m_DetachChildren", true);
		destructor.gameObject.SetActive(true);
		Play("wait 120");
		Assert.True(Shown("Parent"));
		Time.timeScale = 1;
		Play("wait 60");
		Assert.False(Shown("Parent"));
		Assert.True(Shown("Child"));
	}

	[Fact]
	public void UtilsScaleToTheScreenAndReadTheBackKey()
	{
		Open("ManuScene");
		Screen.width = 1600;
		Screen.height = 960;
		// At twice the 800×480 screen size, the test expects each helper to double its argument.
		Assert.Equal(800, Utils.getX(400));
		Assert.Equal(480, Utils.getY(240));
		Assert.Equal(200, Utils.percX(100));
		Assert.Equal(120, Utils.percY(60));
		// GetKeyDown reads the pressed key at once without a frame; the Frame after it clears the
		// key.
		Host.Press(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
		Host.Frame();
		Assert.False(new Utils().isBackKeyPressed());
	}
}
