// STAND-INS for the three ad SDKs (Google Mobile Ads, Unity Ads, Chartboost), not the SDKs: each
// call is recorded in AdCalls.Log and printed; no ad is fetched or shown. An interstitial shows
// only once it is loaded (cached); an AdMob interstitial once for each load.
using System;
using System.Collections.Generic;

public static class AdCalls
{
	public static readonly List<string> Log = new List<string>();
	internal static void Record(string call) { Log.Add(call); Console.WriteLine("ad: " + call); }
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

	public class AdRequest
	{
		public bool childDirected;
		public class Builder
		{
			bool child;
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { child = tagForChildDirectedTreatment; return this; }
			public AdRequest Build() { return new AdRequest { childDirected = child }; }
		}
	}

	public class BannerView
	{
		readonly string id;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; AdCalls.Record("banner " + id + " at " + position); }
		public void LoadAd(AdRequest request) { AdCalls.Record("banner " + id + " load" + (request.childDirected ? " child-directed" : "")); }
		public void Show() { AdCalls.Record("banner " + id + " show"); }
		public void Hide() { AdCalls.Record("banner " + id + " hide"); }
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;
		public InterstitialAd(string adUnitId) { id = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; AdCalls.Record("interstitial " + id + " load" + (request.childDirected ? " child-directed" : "")); }
		public void Show() { AdCalls.Record("interstitial " + id + (loaded ? " shown" : " not loaded")); loaded = false; }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		/// <summary>
		/// Always true in this stub; the real property depends on the platform the game runs on.
		/// </summary>
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId) { ready = true; AdCalls.Record("unity ads " + gameId + " initialize"); }
		/// <summary>
		/// Ready right after Initialize here; Unity Ads reports ready only once an ad has been
		/// fetched.
		/// </summary>
		public static bool IsReady() { return ready; }
		public static void Show() { AdCalls.Record("unity ad shown"); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() { return "Default"; }
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static void cacheInterstitial(CBLocation location) { cached.Add(location); AdCalls.Record("chartboost cache " + location); }
		public static void showInterstitial(CBLocation location) { AdCalls.Record("chartboost " + location + (cached.Contains(location) ? " shown" : " not cached")); }
	}
}
