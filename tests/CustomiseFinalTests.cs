// The customising scenes and the final show, played as a player would.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainMenuScene;

/// <summary>
/// Each test opens a level with Scene.Open, lays out only the objects its controller looks up by
/// name, then drives it with Host taps and timed runs and checks what is shown and which level
/// loads next.
/// </summary>
public class CustomiseFinalTests
{
	/// <summary>
	/// The order matters because Lay takes the first `groups` names and Choose treats Parts[groups
	/// - 1] as the part the scene under test changes. For example, TopLights is index 2 for the
	/// three-group top light scene.
	/// </summary>
	static readonly string[] Parts = { "BackLights", "FrontsLight", "TopLights", "Stickers", "Tyres", "Bumpers" };

	// A customising scene: the stage, the first `groups` parts (two hidden children each) and, per
	// bar, two disabled buttons that send 1 and 2 with their message.
	static T Lay<T>(int groups, params string[] bars) where T : MonoBehaviour
	{
		// Board is set through dynamic because T is only constrained to MonoBehaviour, so every
		// controller passed in needs a Board member or the assignment throws at run time.
		T c = Scene.Stage<T>();
		((dynamic)c).Board = GameObject.Find("Board");
		foreach (string p in Parts.Take(groups))
		{
			GameObject g = Make(p);
			// Children are named after the part plus an index, such as Tyres0 and Tyres1, which
			// are the names Shown and ShowsStored look for.
			for (int i = 0; i < 2; i++) Make(p + i, g).SetActive(false);
		}
		// `bars` holds pairs of a bar name and its message, so the loop steps by two.
		for (int b = 0; b < bars.Length; b += 2)
		{
			GameObject bar = Make(bars[b], null, 0, -4.43f);
			// The two buttons per bar are named after the bar plus 1 or 2 (TopBar1, TopBar2),
			// carry that number as their argument and start disabled, so only Board's tap can make
			// them respond.
			for (int i = 1; i <= 2; i++) Scene.Off(Button(bars[b] + i, c.gameObject, bars[b + 1], bar)).GetComponent<tk2dButton>().argument = i;
		}
		return c;
	}

