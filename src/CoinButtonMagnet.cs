/*
 * Handles the magnet upgrade button, one of several shop buttons that spend the same CoinsValT
 * balance. Each of two character textures has its own five-level counter in PlayerPrefs. One
 * second after enable, DelayStart finds the UI by scene name, makes sure the current texture's
 * counter exists and draws it. FixedUpdate repeatedly redraws and parses the price label into
 * price. OnClick uses that price to pay, advance the counter, log the new count and refresh the
 * display.
 */
using UnityEngine;
using System;

public class CoinButtonMagnet : MonoBehaviour {
	
	public UISlider ProgressBarMagnet;
	public UILabel  MagnetPrice;
	public GameObject notEnoughCoins;
	public int price=0;
	public GameObject BackgroundMagnet;
	public UILabel MagnetDuration;
	
	public GameObject femaleCivilian;
	public Texture clothes1;
	public Texture clothes2;
	
	void Awake() {
		}
	
	void OnEnable(){
		// The one-second delay applies on every enable, so the UI lookups run again each time.
		Invoke ("DelayStart", 1f);		
		}
	
	
	public void DelayStart(){
		
		ProgressBarMagnet = GameObject.Find("Progress BarMagnet").GetComponent<UISlider>();
		MagnetPrice = GameObject.Find("PriceMagnet").GetComponent<UILabel>();
		// Find returns only active objects. Because the top level hides this background, an
		// existing reference is what lets it be reactivated here.
		if (BackgroundMagnet == null) BackgroundMagnet = GameObject.Find("BackgroundMagnet");
		BackgroundMagnet.SetActive(true);
		MagnetDuration = GameObject.Find("MagnetDuration").GetComponent<UILabel>();
		
		// If the material shows neither texture, nothing is created and nothing is drawn.
		if (femaleCivilian.renderer.material.mainTexture == clothes1){
			
			if (!PlayerPrefs.HasKey("MagnetClickCount1")){
				PlayerPrefs.SetInt("MagnetClickCount1", 0);
				ProgressBarMagnet.sliderValue = 0;
			}
			else {
				SetValues();
				}
		}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2){
			
			if (!PlayerPrefs.HasKey("MagnetClickCount2")){
				PlayerPrefs.SetInt("MagnetClickCount2", 0);
				ProgressBarMagnet.sliderValue = 0;}
			
			else {
				SetValues();
				}
		}	
	}
	
	
	
	void FixedUpdate () {
		
		SetValues();
		// Once the label reads Fully Upgraded, the parse fails and price is set to 0.
		int.TryParse (MagnetPrice.text, out price);
		}

	void OnClick(){
			
			if (femaleCivilian.renderer.material.mainTexture == clothes1){
				
				// Coins must exceed the price, so 750 coins cannot buy a 750 level. On success,
				// the new count is printed to the console.
				if (PlayerPrefs.GetInt("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt("MagnetClickCount1", PlayerPrefs.GetInt("MagnetClickCount1")+1 );
					print (PlayerPrefs.GetInt("MagnetClickCount1"));
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
					}
				}				
			
			// This is checked separately from the clothes1 branch and uses the MagnetClickCount2
			// counter.
			if(femaleCivilian.renderer.material.mainTexture == clothes2){
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("MagnetClickCount2", PlayerPrefs.GetInt("MagnetClickCount2")+1 );
					print (PlayerPrefs.GetInt("MagnetClickCount2"));
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
					}
			}			
		}
	
	/// <summary>
	/// Sets the price label, description and slider from the current texture's count. Count 3, for
	/// example, shows 2000 and fill 0.6, and counts from 5 upward show Fully Upgraded. Count 0
	/// matches no branch, so the labels keep their earlier text.
	/// </summary>
	void SetValues(){
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1 ){
			
			if (PlayerPrefs.GetInt("MagnetClickCount1") == 1) {
				MagnetPrice.text = "750";
				MagnetDuration.text = "Increase Duration by 30%";
				ProgressBarMagnet.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("MagnetClickCount1") == 2) {
				MagnetPrice.text = "1500";
				MagnetDuration.text = "Increase Duration by 50%";
				ProgressBarMagnet.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("MagnetClickCount1") == 3) {
				MagnetPrice.text = "2000";
				MagnetDuration.text = "Increase Duration by 75%";
				ProgressBarMagnet.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("MagnetClickCount1") == 4) {
				MagnetPrice.text = "2500";
				MagnetDuration.text = "Increase Duration by 110%";
				ProgressBarMagnet.sliderValue =   0.8f;	}
				
			
			// At the top level the background is hidden before the bar is filled and the
			// description cleared.
			if (PlayerPrefs.GetInt("MagnetClickCount1") >= 5 ) {
				MagnetPrice.text = "Fully\nUpgraded";
				BackgroundMagnet.SetActive(false);
				ProgressBarMagnet.sliderValue =   1;	
				MagnetDuration.text = "";
				}
			}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2 ){
		
			if (PlayerPrefs.GetInt("MagnetClickCount2") == 1) {
				MagnetPrice.text = "750";
				MagnetDuration.text = "Increase Duration by 30%";
				ProgressBarMagnet.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("MagnetClickCount2") == 2) {
				MagnetPrice.text = "1500";
				MagnetDuration.text = "Increase Duration by 50%";
				ProgressBarMagnet.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("MagnetClickCount2") == 3) {
				MagnetPrice.text = "2000";
				MagnetDuration.text = "Increase Duration by 75%";
				ProgressBarMagnet.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("MagnetClickCount2") == 4) {
				MagnetPrice.text = "2500";
				MagnetDuration.text = "Increase Duration by 110%";
				ProgressBarMagnet.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("MagnetClickCount2") >= 5 ) {
				MagnetPrice.text = "Fully\nUpgraded";
				BackgroundMagnet.SetActive(false);
				ProgressBarMagnet.sliderValue =   1;
				MagnetDuration.text = "";
				}
		}
	}
	
}
