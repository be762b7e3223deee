// Lays out scenes in code for the tests, with just the named objects that their scripts find.
// The engine stand-in is shared, so the tests run one at a time.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static MainMenuScene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	// A fresh start: scene 0 as the start example lays it out, one frame, then the given level.
	public static void Open(string level, Action layOut)
	{
		Host.Reset();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		TsAdsManager.FirstTimeFlag = false;
		AdCalls.Log.Clear();
		MainMenuScene.LayOut();
		Host.Frame();
		if (level == null) return;
		Host.LayOut = name => { if (name == level) layOut(); };
		Application.LoadLevel(level);
		Host.Frame();
	}

	public static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject o = Make(name, parent, x, y);
		o.AddComponent<tk2dSprite>();
		return o;
	}

	public static GameObject Sound(string name, GameObject parent = null)
	{
		GameObject o = Make(name, parent);
		o.AddComponent<AudioSource>();
		return o;
	}

	public static GameObject Off(GameObject button)
	{
		button.GetComponent<tk2dButton>().enabled = false;
		return button;
	}

	// What every repair scene finds: its controller on tk2dCamera, the car in Cars, particles,
	// sounds, indicators, a disabled Board and the NextBtn.
	public static T Stage<T>(int cars = 3) where T : MonoBehaviour
	{
		GameObject camera = Make("tk2dCamera");
		camera.AddComponent<Camera>();
		T controller = camera.AddComponent<T>();
		GameObject particles = Make("FinalParticles");
		for (int i = 0; i < 3; i++) Make("Particle" + i, particles).AddComponent<ParticleSystem>();
		Sound("ParSound");
		Sound("CarSound");
		Sound("ClickSound");
		GameObject tasks = Make("TaskSounds");
		for (int i = 0; i < 4; i++) Sound("Task" + i, tasks);
		Make("Arrow", Make("Indicators")).SetActive(false);
		GameObject carsRow = Make("Cars", null, -1f, 0);
		for (int i = 0; i < cars; i++) Make("Car" + i, carsRow).SetActive(false);
		Off(Button("Board", camera, "BoardClick"));
		Button("NextBtn", camera, "OnNextBtn", null, 12f, -1.05f);
		return controller;
	}

	// Presses the tool, moves the pointer to the point, runs a frame and releases.
	public static void DragTo(GameObject tool, Vector3 to)
	{
		Host.Press(tool);
		Host.Pointer = to;
		Host.Frame();
		Host.Release();
		Host.Frame();
	}

	public static void DragTo(string tool, string target) { DragTo(GameObject.Find(tool), GameObject.Find(target).transform.position); }

	public static bool Enabled(string button) { return GameObject.Find(button).GetComponent<tk2dButton>().enabled; }
}