	// Stored choices: car 2, child 1 of every part.
	static void Stored()
	{
		// Every part is stored as child 1, so a shown child 0 of the scene's own part can only
		// come from the tap on the bar's first button.
		GameManager g = GameManager.Instance;
		g.carNmbr = 2;
		g.BackL = g.FrontL = g.TopL = g.Sticker = g.Tyre = g.Bumper = 1;
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden child counts as not shown.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// Choose passes groups - 1 because the scene's own part is checked separately after its button
	/// is tapped.
	/// </summary>
	static void ShowsStored(int groups)
	{
		Assert.True(Shown("Car2"));
		foreach (string p in Parts.Take(groups)) Assert.True(Shown(p + "1"), p);
	}

	// The car arrives showing the earlier choices; Board raises the bar; its first button shows
	// child 0 of the scene's part (then `picked` runs); NextBtn slides in and asks for the next level.
	static void Choose<T>(string level, int groups, string bar, string message, string next, Action more = null, Action picked = null) where T : MonoBehaviour
	{
		// The choices must be stored after Scene.Open, because Open clears GameManager's instance
		// field.
		Scene.Open(level, () => { Lay<T>(groups, bar, message); more?.Invoke(); });
		Stored();
		Host.Run(1);
		ShowsStored(groups - 1);
		Assert.False(Scene.Enabled(bar + "1"));
		Host.Tap(GameObject.Find("Board"));
		Host.Run(0.5f);
		Host.Tap(GameObject.Find(bar + "1"));
		// With groups 4, Parts[3] is Stickers: Stickers0 must now show and Stickers1, shown from
		// the stored choice, must be hidden.
		Assert.True(Shown(Parts[groups - 1] + "0"));
		Assert.False(Shown(Parts[groups - 1] + "1"));
		picked?.Invoke();
		Host.Run(2);
		// NextBtn is laid at x 12 by Scene.Stage and must arrive at 3.83, compared to two decimal
		// places.
		Assert.Equal(3.83f, GameObject.Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(GameObject.Find("NextBtn"));
		Assert.Equal(next, Host.Levels.Last());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LightsChosenShowInTopLight()
	{
		Scene.Open("9FrontsLight", () => Lay<FrontsLightObj>(2, "FrontBar", "FrontLightClick", "BackBar", "BackLightClick"));
		// This replaces the hook Scene.Open set, so that when NextBtn loads 10TopLight the top
		// light scene is built and the lights chosen here can be checked in it.
		Host.LayOut = n => { if (n == "10TopLight") Lay<TopLightObj>(3, "TopBar", "TopLightClick"); };
		GameManager.Instance.carNmbr = 2;
		Host.Run(1);
		Assert.True(Shown("Car2"));
		Host.Tap(GameObject.Find("Board"));
		Host.Run(0.5f);
		// The back bar is expected to stay disabled until a front light has been picked.
		Assert.False(Scene.Enabled("BackBar2"));
		Host.Tap(GameObject.Find("FrontBar2"));
		Host.Run(0.5f);
		Host.Tap(GameObject.Find("BackBar1"));
		// FrontBar2 sends argument 2 and BackBar1 sends argument 1, so each stored value is one
		// less than its button's argument.
		Assert.Equal((1, 0), (GameManager.Instance.FrontL, GameManager.Instance.BackL));
		Host.Run(2);
		Host.Tap(GameObject.Find("NextBtn"));
		Assert.Equal("10TopLight", Host.Levels.Last());
		// One frame lets the newly loaded top light scene read the stored choices.
		Host.Frame();
		Assert.True(Shown("Car2") && Shown("FrontsLight1") && Shown("BackLights0"));
		Assert.False(Shown("FrontsLight0") || Shown("BackLights1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TopLight()
	{
		// TopLights is the third of three groups, and its first button stores 0.
		Choose<TopLightObj>("10TopLight", 3, "TopBar", "TopLightClick", "11Stickers");
		Assert.Equal(0, GameManager.Instance.TopL);
	}

	[Fact]
	public void Stickers()
	{
		Choose<StickersObj>("11Stickers", 4, "StickersBar", "StickersClick", "12Tyres");
		Assert.Equal(0, GameManager.Instance.Sticker);
	}

	[Fact]
	public void TyresHideTheOldOnes()
	{
		// `old` holds the tyre1 and tyre2 objects added to the layout, which the scene is expected
		// to hide by the end.
		GameObject[] old = null;
		// A second tyre, tapped while the bar drops away, takes the place of the first.
		Choose<TyresObj>("12Tyres", 5, "TyresBar", "StickersClick", "13Bumpers", () => old = new[] { Make("tyre1"), Make("tyre2") },
			() => { Host.Tap(GameObject.Find("TyresBar2")); Assert.True(Shown("Tyres1") && !Shown("Tyres0")); });
		// TyresBar2, tapped after TyresBar1, replaces its choice, so Tyre ends at 1 (argument 2
		// minus one).
		Assert.Equal(1, GameManager.Instance.Tyre);
		Assert.All(old, o => Assert.False(o.activeSelf));
	}

	[Fact]
	public void Bumpers()
	{
		// Bumpers is the sixth and last part, so NextBtn leads to the final show.
		Choose<BumperObj>("13Bumpers", 6, "BumperBar", "StickersClick", "14Final");
		Assert.Equal(0, GameManager.Instance.Bumper);
	}

	[Fact]
	public void FinalShowToTheAdThenHome()
	{
		// `paint` is filled inside the layout callback, which runs during Scene.Open.
		tk2dSprite paint = null;
		Scene.Open("14Final", () =>
		{
			// There are no bars here: the final scene shows all six stored parts without offering
			// choices.
			Lay<FinalObj>(6);
			// Cars child 2 is Car2, the car Stored picks, so its Body holds the Paint sprite whose
			// alpha the test follows.
			paint = Scene.Sprite("Paint", Make("Body", GameObject.Find("Cars").transform.GetChild(2).gameObject)).GetComponent<tk2dSprite>();
			Make("Brushing");
			Make("sounds");
			// Home is parented to NextBtn and sends OnHomeBtn to the camera.
			Button("Home", GameObject.Find("tk2dCamera"), "OnHomeBtn", GameObject.Find("NextBtn"));
		});
		Stored();
		Transform camera = GameObject.Find("tk2dCamera").transform, cars = GameObject.Find("Cars").transform;
		// The runs add up, so the checks fall at 8.5, 19, 33, 36 and 39 seconds after the level's
		// first frame.
		Host.Run(8.5f);
		ShowsStored(6);
		// The camera is expected to be parented to Cars at this point, so it follows the car.
		Assert.Same(cars, camera.parent);
		Assert.True(paint.color.a > 0.99f);
		Host.Run(10.5f);
		Assert.Equal(14.61f, camera.position.x, 1);
		Host.Run(14);
		Assert.True(paint.color.a < 0.01f);
		Assert.True(Shown("Brushing") && Shown("sounds"));
		// The ad must not be shown before 33 seconds but must be shown by 36 seconds, when
		// Brushing and sounds are also gone.
		Assert.DoesNotContain("chartboost Default shown", AdCalls.Log);
		Host.Run(3);
		Assert.Contains("chartboost Default shown", AdCalls.Log);
		Assert.False(Shown("Brushing") || Shown("sounds"));
		Host.Run(3);
		Assert.Equal(14.15f, GameObject.Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(GameObject.Find("Home"));
		// Home loads scene 0.
		Assert.Equal("0", Host.Levels.Last());
		Assert.Empty(Host.Errors);
	}
}
