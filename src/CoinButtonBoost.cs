/*
 * Runs one shop upgrade with five paid levels. Progress is kept in PlayerPrefs, with one counter
 * for each of two character textures. OnEnable schedules DelayStart, which finds the slider and
 * labels by scene name, creates the counter on first use and draws the current level. After that,
 * FixedUpdate redraws on every physics step and parses the shown price back into price, so OnClick
 * charges whatever number the label displays. A click spends from the CoinsValT balance, raises
 * the counter for the texture now on femaleCivilian, and redraws.
 */
using UnityEngine;
using System;

public class CoinButtonBoost : MonoBehaviour {
	
	public UISlider ProgressBarBoost;
	public UILabel BoostPrice;
	public int price=0;
	public GameObject notEnoughCoins;
	public GameObject BackgroundBoost;
	public UILabel BoostDuration;
	
	public GameObject femaleCivilian;
	public Texture clothes1;
	public Texture clothes2;
	
	public bool oneTime = false;
	
	void OnEnable(){
		// Waits two seconds after each enable. Until DelayStart runs, the UI fields hold whatever
		// the inspector assigned.
		Invoke ("DelayStart", 2f);
		}
	
	public void DelayStart(){

		oneTime = false;
		
		ProgressBarBoost = GameObject.Find("Progress BarBoost").GetComponent<UISlider>();
		BoostPrice = GameObject.Find("PriceBoost").GetComponent<UILabel>();
		// GameObject.Find returns only active objects, and SetValues hides this background at the
		// top level, so a reference already held is kept so it can be switched back on here.
		if (BackgroundBoost == null) BackgroundBoost = GameObject.Find("BackgroundBoost");
		BackgroundBoost.SetActive(true);
		BoostDuration = GameObject.Find("BoostDuration").GetComponent<UILabel>();
		
		// The texture is compared by reference to choose the counter. If the material shows
		// neither texture, nothing is created or drawn.
		if (femaleCivilian.renderer.material.mainTexture == clothes1){
			
			if (!PlayerPrefs.HasKey("BoostClickCount1")){
				PlayerPrefs.SetInt("BoostClickCount1", 0);
				ProgressBarBoost.sliderValue = 0;
			}
			else {
				SetValues();
				}
		}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2){
			
			if (!PlayerPrefs.HasKey("BoostClickCount2")){
				PlayerPrefs.SetInt("BoostClickCount2", 0);
				ProgressBarBoost.sliderValue = 0;}
			
			else {
				SetValues();
				}
		}	
		
	}
	
	
	
	void FixedUpdate () {
		
		SetValues();
		// TryParse gives 0 when the label reads Fully Upgraded, so price falls to 0 at the top
		// level.
		int.TryParse (BoostPrice.text, out price);
	}

	void OnClick(){
			
			if (femaleCivilian.renderer.material.mainTexture == clothes1){
				
				// The balance must be strictly greater than the price: with 750 coins and price
				// 750, the warning object is shown instead.
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("BoostClickCount1", PlayerPrefs.GetInt("BoostClickCount1")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
			if(femaleCivilian.renderer.material.mainTexture == clothes2){
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("BoostClickCount2", PlayerPrefs.GetInt("BoostClickCount2")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
	}
	
	/// <summary>
	/// Turns the stored count into price text, description and slider fill. Count 1 shows 750 and
	/// 0.2, and each level adds 0.2. A count of 5 or more fills the bar and hides the background.
	/// Count 0 matches no branch and leaves the labels unchanged.
	/// </summary>
	void SetValues(){
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1 ){
			
			if (PlayerPrefs.GetInt("BoostClickCount1") == 1) {
				BoostPrice.text = "750";
				BoostDuration.text = "Increase Distance by 30%";
				ProgressBarBoost.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("BoostClickCount1") == 2) {
				BoostPrice.text = "1500";
				BoostDuration.text = "Increase Distance by 50%";
				ProgressBarBoost.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("BoostClickCount1") == 3) {
				BoostPrice.text = "2000";
				BoostDuration.text = "Increase Distance by 75%";
				ProgressBarBoost.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("BoostClickCount1") == 4) {
				BoostPrice.text = "2500";
				BoostDuration.text = "Increase Distance by 110%";
				ProgressBarBoost.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("BoostClickCount1") >= 5 ) {
				BoostPrice.text = "Fully\nUpgraded";
				BoostDuration.text = "";
				ProgressBarBoost.sliderValue =   1;	
				BackgroundBoost.SetActive(false);
				}
			}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2 ){
		
			if (PlayerPrefs.GetInt("BoostClickCount2") == 1) {
				BoostPrice.text = "750";
				BoostDuration.text = "Increase Distance by 30%";
				ProgressBarBoost.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("BoostClickCount2") == 2) {
				BoostPrice.text = "1500";
				BoostDuration.text = "Increase Distance by 50%";
				ProgressBarBoost.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("BoostClickCount2") == 3) {
				BoostPrice.text = "2000";
				BoostDuration.text = "Increase Distance by 75%";
				ProgressBarBoost.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("BoostClickCount2") == 4) {
				BoostPrice.text = "2500";
				BoostDuration.text = "Increase Distance by 110%";
				ProgressBarBoost.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("BoostClickCount2") >= 5 ) {
				BoostPrice.text = "Fully\nUpgraded";
				BoostDuration.text = "";
				ProgressBarBoost.sliderValue =   1;
				BackgroundBoost.SetActive(false);
				}
		}
		}
		
	}
