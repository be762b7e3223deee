// Engine repair: EngineRepairObj with its tools T0..T7 (Drag[0..7]) and EngingeRapairingDrag.
using System.Linq;
using UnityEngine;
using Xunit;
using static MainMenuScene;

/// <summary>
/// The steps are counted in e.c: 0 before any tool, then one per finished step up to 7.
/// </summary>
public class EngineRepairTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static float Y(string name) { return Find(name).transform.localPosition.y; }

	/// <summary>
	/// All buttons send to tk2dCamera and start disabled. Those with a parent sit at x -2 from it.
	/// </summary>
	static GameObject Btn(string name, string message, GameObject parent = null)
	{
		GameObject b = Button(name, Find("tk2dCamera"), message, parent, parent == null ? 0 : -2, 0);
		b.AddComponent<tk2dSprite>();
		return Scene.Off(b);
	}

	static void LayOut()
	{
		EngineRepairObj e = Scene.Stage<EngineRepairObj>();
		e.Board = Find("Board");
		e.EngingeSce = Make("EngingeSce");
		// EngingeSce starts inactive and at zero scale, and Opened expects it to become active and
		// grow to scale 1.
		e.EngingeSce.transform.localScale = Vector3.zero;
		e.EngingeSce.SetActive(false);
		Btn("EngineBtn", "EngineClick");
		Btn("ACBtn", "AcClick");
		Btn("PipeBtn", "PipeClick");
		Btn("BatteryBtn", "BatteryClick");
		// ButtonsFilling starts at x 8, and the full run expects it at x 4 once the screw is done.
		GameObject filling = Make("ButtonsFilling", null, 8, 0);
		Btn("OilBtn", "OilBtnClick", filling);
		Btn("WaterBtn", "WaterBtnClick", filling);
		Btn("WiresBtn", "WiresBtnClick", filling);
		foreach (string part in new[] { "Engine", "Ac", "Wires", "Battery", "BatteryClip", "OilBottel", "WaterBottel", "BWires" })
			Make(part, null, 0, 10);
		foreach (string name in new[] { "ButtonsAssm", "Cover" }) Make(name);
		Scene.Sound("ScrewSound");
		Scene.Sound("PourSound");
		e.Drag = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			Make("PT" + i, null, i, 2);
			GameObject tool = e.Drag[i] = Scene.Sprite("T" + i, null, i, -3);
			// Tools 0 to 4 get no children, tools 5 and 6 get one, and tool 7 gets three (Part0 to
			// Part2), whose last one the run expects active.
			for (int k = 0; k < (i < 5 ? 0 : i < 7 ? 1 : 3); k++) Make("Part" + k, tool).SetActive(false);
			tool.SetActive(false);
		}
		// T4 has no Part children, so the screw is its only child, and the test finds it with
		// GetChild(0).
		GameObject screw = Button("Screw", Find("tk2dCamera"), "batt_Clip", e.Drag[4]);
		screw.AddComponent<tk2dSpriteAnimator>().enabled = false;
		screw.SetActive(false);
		// T4 starts turned 30 degrees, and the run expects it back at 0 once the screw is done.
		e.Drag[4].transform.localRotation = Quaternion.Euler(0, 0, 30);
	}

	// The car has arrived, the board is tapped, the engine slid in: T0 waits for its target.
	static EngineRepairObj Opened()
	{
		// Opening means one second for the car, a tap on Board, half a second, a tap on EngineBtn,
		// then two seconds for the engine to slide in.
		Scene.Open("5EngineRepair", LayOut);
		Host.Run(1f);
		Assert.True(Scene.Enabled("Board"));
		Host.Tap(Find("Board"));
		Host.Run(0.5f);
		Assert.True(Find("EngingeSce").activeSelf);
		Assert.True(Scene.Enabled("EngineBtn"));
		Host.Tap(Find("EngineBtn"));
		Host.Run(2f);
		Assert.Equal(0f, Y("Engine"), 2);
		Assert.Equal(1f, Find("EngingeSce").transform.localScale.x, 2);
		EngineRepairObj e = Find("tk2dCamera").GetComponent<EngineRepairObj>();
		Assert.Equal(0, e.c);
		Assert.NotNull(Find("T0").GetComponent<EngingeRapairingDrag>());
		return e;
	}

	[Fact]
	public void EngineRepairPlaysFromTheCarToTheInteriorsLevel()
	{
		EngineRepairObj e = Opened();
		string[] btn = { "ACBtn", "PipeBtn", "BatteryBtn" }, part = { "Ac", "Wires", "Battery" };
		// For tools 0 to 2, dropping Ti on PTi enables a button. Tapping that button brings the
		// part to y 0 and raises c to i + 1.
		for (int i = 0; i < 3; i++)
		{
			Scene.DragTo("T" + i, "PT" + i);
			Assert.True(Scene.Enabled(btn[i]));
			Host.Tap(Find(btn[i]));
			Host.Run(2f);
			Assert.False(Scene.Enabled(btn[i]));
			Assert.Equal(0f, Y(part[i]), 2);
			Assert.Equal(i + 1, e.c);
		}
		// The battery clip step has no button: dropping T3 alone raises c to 4.
		Scene.DragTo("T3", "PT3");
		Host.Run(2f);
		Assert.Equal(0f, Y("BatteryClip"), 2);
		Assert.Equal(4, e.c);
		Scene.DragTo("T4", "PT4");
		GameObject screw = Find("T4").transform.GetChild(0).gameObject;
		Assert.True(screw.activeSelf);
		Assert.NotNull(screw.GetComponent<ScaleBtnEffect>());
		Host.Tap(screw);
		Host.Run(5f);
		Assert.False(screw.activeSelf);
		Assert.Equal(0f, Find("T4").transform.rotation.eulerAngles.z, 1);
		Assert.Equal(4f, Find("ButtonsFilling").transform.localPosition.x, 2);
		btn = new[] { "OilBtn", "WaterBtn", "WiresBtn" };
		part = new[] { "OilBottel", "WaterBottel", "BWires" };
		// Here each button is tapped before its tool is dragged, so c goes 5, 6, 7 as each bottle
		// or wire slides in.
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Scene.Enabled(btn[i]));
			Host.Tap(Find(btn[i]));
			Host.Run(2f);
			Assert.Equal(0f, Y(part[i]), 2);
			Assert.Equal(5 + i, e.c);
			Scene.DragTo("T" + (5 + i), "PT" + (5 + i));
			Host.Run(8f);
		}
		// T5 and T6 are expected to have moved away above y 10 after their pours.
		Assert.True(Y("T5") > 10 && Y("T6") > 10);
		Assert.True(Find("T7").transform.GetChild(2).gameObject.activeSelf);
		Assert.Equal(3.83f, Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(Find("NextBtn"));
		Assert.Equal("6Interiors Repair", Host.Levels.Last());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AToolReleasedAwayFromItsTargetStartsNoStep()
	{
		EngineRepairObj e = Opened();
		// PT0 is at (0, 2), so releasing at (3, 0, 0) misses it, and c stays 0 until the correct
		// drop.
		Scene.DragTo(Find("T0"), new Vector3(3, 0, 0));
		Host.Run(2f);
		Assert.False(Scene.Enabled("ACBtn"));
		Assert.Equal(0, e.c);
		Scene.DragTo("T0", "PT0");
		Assert.True(Scene.Enabled("ACBtn"));
	}

	[Fact]
	public void ADisabledButtonDoesNothingWhenTapped()
	{
		EngineRepairObj e = Opened();
		// ACBtn is still disabled because T0 has not been placed, so Ac must stay at its laid y of
		// 10.
		Host.Tap(Find("ACBtn"));
		Host.Run(2f);
		Assert.Equal(10f, Y("Ac"), 2);
		Assert.Equal(0, e.c);
		Assert.Empty(Host.Errors);
	}
}
