// Tyre repair: board → pliers pull the nail → patch → heater gun fades the puncture → Next.
using UnityEngine;
using Xunit;
using static MainMenuScene;
using static Scene;

public class TyreRepairTests
{
	static GameObject Tool(string name, GameObject parent, float y)
	{
		GameObject o = Sprite(name, parent, -3f, y);
		o.SetActive(false);
		return o;
	}

	// 8TyreRepair up to the heater gun in hand, held on PPuncture.
	static GameObject ToGun()
	{
		// The builder runs when the level opens. TyreRepair and its TyreRepairObj start inactive
		// and disabled, so the repair stays hidden until the Board tap.
		Open("8TyreRepair", () =>
		{
			RepairTyreObj scene = Stage<RepairTyreObj>();
			Sound("SteamSound");
			scene.Board = GameObject.Find("Board");
			GameObject tyre = scene.TyreRepair = Make("TyreRepair");
			tyre.transform.localScale = new Vector3(0, 0, 1);
			TyreRepairObj repair = tyre.AddComponent<TyreRepairObj>();
			repair.enabled = false;
			repair.PPlair = Off(Button("PPlair", tyre, "PlaierClick", tyre, 2f, 1f));
			repair.PPlair.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Make("Jaw", repair.PPlair);
			Make("Pulled", repair.PPlair).SetActive(false);
			Make("Nail", tyre, 2f, 1f);
			Make("hole", tyre, 2f, -1f);
			Make("PPatch", tyre, 2f, -1f);
			// PPuncture gets a collider, and the gun gets a trigger collider with heaterCol. ToGun
			// ends with the gun held over this spot.
			Sprite("PPuncture", tyre, 2f, -1f).AddComponent<BoxCollider>();
			// Tool objects start inactive, and GameObject.Find skips inactive objects. So the
			// later Find calls for Plair, Patch and Gun succeed only once the level has shown
			// them.
			GameObject gun = Tool("Gun", tyre, -2f);
			gun.AddComponent<BoxCollider>().isTrigger = true;
			gun.AddComponent<heaterCol>();
			// Drag is listed in the order the test uses the tools: pliers, then patch, then heater
			// gun.
			repair.Drag = new[] { Tool("Plair", tyre, 1f), Tool("Patch", tyre, 0f), gun };
			tyre.SetActive(false);
		});
		Host.Run(1f);
		Host.Tap(GameObject.Find("Board"));
		Host.Run(2f);
		Assert.Equal(1f, GameObject.Find("TyreRepair").transform.localScale.x, 2);
		DragTo("Plair", "PPlair");
		Assert.Equal(1f, GameObject.Find("PPlair").GetComponent<tk2dSprite>().color.a);
		Assert.True(Enabled("PPlair"));
		// The first tap pulls the nail within 1.5 seconds. PPlair stays enabled for a second tap
		// before the patch step.
		Host.Tap(GameObject.Find("PPlair"));
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("Nail"));
		Assert.True(Enabled("PPlair"));
		Host.Tap(GameObject.Find("PPlair"));
		Host.Run(1f);
		DragTo("Patch", "PPatch");
		// One frame lets the patch drop take effect before the test checks that "hole" is gone.
		Host.Frame();
		Assert.Null(GameObject.Find("hole"));
		GameObject gun = GameObject.Find("Gun");
		// The gun is pressed and moved onto PPuncture, then returned still held, so each test
		// chooses how long to heat.
		Host.Press(gun);
		Host.Pointer = GameObject.Find("PPuncture").transform.position;
		return gun;
	}

	[Fact]
	public void PlaysThrough()
	{
		ToGun();
		GameObject tyre = GameObject.Find("TyreRepair");
		// Eight seconds over the puncture finish the heat step: the gun is gone, the tyre is
		// inactive and its scale is below 0.5.
		Host.Run(8f);
		Assert.Null(GameObject.Find("Gun"));
		Assert.False(tyre.activeSelf);
		Assert.InRange(tyre.transform.localScale.x, 0f, 0.5f);
		Host.Release();
		Host.Run(4f);
		GameObject next = GameObject.Find("NextBtn");
		// After the release, NextBtn has moved to about x 3.83. It stays at 12 when the repair is
		// unfinished.
		Assert.Equal(3.83f, next.transform.localPosition.x, 2);
		Host.Tap(next);
		Assert.Contains("9FrontsLight", Host.Levels);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GunHeldTooShortLeavesThePuncture()
	{
		GameObject gun = ToGun();
		GameObject puncture = GameObject.Find("PPuncture");
		// Three seconds of heat, then the pointer moves off the puncture before release. The
		// puncture stays partly faded (alpha 0.1 to 0.99), the gun stays active and Next stays at
		// x 12.
		Host.Run(3f);
		Host.Pointer = new Vector3(-3f, -2f, 0);
		Host.Frame();
		Host.Release();
		Host.Run(6f);
		Assert.InRange(puncture.GetComponent<tk2dSprite>().color.a, 0.1f, 0.99f);
		Assert.True(gun.activeInHierarchy);
		Assert.NotNull(GameObject.Find("TyreRepair"));
		Assert.Equal(12f, GameObject.Find("NextBtn").transform.localPosition.x);
		Assert.Empty(Host.Errors);
	}
}
