// Washing, level 3Washing: SaloonObj, SaloonDrag and spongeDetect from the car's arrival to Next.
using UnityEngine;
using Xunit;
using static MainMenuScene;
using static Scene;

public class WashingTests
{
	// Plays to the sponge and rubs it on `spots` spots (tagged `tag`) for three seconds, held.
	static void Soap(int car, int spots, string tag = "soap")
	{
		// carNmbr is set inside the builder, before the scene runs, so each test picks the car
		// that sets the soap target.
		Open("3Washing", () =>
		{
			GameManager.Instance.carNmbr = car;
			SaloonObj s = Stage<SaloonObj>();
			GameObject cam = s.gameObject, row = Make("Buttons", null, 0, -5);
			s.Board = GameObject.Find("Board");
			// Each button starts off and is wired to its BtnClick handler on the camera object.
			foreach (string b in new[] { "Water", "Sponge", "Cleaner" }) Off(Button(b + "Btn", cam, b + "BtnClick", row));
			GameObject shower = Sprite("Shower", null, 5, 0), sponge = Sprite("Sponge", null, 5, 2);
			// The shower appears twice in Drag because the water step comes both before the sponge
			// and before the cleaner.
			s.Drag = new[] { shower, sponge, shower, Sprite("Cleaner", null, 5, -2) };
			sponge.AddComponent<BoxCollider>().isTrigger = true;
			sponge.AddComponent<spongeDetect>();
			Make("PShower", null, 1, 1);
			Make("PCleaner", null, -1, 1);
			Sound("RubSound");
			Sprite("Drop", Make("Drops"));
			Sprite("Dirt0", Make("Dirt"));
			for (int i = 0; i < spots; i++)
			{
				GameObject o = Sprite("Spot" + i, null, -3, 3);
				o.tag = tag;
				o.AddComponent<BoxCollider>();
				o.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
		});
		Host.Run(1);
		Host.Tap(GameObject.Find("Board"));
		Host.Run(0.5f);
		Shower("SpongeBtn");
		Host.Press(GameObject.Find("Sponge"));
		Host.Pointer = new Vector3(-3, 3, 0);
		Host.Frame();
		// The rub sound starts on the first frame of overlap.
		Assert.True(Playing("RubSound"));
		Host.Run(3);
	}

	// WaterBtn brings the Shower; onto PShower it enables the next button, which is tapped.
	static void Shower(string enables)
	{
		Host.Tap(GameObject.Find("WaterBtn"));
		Host.Run(1.5f);
		DragTo("Shower", "PShower");
		Assert.True(Enabled(enables));
		Host.Tap(GameObject.Find(enables));
		Host.Run(1.5f);
	}

	/// <summary>
	/// These helpers read live state through Find, so the named object must be active.
	/// </summary>
	static bool Playing(string sound) { return GameObject.Find(sound).GetComponent<AudioSource>().isPlaying; }
	static float Alpha(string sprite) { return GameObject.Find(sprite).GetComponent<tk2dSprite>().color.a; }

	[Fact]
	public void WashesCarToDentRepairing()
	{
		// For car 0, 163 counted spots finish the sponge step. SaloonDrag is removed from the
		// sponge, the rub sound stops, and Drop and Dirt0 both fade to alpha 0.
		Soap(0, 163);
		Assert.Equal(163, GameManager.Instance.SoapVal);
		Assert.Null(GameObject.Find("Sponge").GetComponent<SaloonDrag>());
		Assert.False(Playing("RubSound"));
		Assert.Equal(0, Alpha("Drop") + Alpha("Dirt0"));
		Host.Release();
		Shower("CleanerBtn");
		DragTo("Cleaner", "PCleaner");
		Host.Run(2.5f);
		Assert.Equal(3.83f, GameObject.Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(GameObject.Find("NextBtn"));
		Assert.Contains("4DentRepairing", Host.Levels);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Car2IsNotDoneAt163()
	{
		// For car 2 the same 163 spots are not enough. WaterBtn stays disabled and the sound plays
		// until the sponge is released.
		Soap(2, 163);
		Assert.Equal(163, GameManager.Instance.SoapVal);
		Assert.False(Enabled("WaterBtn"));
		Assert.True(Playing("RubSound"));
		Host.Release();
		Host.Frame();
		Assert.False(Playing("RubSound"));
	}

	[Fact]
	public void UntaggedOverlapCountsNothing()
	{
		// The spot is not tagged "soap", so the overlap adds nothing to SoapVal and the spot stays
		// transparent.
		Soap(0, 1, "Untagged");
		Assert.Equal(0, GameManager.Instance.SoapVal);
		Assert.Equal(0, Alpha("Spot0"));
	}

	[Fact]
	public void ToolReleasedAwayLeavesNextDisabled()
	{
		Soap(0, 163);
		Host.Release();
		Host.Tap(GameObject.Find("WaterBtn"));
		Host.Run(1.5f);
		// The shower is dropped at (2, 2) instead of on PShower. CleanerBtn stays disabled and the
		// shower keeps its SaloonDrag.
		DragTo(GameObject.Find("Shower"), new Vector3(2, 2, 0));
		Assert.False(Enabled("CleanerBtn"));
		Assert.NotNull(GameObject.Find("Shower").GetComponent<SaloonDrag>());
	}
}
