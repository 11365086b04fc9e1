// Stand-ins for the ad services the game calls: Unity Ads (UnityEngine.Advertisements), the Heyzap SDK and the
// project's AdsManager prefab. No ad is fetched or shown; each call is only recorded for the host to read.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static readonly List<string> Initialized = new List<string>();
		public static void Initialize(string gameId) { Initialized.Add(gameId); }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static readonly List<string> Started = new List<string>();
		public static void Start(string publisherId, int flags) { Started.Add(publisherId); }
	}

	// Fetch makes one ad ready; Show records it and uses it up.
	public static class HZInterstitialAd
	{
		static bool ready;
		public static int Shown { get; private set; }
		public static void Fetch() { ready = true; }
		public static bool IsAvailable() { return ready; }
		public static void Show() { if (ready) { ready = false; Shown++; } }
		public static void Reset() { ready = false; Shown = 0; }
	}

	public static class HZVideoAd
	{
		static bool ready;
		public static int Shown { get; private set; }
		public static void Fetch() { ready = true; }
		public static bool IsAvailable() { return ready; }
		public static void Show() { if (ready) { ready = false; Shown++; } }
		public static void Reset() { ready = false; Shown = 0; }
	}
}

public class AdsManager
{
	static AdsManager instance;
	public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }
	public readonly List<string> Shown = new List<string>();
	public bool BannerShown { get; private set; }
	public static void Reset() { instance = null; }

	public void ShowInterstitial() { Shown.Add("Interstitial"); }
	public void ShowStartApp() { Shown.Add("StartApp"); }
	public void ShowUnityadd() { Shown.Add("UnityAds"); }
	public void ShowHeyzapp() { Shown.Add("Heyzap"); }
	public void ShowBannnerAtTop() { Shown.Add("Banner"); BannerShown = true; }
	public void HideBannner() { BannerShown = false; }
}
