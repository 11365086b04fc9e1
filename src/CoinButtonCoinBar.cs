/*
 * Drives the bar-fill upgrade button. The level is stored in PlayerPrefs under one counter per
 * outfit texture, and each level sets the price label, the description and a slider. DelayStart
 * runs three seconds after enable. It binds the UI objects by name, creates a missing counter at 0
 * and draws the level. FixedUpdate keeps redrawing and reparsing the price label into price, which
 * is what OnClick subtracts from the CoinsValT balance before it raises the counter.
 */
using UnityEngine;
using System;


public class CoinButtonCoinBar : MonoBehaviour {

	public UISlider ProgressBarCoinBar;
	public UILabel DoublerPrice;
	public int price=0;
	public GameObject notEnoughCoins;
	public GameObject BackgroundDoubler;
	public UILabel DoublerDuration;
	
	public GameObject femaleCivilian;
	public Texture clothes1;
	public Texture clothes2;
	
	public bool oneTime = false;
	
	void OnEnable(){
		// Three-second delay. The other upgrade buttons use their own delays.
		Invoke ("DelayStart", 3f);
		}
	
	public void DelayStart(){

		oneTime = false;
		
		ProgressBarCoinBar = GameObject.Find("Progress BarCoinBar").GetComponent<UISlider>();
		DoublerPrice = GameObject.Find("PriceCoinBar").GetComponent<UILabel>();
		// The background is searched for only when no reference is held, because Find cannot
		// locate it after SetValues has deactivated it.
		if (BackgroundDoubler == null) BackgroundDoubler = GameObject.Find("BackgroundCoinBar");
		BackgroundDoubler.SetActive(true);
		DoublerDuration = GameObject.Find("CoinBarDuration").GetComponent<UILabel>();
		
		// Only the counter belonging to the current texture is created or drawn. A missing key
		// starts at level 0 with an empty bar.
		if (femaleCivilian.renderer.material.mainTexture == clothes1){
			
			if (!PlayerPrefs.HasKey("CoinBarClickCount1")){
				PlayerPrefs.SetInt("CoinBarClickCount1", 0);
				ProgressBarCoinBar.sliderValue = 0;
			}
			else {
				SetValues();
				}
		}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2){
			
			if (!PlayerPrefs.HasKey("CoinBarClickCount2")){
				PlayerPrefs.SetInt("CoinBarClickCount2", 0);
				ProgressBarCoinBar.sliderValue = 0;}
			
			else {
				SetValues();
				}
		}	
		// Redraws once more after the branches, so when the key already exists SetValues runs
		// twice. Both passes write the same values.
		SetValues ();
		
	}
	
	
	
	void FixedUpdate () {
		
		SetValues();
		// At the top level the label holds non-numeric text, so TryParse sets price to 0.
		int.TryParse (DoublerPrice.text, out price);
	}

	void OnClick(){
			
			if (femaleCivilian.renderer.material.mainTexture == clothes1){
				
				// Example: with 1000 coins and the label showing 750, the balance becomes 250,
				// CoinBarClickCount1 goes from 1 to 2, and the redraw shows 1500.
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("CoinBarClickCount1", PlayerPrefs.GetInt("CoinBarClickCount1")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
			if(femaleCivilian.renderer.material.mainTexture == clothes2){
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("CoinBarClickCount2", PlayerPrefs.GetInt("CoinBarClickCount2")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
	}
	
	/// <summary>
	/// Each separate if tests the stored count: counts 1 to 4 give prices 750, 1500, 2000 and 2500
	/// with fills 0.2 to 0.8. A count of 5 or above shows Fully Upgraded, fills the bar and hides
	/// the background.
	/// </summary>
	void SetValues(){
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1 ){
			
			if (PlayerPrefs.GetInt("CoinBarClickCount1") == 1) {
				DoublerPrice.text = "750";
				DoublerDuration.text = "Bar fills faster by 30%";
				ProgressBarCoinBar.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("CoinBarClickCount1") == 2) {
				DoublerPrice.text = "1500";
				DoublerDuration.text = "Bar fills faster by 50%";
				ProgressBarCoinBar.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("CoinBarClickCount1") == 3) {
				DoublerPrice.text = "2000";
				DoublerDuration.text = "Bar fills faster by 75%";
				ProgressBarCoinBar.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("CoinBarClickCount1") == 4) {
				DoublerPrice.text = "2500";
				DoublerDuration.text = "Bar fills faster by 110%";
				ProgressBarCoinBar.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("CoinBarClickCount1") >= 5 ) {
				DoublerPrice.text = "Fully\nUpgraded";
				DoublerDuration.text = "";
				ProgressBarCoinBar.sliderValue =   1;	
				BackgroundDoubler.SetActive(false);
				}
			}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2 ){
		
			if (PlayerPrefs.GetInt("CoinBarClickCount2") == 1) {
				DoublerPrice.text = "750";
				DoublerDuration.text = "Bar fills faster by 30%";
				ProgressBarCoinBar.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("CoinBarClickCount2") == 2) {
				DoublerPrice.text = "1500";
				DoublerDuration.text = "Bar fills faster by 50%";
				ProgressBarCoinBar.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("CoinBarClickCount2") == 3) {
				DoublerPrice.text = "2000";
				DoublerDuration.text = "Bar fills faster by 75%";
				ProgressBarCoinBar.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("CoinBarClickCount2") == 4) {
				DoublerPrice.text = "2500";
				DoublerDuration.text = "Bar fills faster by 110%";
				ProgressBarCoinBar.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("CoinBarClickCount2") >= 5 ) {
				DoublerPrice.text = "Fully\nUpgraded";
				DoublerDuration.text = "";
				ProgressBarCoinBar.sliderValue =   1;
				BackgroundDoubler.SetActive(false);
				}
		}
		}
		
	}
