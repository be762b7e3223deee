// Scene 0 as the start example lays it out, the loading screen and the car choice.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MainMenuScene;

public class MenuTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void MenuStartPlaysMusicRunsTheLogoChainAndSetsUpTheAdsOnce()
	{
		// With a null level, Open stops after scene 0's first frame.
		Scene.Open(null, null);
		StringWriter trace = new StringWriter();
		Console.SetOut(trace);
		Host.Trace = true;
		Assert.True(Find("BgSound").GetComponent<AudioSource>().isPlaying);
		Host.Run(4f);
		// `[^$]*` lets any text without a dollar sign sit between the four names, so only their
		// order is checked.
		Assert.Matches("Logo.ScaleFun[^$]*Logo.ScaleStudio[^$]*Logo.AnimHat[^$]*Logo.StartMenu", trace.ToString());
		foreach (string part in new[] { "Kids", "Fun", "Studio" })
			Assert.Equal(1f, Find(part).transform.localScale.x, 3);
		Assert.Equal(0f, Find("MainMenu").transform.position.magnitude, 3);
		// Scene 0 is loaded a second time and laid out again, and Assert.Single then checks that
		// each ad setup call was logged only once over both loads.
		Host.LayOut = level => MainMenuScene.LayOut();
		Application.LoadLevel(0);
		Host.Frame(2);
		Assert.Single(AdCalls.Log, call => call == "banner banner-id show");
		Assert.Single(AdCalls.Log, call => call == "interstitial interstitial-id load child-directed");
		Assert.Single(AdCalls.Log, call => call == "unity ads unity-id initialize");
		Assert.Single(AdCalls.Log, call => call == "chartboost cache Default");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PrivacyPanelDisablesTheMenuAndTheExitKeyUntilOk()
	{
		Scene.Open(null, null);
		mainmenu menu = Find("tk2dCamera").GetComponent<mainmenu>();
		menu.privacy();
		// Escape is held while the privacy panel is open, and the exit dialog flag must stay
		// false.
		Host.Keys.Add(KeyCode.Escape);
		Host.Frame();
		Assert.True(menu.panel.activeSelf);
		Assert.False(Scene.Enabled("Play") || Scene.Enabled("RateUs") || Find("privacy").GetComponent<UnityEngine.UI.Button>().enabled);
		Assert.False(GameManager.Instance.b_ExitDialogEnable);
		// Escape is released before ok, so that it is not read again afterwards.
		Host.Keys.Clear();
		menu.ok();
		Assert.False(menu.panel.activeSelf);
		Assert.True(Scene.Enabled("Play") && Scene.Enabled("RateUs") && Find("privacy").GetComponent<UnityEngine.UI.Image>().enabled);
	}

	[Fact]
	public void EscapeSlidesTheExitDialogInNoSlidesItOutYesQuits()
	{
		Scene.Open(null, null);
		// One frame with Escape held opens the dialog, which then slides from x 10 to 0 within
		// half a second.
		Host.Keys.Add(KeyCode.Escape);
		Host.Frame();
		Host.Keys.Clear();
		Host.Run(0.5f);
		Assert.Equal(0f, Find("ExitDialog").transform.position.x, 3);
		Assert.False(Scene.Enabled("Play") || Scene.Enabled("RateUs") || Find("privacy").GetComponent<UnityEngine.UI.Button>().enabled);
		Host.Tap(Find("BtnNo"));
		Host.Run(0.5f);
		Assert.Equal(10f, Find("ExitDialog").transform.position.x, 3);
		Assert.True(Scene.Enabled("Play") && Scene.Enabled("RateUs") && Find("privacy").GetComponent<UnityEngine.UI.Button>().enabled);
		Assert.False(Host.Quit);
		Host.Tap(Find("BtnYes"));
		Assert.True(Host.Quit);
	}

	[Fact]
	public void RateUsOpensTheMarketPageButNotWhileTheExitDialogIsOpen()
	{
		Scene.Open(null, null);
		Host.Tap(Find("RateUs"));
		// The test expects a single URL open.
		Assert.Equal(new[] { "market://details?id=org.example.carwash" }, Host.Urls);
		Host.Keys.Add(KeyCode.Escape);
		Host.Frame();
		// With the exit dialog open, calling OnRateUs directly must add no second URL.
		Find("tk2dCamera").GetComponent<mainmenu>().OnRateUs();
		Assert.Single(Host.Urls);
	}

	[Fact]
	public void MoreGamesOpensTheAccountsSearchButNotWhileTheExitDialogIsOpen()
	{
		Scene.Open(null, null);
		TsAdsManager.LoadMoreFun();
		Assert.Equal(new[] { "market://search?q=pub:JalvaNex" }, Host.Urls);
		// Setting the flag directly stands in for an open exit dialog.
		GameManager.Instance.b_ExitDialogEnable = true;
		TsAdsManager.LoadMoreFun();
		Assert.Single(Host.Urls);
	}

	[Fact]
	public void PlayFillsTheLoadingScreenForAboutTwoAndAHalfSecondsThenLoadsTheSelection()
	{
		Scene.Open(null, null);
		// The logo chain takes four seconds before Play is tapped.
		Host.Run(4f);
		Host.Tap(Find("Play"));
		Assert.True(Find("Sound").GetComponent<AudioSource>().isPlaying);
		Assert.Null(Find("MainMenu"));
		// At 2.3 seconds, no level is loaded yet and the fill width is between 0.9 and 1. At 2.6
		// seconds, 2Selection has loaded.
		Host.Run(2.3f);
		Assert.Empty(Host.Levels);
		Assert.InRange(Find("fill").GetComponent<tk2dClippedSprite>().ClipRect.width, 0.9f, 1f);
		Host.Run(0.3f);
		Assert.Equal(new[] { "2Selection" }, Host.Levels);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CarChoiceStoresTheCarLoadsTheWashAndShowsTheInterstitial()
	{
		Scene.Open("2Selection", () =>
		{
			GameObject camera = Make("tk2dCamera");
			camera.AddComponent<SelectionObj>();
			Button("Car3", camera, "CarClick").GetComponent<tk2dButton>().argument = 3;
		});
		Host.Tap(Find("Car3"));
		// Argument 3 is stored as carNmbr 2, one less.
		Assert.Equal(2, GameManager.Instance.carNmbr);
		Assert.Equal("3Washing", Host.Levels.Last());
		Assert.Equal("interstitial interstitial-id shown", AdCalls.Log.Last());
		Assert.Empty(Host.Errors);
	}
}
