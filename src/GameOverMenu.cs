/*
 * Drives the game-over screen. LateUpdate waits for an object named "FemaleSkater01A(Clone)" to
 * appear, rolls a random picture index once, and schedules GameOverMenuActivate one second later.
 * On every frame it also copies score, coins and distance from the static fields of Control and
 * CoinCollider into the labels. Activation mutes audio, shows at most one Heyzap ad, reveals the
 * chosen injury picture and starts the crash animation.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using Heyzap;

public class GameOverMenu : MonoBehaviour {
    public Animator animGameOver;

    public UILabel ScoreNum;
    public UILabel DistanceNum;
    public UILabel CoinsNum;

    /// <summary>
    /// Cleared after an ad is shown, so this instance shows no second ad. It stays true when no ad
    /// was ready, so a later activation tries again.
    /// </summary>
    private bool adBool = true;

    /// <summary>
    /// Latch that makes the detection in LateUpdate fire only once. It is public, so resetting it
    /// to false elsewhere re-arms the game-over sequence.
    /// </summary>
    public bool OneTime;

    public GameObject injuredPic1;
    public GameObject injuredPic2;
    public GameObject injuredPic3;
    public GameObject injuredPic4;
    public GameObject injuredPic5;
    public GameObject injuredPic6;
    public GameObject injuredPic7;
    public GameObject injuredPic8;

    private int randPic;
    private void Awake() {

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        // Prefetching here gives the ads time to load before IsAvailable is checked at game over.
        HZInterstitialAd.Fetch();
        HZVideoAd.Fetch();

        OneTime = false;
    }
    void LateUpdate() {
		
		if (GameObject.Find("FemaleSkater01A(Clone)") != null && OneTime == false) {
			// The integer overload of Range excludes its maximum, so randPic is 0 to 7, one value
			// per picture.
			randPic = UnityEngine.Random.Range(0,8);
			Invoke ("GameOverMenuActivate", 1);
			OneTime = true;
		}

		// For example, distance 120 and a coin bonus of 50 show a score of "170" and a distance of
		// "120m".
		ScoreNum.text = (Control.distance + CoinCollider.CoinBonusScore).ToString();
		CoinsNum.text = CoinCollider.CoinsCollected.ToString();
		DistanceNum.text = Control.distance.ToString() + "m";
    }

    void GameOverMenuActivate() {
		// Sets the global listener volume, muting all game audio. Nothing in this class restores
		// it.
		AudioListener.volume = 0;

		// A video ad is preferred, and the interstitial is shown only when no video is ready.
		if (adBool == true) {
			if (HZVideoAd.IsAvailable ()) {
				HZVideoAd.Show ();
				adBool = false;
			} else if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.Show ();
				adBool = false;
			} 
		}

		// Exactly one picture is enabled and the other seven are disabled. For example, randPic 3
		// shows injuredPic4 only.
		if (randPic == 0) {
			injuredPic1.SetActive (true);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 1) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (true);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 2) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (true);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 3) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (true);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 4) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (true);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 5) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (true);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (false);
		} else if (randPic == 6) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (true);
			injuredPic8.SetActive (false);
		} else if (randPic == 7) {
			injuredPic1.SetActive (false);
			injuredPic2.SetActive (false);
			injuredPic3.SetActive (false);
			injuredPic4.SetActive (false);
			injuredPic5.SetActive (false);
			injuredPic6.SetActive (false);
			injuredPic7.SetActive (false);
			injuredPic8.SetActive (true);
		}
		
		// The Animator controller must define a bool parameter with this exact name.
		animGameOver.SetBool ("CharacterCrashed", true);
    }
}
