// The start example: it does the host's part for scene 0. It lays out the main menu's named
// objects in code, runs frames, taps Play as a player would, and prints what happens until level
// 2Selection is asked for.
using System;
using UnityEngine;

public static class MainMenuScene
{
	/// <summary>
	/// Creates a named object at x, y relative to its parent, or at world x, y when it has none.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject o = new GameObject(name);
		// The parent is set before the position, so x and y end up local: Play at (-0.65, -6)
		// under MainMenu at (0, 10) sits at world (-0.65, 4).
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Makes a named object whose tk2dButton holds the given target object and message name.
	/// </summary>
	public static GameObject Button(string name, GameObject target, string message, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject o = Make(name, parent, x, y);
		tk2dButton button = o.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return o;
	}

	// Scene 0: the main menu, the intro logo, the loading screen, the exit dialog and the ads.
	public static void LayOut()
	{
		// The drag scripts look this object up by the name tk2dCamera. It also carries mainmenu,
		// which the Play and RateUs buttons name as their target.
		GameObject camera = Make("tk2dCamera");
		camera.AddComponent<Camera>();
		mainmenu menu = camera.AddComponent<mainmenu>();

		foreach (string part in new[] { "Kids", "Fun", "Studio" })
			Make(part).transform.localScale = new Vector3(0, 0, 1);
		Make("HatAnim").AddComponent<tk2dSpriteAnimator>();

		GameObject mainMenu = Make("MainMenu", null, 0, 10);
		Make("Cars", mainMenu, -22f, -0.09f);
		Make("Logo", mainMenu, -1.17f, 6f).AddComponent<Logo>();
		Button("Play", camera, "OnPlay", mainMenu, -0.65f, -6f);
		Button("RateUs", camera, "OnRateUs", mainMenu, -3.7f, -6f);
		GameObject privacy = Make("privacy", mainMenu);
		privacy.AddComponent<UnityEngine.UI.Button>();
		privacy.AddComponent<UnityEngine.UI.Image>();
		menu.panel = Make("panel");
		menu.panel.SetActive(false);

		GameObject bgSound = Make("BgSound");
		bgSound.AddComponent<AudioSource>();
		bgSound.AddComponent<BgSoundController>();
		Make("Sound").AddComponent<AudioSource>();

		GameObject exit = Make("ExitDialog", null, 10f, 0);
		exit.AddComponent<ExitDialog>();
		Button("BtnYes", exit, "BtnYes", exit, -1f, 0);
		Button("BtnNo", exit, "BtnNo", exit, 1f, 0);

		GameObject loading = Make("Loading");
		// loadingSceen is woken as soon as it is added, so its Awake runs before fill, menObj and
		// exitBox are assigned. The whole Loading object is then switched off until something
		// activates it.
		loadingSceen screen = loading.AddComponent<loadingSceen>();
		screen.fill = Make("fill", loading);
		// A clip width of 0 starts the fill empty. The main loop prints this width while it loads.
		screen.fill.AddComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 0, 1);
		screen.menObj = mainMenu;
		screen.exitBox = exit;
		Make("LogoL", loading);
		loading.SetActive(false);
		menu.loadingSc = loading;

		// The ad settings are assigned after AddComponent, so Awake sees default values. Start,
		// which runs on the first Host frame, sees the values set here.
		TsAdsManager ads = Make("AdsManager").AddComponent<TsAdsManager>();
		ads.PSBannerID = "banner-id";
		ads.PSInterstitialID = "interstitial-id";
		ads.PSUnityID = "unity-id";
		ads.GooglePackage = "org.example.carwash";
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.JalvaNex;
		ads.GameGenre = GameType.Game2D;
	}
}

public static class Program
{
	public static int Main()
	{
		Host.Trace = true;
		Host.LayOut = level => Console.WriteLine("host: level " + level + " is asked for; this example lays out scene 0 only");
		MainMenuScene.LayOut();
		Console.WriteLine("menu starts");
		Host.Frame();
		Console.WriteLine("BgSound playing: " + GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying);
		// 4 s at the host's 0.02 s step is 200 frames.
		Host.Run(4f);
		Console.WriteLine("MainMenu at " + GameObject.Find("MainMenu").transform.position);
		Console.WriteLine("tap Play");
		// A tap is a press, one frame, a release and another frame.
		Host.Tap(GameObject.Find("Play"));
		// Stops at the first level load, or after 500 frames, which is 10 s at 0.02 s.
		for (int i = 0; Host.Levels.Count == 0 && i < 500; i++)
		{
			Host.Frame();
			// Every 25th frame (0.5 s), while fill can still be found active, prints the fill's
			// clip width.
			if (i % 25 == 0 && GameObject.Find("fill") != null)
				Console.WriteLine("loading fill " + GameObject.Find("fill").GetComponent<tk2dClippedSprite>().ClipRect.width.ToString("0.00") + " at " + Time.time.ToString("0.00") + " s");
		}
		Console.WriteLine(Host.Errors.Count + " errors logged");
		// Exit code 0 only when nothing was logged as an error and 2Selection is among the loaded
		// levels.
		return Host.Errors.Count == 0 && Host.Levels.Contains("2Selection") ? 0 : 1;
	}
}
