/*
 * Manages a five-level duration upgrade bought with the coin balance in CoinsValT. Each of the two
 * outfit textures has its own level counter in PlayerPrefs. DelayStart runs 2.5 seconds after
 * enable, finds the slider and labels, and creates or draws the counter. From then on, FixedUpdate
 * redraws from PlayerPrefs and reads the price back from the label text. OnClick depends on that
 * parsed price: it deducts the price, increments the counter for the texture currently shown and
 * redraws at once.
 */
using UnityEngine;
using System;


public class CoinButtonDoubler : MonoBehaviour {

	public UISlider ProgressBarDoubler;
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
		// DelayStart is called 2.5 seconds after each enable, so the lookups repeat every time the
		// object is re-enabled.
		Invoke ("DelayStart", 2.5f);
		}
	
	public void DelayStart(){

		oneTime = false;
		
		ProgressBarDoubler = GameObject.Find("Progress BarCoinDoubler").GetComponent<UISlider>();
		DoublerPrice = GameObject.Find("PriceDoubler").GetComponent<UILabel>();
		// Holding the reference matters because Find skips inactive objects, and the top level
		// deactivates this background.
		if (BackgroundDoubler == null) BackgroundDoubler = GameObject.Find("BackgroundDoubler");
		BackgroundDoubler.SetActive(true);
		DoublerDuration = GameObject.Find("DoublerDuration").GetComponent<UILabel>();
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1){
			
			// A missing key is written as 0. Level 0 has no branch in SetValues, so the slider is
			// reset here instead.
			if (!PlayerPrefs.HasKey("DoublerClickCount1")){
				PlayerPrefs.SetInt("DoublerClickCount1", 0);
				ProgressBarDoubler.sliderValue = 0;
			}
			else {
				SetValues();
				}
		}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2){
			
			if (!PlayerPrefs.HasKey("DoublerClickCount2")){
				PlayerPrefs.SetInt("DoublerClickCount2", 0);
				ProgressBarDoubler.sliderValue = 0;}
			
			else {
				SetValues();
				}
		}	
		// An unconditional redraw, which repeats the one in the else branches when the key already
		// exists.
		SetValues ();
		
	}
	
	
	
	void FixedUpdate () {
		
		SetValues();
		// price follows the label text. For "Fully\nUpgraded" the parse fails and price becomes 0.
		int.TryParse (DoublerPrice.text, out price);
	}

	void OnClick(){
			
			if (femaleCivilian.renderer.material.mainTexture == clothes1){
				
				// The coin balance must be greater than the price, not equal to it. If it is not,
				// the not-enough-coins object is activated and nothing is stored.
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("DoublerClickCount1", PlayerPrefs.GetInt("DoublerClickCount1")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
			// This is a separate if, not an else, so the second texture is checked again after the
			// first branch.
			if(femaleCivilian.renderer.material.mainTexture == clothes2){
				if (PlayerPrefs.GetInt ("CoinsValT")>price){
					PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")- price);
					PlayerPrefs.SetInt ("DoublerClickCount2", PlayerPrefs.GetInt("DoublerClickCount2")+1 );
					SetValues();}
				
				else {
					notEnoughCoins.SetActive(true);
				}
			}
			
	}
	
	/// <summary>
	/// Redraws the level of the current texture. Counts 1 to 4 set prices 750, 1500, 2000 and 2500
	/// and fills 0.2, 0.4, 0.6 and 0.8. Any count of 5 or more shows Fully Upgraded, clears the
	/// description, fills the bar and deactivates the background.
	/// </summary>
	void SetValues(){
		
		if (femaleCivilian.renderer.material.mainTexture == clothes1 ){
			
			if (PlayerPrefs.GetInt("DoublerClickCount1") == 1) {
				DoublerPrice.text = "750";
				DoublerDuration.text = "Increase Duration by 30%";
				ProgressBarDoubler.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("DoublerClickCount1") == 2) {
				DoublerPrice.text = "1500";
				DoublerDuration.text = "Increase Duration by 50%";
				ProgressBarDoubler.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("DoublerClickCount1") == 3) {
				DoublerPrice.text = "2000";
				DoublerDuration.text = "Increase Duration by 75%";
				ProgressBarDoubler.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("DoublerClickCount1") == 4) {
				DoublerPrice.text = "2500";
				DoublerDuration.text = "Increase Duration by 110%";
				ProgressBarDoubler.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("DoublerClickCount1") >= 5 ) {
				DoublerPrice.text = "Fully\nUpgraded";
				DoublerDuration.text = "";
				ProgressBarDoubler.sliderValue =   1;	
				BackgroundDoubler.SetActive(false);
				}
			}
		
		if (femaleCivilian.renderer.material.mainTexture == clothes2 ){
		
			if (PlayerPrefs.GetInt("DoublerClickCount2") == 1) {
				DoublerPrice.text = "750";
				DoublerDuration.text = "Increase Duration by 30%";
				ProgressBarDoubler.sliderValue =   0.2f;}
			
			if (PlayerPrefs.GetInt("DoublerClickCount2") == 2) {
				DoublerPrice.text = "1500";
				DoublerDuration.text = "Increase Duration by 50%";
				ProgressBarDoubler.sliderValue =  0.4f;	}
				
			if (PlayerPrefs.GetInt("DoublerClickCount2") == 3) {
				DoublerPrice.text = "2000";
				DoublerDuration.text = "Increase Duration by 75%";
				ProgressBarDoubler.sliderValue =  0.6f;	}
			
			if (PlayerPrefs.GetInt("DoublerClickCount2") == 4) {
				DoublerPrice.text = "2500";
				DoublerDuration.text = "Increase Duration by 110%";
				ProgressBarDoubler.sliderValue =   0.8f;	}
				
			
			if (PlayerPrefs.GetInt("DoublerClickCount2") >= 5 ) {
				DoublerPrice.text = "Fully\nUpgraded";
				DoublerDuration.text = "";
				ProgressBarDoubler.sliderValue =   1;
				BackgroundDoubler.SetActive(false);
				}
		}
		}
		
	}
