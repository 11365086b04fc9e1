using UnityEngine;

/// <summary>
/// Public methods meant as UI button handlers. The ad calls forward to the shared AdsManager
/// instance.
/// </summary>
public class ShowAds : MonoBehaviour {

	public void Splash()		//Show Splash Screen
	{
		// Loads build index 0, which must be the splash scene.
		Application.LoadLevel(0);
	}

	public void ShowInterstitial()		// Show Interstitial Ads
	{
		AdsManager.Instance.ShowInterstitial ();
	}

	public void ShowStartApp()		// Show StartApp Ads
	{
		AdsManager.Instance.ShowStartApp ();
	}

	public void ShowUnityadd()		// Show Unityadd Ads
	{
		AdsManager.Instance.ShowUnityadd ();
	}

	public void ShowHeyzapp()		// Show Heyzapp Ads
	{
		AdsManager.Instance.ShowHeyzapp ();
	}

	public void ShowBanner()		// Show Banner Ads
	{
		AdsManager.Instance.ShowBannnerAtTop ();
	}

	public void HideBanner()		// Hide Banner
	{
		AdsManager.Instance.HideBannner ();
	}

	public void Restart()			// Restart Game
	{
		// Reloads the current scene by index, resetting all its state.
		Application.LoadLevel(Application.loadedLevel);
	}
}
