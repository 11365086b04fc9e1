/*
 * Controls the invisibility upgrade button, which steps through five levels stored in PlayerPrefs
 * with a separate counter for each of two outfit textures. OnEnable schedules DelayStart after 1.5
 * seconds. DelayStart binds the slider, price label, description label and background by scene
 * name, then creates the counter at 0 or draws the saved level. FixedUpdate redraws continually
 * and sets price from the price label text. OnClick charges that price against CoinsValT, advances
 * the counter for the texture on femaleCivilian and redraws.
 */
using UnityEngine;
using System;


public class CoinButtonInvisibility : MonoBehaviour {

	public UISlider ProgressBarInvisibility;
	public UILabel InvisibilityPrice;
	public int price=0;
	public GameObject notEnoughCoins;
	public GameObject BackgroundInvisibility; 
	public UILabel InvisibilityDuration;
	
	public GameObject femaleCivilian;
	public Texture clothes1;
	public Texture clothes2;
	
		void OnEnable(){
		// Invoke runs DelayStart 1.5 seconds after each enable.
		Invoke ("DelayStart", 1.5f);
		}

	
	public void DelayStart(){

		ProgressBarInvisibility = GameObject.Find("Progress BarInvisibility").GetComponent<UISlider>();
		InvisibilityPrice = GameObject.Find("PriceInvisibility").GetComponent<UILabel>();
		// The background can be inactive once the top level is reached, and Find cannot locate
		// inactive objects, so an existing reference is reused to reactivate it.
		if (BackgroundInvisibility == null) BackgroundInvisibility = GameObject.Find("BackgroundInvisibility");
		BackgroundInvisibility.SetActive(true);
		InvisibilityDuration = GameObject.Find("InvisibilityDuration").GetComponent<UILabel>();
		
		// The material texture is compared by reference with clothes1 and clothes2. Only a
		// matching texture creates or draws its counter.
		if (femaleCivilian.renderer.material.mainTexture == clothes1){
			
			// First use: the counter is stored as 0 and the bar emptied. Otherwise the saved level
			// is drawn.
			if (!PlayerPrefs.HasKey("InvisibilityClickCount1")){
				PlayerPrefs.SetInt("InvisibilityClickCount1", 0);
				ProgressBarInvisibility.sliderValue = 0;
			}
			else {
				SetValues();
				}
		}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2){
			
			if (!PlayerPrefs.HasKey("InvisibilityClickCount2")){
				PlayerPrefs.SetInt("InvisibilityClickCount2", 0);
				ProgressBarInvisibility.sliderValue = 0;}
			
			else {
				SetValues();
				}
		}		
	}
	
	
	
	void FixedUpdate () {
		
		SetValues();
		// price mirrors the label. When the label reads Fully Upgraded, TryParse sets it to 0.
		int.TryParse (InvisibilityPrice.text, out price);
	}

	void OnClick(){
			
			if (femaleCivilian.renderer.material.mainTexture == clothes1){
				
				
				// Example: with 2000 coins and price 1500, CoinsValT drops to 500 and
				// InvisibilityClickCount1 rises from 2 to 3. With exactly 1500 coins the check
				// fails and the warning appears.
				if (PlayerPrefs.GetInt("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("InvisibilityClickCount1", PlayerPrefs.GetInt("InvisibilityClickCount1")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
			// Uses the same rules as the clothes1 branch, but writes InvisibilityClickCount2.
			if(femaleCivilian.renderer.material.mainTexture == clothes2){
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("InvisibilityClickCount2", PlayerPrefs.GetInt("InvisibilityClickCount2")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
	}
	
	/// <summary>
	/// Chooses the display for the current texture's count. Count 2, for example, shows price 1500,
	/// a 50% duration text and fill 0.4. Counts of 5 or more show Fully Upgraded and hide the
	/// background. Count 0 leaves the labels as they were.
	/// </summary>
	void SetValues(){
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1 ){
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount1") == 1) {
				InvisibilityPrice.text = "750";
				InvisibilityDuration.text = "Increase Duration by 30%";
				ProgressBarInvisibility.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount1") == 2) {
				InvisibilityPrice.text = "1500";
				InvisibilityDuration.text = "Increase Duration by 50%";
				ProgressBarInvisibility.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("InvisibilityClickCount1") == 3) {
				InvisibilityPrice.text = "2000";
				InvisibilityDuration.text = "Increase Duration by 75%";
				ProgressBarInvisibility.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount1") == 4) {
				InvisibilityPrice.text = "2500";
				InvisibilityDuration.text = "Increase Duration by 110%";
				ProgressBarInvisibility.sliderValue =   0.8f;	}
				
			
			// The test is greater than or equal, so counts above 5 still show the top level.
			if (PlayerPrefs.GetInt("InvisibilityClickCount1") >= 5 ) {
				InvisibilityPrice.text = "Fully\nUpgraded";
				InvisibilityDuration.text = "";
				ProgressBarInvisibility.sliderValue =   1;	
				BackgroundInvisibility.SetActive(false);
				}
			}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2 ){
		
			if (PlayerPrefs.GetInt("InvisibilityClickCount2") == 1) {
				InvisibilityPrice.text = "750";
				InvisibilityDuration.text = "Increase Duration by 30%";
				ProgressBarInvisibility.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount2") == 2) {
				InvisibilityPrice.text = "1500";
				InvisibilityDuration.text = "Increase Duration by 50%";
				ProgressBarInvisibility.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("InvisibilityClickCount2") == 3) {
				InvisibilityPrice.text = "2000";
				InvisibilityDuration.text = "Increase Duration by 75%";
				ProgressBarInvisibility.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount2") == 4) {
				InvisibilityPrice.text = "2500";
				InvisibilityDuration.text = "Increase Duration by 110%";
				ProgressBarInvisibility.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("InvisibilityClickCount2") >= 5 ) {
				InvisibilityPrice.text = "Fully\nUpgraded";
				InvisibilityDuration.text = "";
				ProgressBarInvisibility.sliderValue =   1;
				BackgroundInvisibility.SetActive(false);
				}
		}
		}
		
	}
