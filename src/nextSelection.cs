/*
 * Runs a character selection screen that steps one outfit texture on a shared character through
 * five choices and sells the locked ones for coins. nextClothes advances the static count and
 * swaps the texture. Every FixedUpdate, locking rebuilds the locks, performance bars, play and buy
 * buttons and price label by comparing the current texture against clothes1 to clothes5. BuyButton
 * relies on the charPrice that locking last wrote, and it saves purchases as ClothesBuyN strings
 * and the balance as the CoinsValT int in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class nextSelection : MonoBehaviour {
 
	
	public GameObject femaleCivilian;
	public Texture clothes1;
	public Texture clothes2;
	public Texture clothes3;
	public Texture clothes4;
	public Texture clothes5;
	public Text coinsDisplay;
	public GameObject notEnoughCoins;
	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject playbutton;
	public GameObject buybutton;
	/// <summary>
	/// Static, so it is shared by every instance; Start sets it back to 1 with clothes1.
	/// </summary>
	[System.NonSerialized]
	public static int count=1; 
	public GameObject performanceBar1;
	public GameObject performanceBar2;
	public GameObject performanceBar3;
	public GameObject performanceBar4;
	public GameObject performanceBar5;
	/// <summary>
	/// Overwritten by locking whenever a locked outfit is shown, so any value set in the inspector
	/// is replaced before BuyButton can use it.
	/// </summary>
	public int charPrice;
	public Text characterPrice;
	


	
	public virtual void Start () {
		femaleCivilian.transform.renderer.material.mainTexture=clothes1;
		count=1;
		// Invoke looks the method up by its name string, so renaming Admob would stop this call
		// without a compile error.
		Invoke("Admob",2);
	}
	
	public virtual void FixedUpdate () {
		
		
		// Runs before the coin display update so the buttons and locks always match the texture
		// currently on the character.
		locking();
		// Until CoinsValT has been saved, the label keeps whatever text it already had.
		if(PlayerPrefs.HasKey("CoinsValT"))
		coinsDisplay.text = PlayerPrefs.GetInt("CoinsValT").ToString();

	
	}
	
	//This script is called by UI Button named Play to next character in selection menu.
	
	public virtual void nextClothes () {
		
		// Count stops at 5 and does not wrap, so pressing next on the fifth outfit reapplies
		// clothes5 each time.
		if(count < 5)
			count++;
		
			
		if(count == 1)
		//This is character First, coordinates Cloth1
		femaleCivilian.transform.renderer.material.mainTexture=clothes1;
		if(count == 2)
		{
			femaleCivilian.transform.renderer.material.mainTexture=clothes2;
				// Sets the lock right away, and locking recomputes it on the next FixedUpdate from
				// the same ClothesBuy key.
				if (PlayerPrefs.GetString("ClothesBuy2")=="Bought") {
						lock2.active=false;

				} else
					   lock2.active=true;
		}
			//This is character 2, coordinates Cloth2
		if(count == 3)
		{
			femaleCivilian.transform.renderer.material.mainTexture=clothes3;
							if (PlayerPrefs.GetString("ClothesBuy3")=="Bought") {
						   lock3.active=false;
						

			} else
					lock3.active=true;
		}
			//This is character 3, coordinates Cloth3
			if(count == 4)
		{
			femaleCivilian.transform.renderer.material.mainTexture=clothes4;
						if (PlayerPrefs.GetString("ClothesBuy4")=="Bought") {
						   lock4.active=false;
						
			} else
					lock4.active=true;
		}
			//This is character 4, coordinates Cloth4
			if(count == 5)
		{
			femaleCivilian.transform.renderer.material.mainTexture=clothes5;
					if (PlayerPrefs.GetString("ClothesBuy5")=="Bought") {
						   lock5.active=false;
					

			} else
					lock5.active=true;
		
		}
		
				//This is character 5, coordinates Cloth5
		
		
		
	}
	
	//locking() is called by FixedUpdate
	
	public virtual void locking () {
		// Every lock and bar is switched off first, so only the entries for the matching texture
		// are switched back on below; lock1 is never switched on.
		lock1.active = false;
				lock2.active = false;
				lock3.active = false;
				lock4.active = false;
				lock5.active = false;
		performanceBar1.active = false;
		performanceBar2.active = false;
		performanceBar3.active = false;
		performanceBar4.active = false;
		performanceBar5.active = false;
		

		// Matches by texture reference, so the branches work only if clothes1 to clothes5 are
		// distinct Texture objects.
		if(femaleCivilian.transform.renderer.material.mainTexture == clothes1)
				{
				

					buybutton.active = false;
					playbutton.active = true;
					performanceBar1.active = true;


					// Hides the price label's parent, since the first outfit has no price.
					characterPrice.transform.parent.gameObject.active = false;
				}
					
				
				if(femaleCivilian.transform.renderer.material.mainTexture == clothes2)
				{

					    // Shows the buy button by default, and the branch below then sets the
					    // final state from the saved purchase.
					    buybutton.active = true;
					   if(PlayerPrefs.GetString("ClothesBuy2")=="Bought" )
						{
						   lock2.active=false;
						   playbutton.active=true;
						   buybutton.active =false; 
							characterPrice.transform.parent.gameObject.active = false;					  
						
						}
				      else
				        {
						   lock2.active=true;
						   playbutton.active=false;
							buybutton.active =true; 
							characterPrice.transform.parent.gameObject.active = true;
							
							// The price is written into the label and read back as the purchase
							// price, so the label and BuyButton always agree; for example,
							// clothes2 shows 6000 and sets charPrice to 6000.
							characterPrice.text=(6000).ToString();
							charPrice = int.Parse(characterPrice.text);

						}
					   performanceBar2.active = true;
				}
		
		
				if(femaleCivilian.transform.renderer.material.mainTexture == clothes3)
				{
					
					
					    buybutton.active = true;
						if(PlayerPrefs.GetString("ClothesBuy3")=="Bought" )
						{
						   lock3.active=false;
						   playbutton.active=true;
						   buybutton.active=false;
						    characterPrice.transform.parent.gameObject.active = false;
						
						}
				      else
				        {
						   lock3.active=true;
						   playbutton.active=false;
							buybutton.active =true; 
							    characterPrice.transform.parent.gameObject.active = true;
							// Third outfit price; clothes4 uses 15000 and clothes5 uses 20000
							// below.
							characterPrice.text=(12000).ToString();
							charPrice = int.Parse(characterPrice.text);

						}
					
					   
					  
					  performanceBar3.active = true;
				}
		
				if(femaleCivilian.transform.renderer.material.mainTexture == clothes4)
				{
					 
					
					    buybutton.active = true;
						if(PlayerPrefs.GetString("ClothesBuy4")=="Bought" )
						{
						   lock4.active=false;
						   playbutton.active=true;
						   buybutton.active =false; 
						         characterPrice.transform.parent.gameObject.active = false;
					
						
						}
				      else
				        {
						   lock4.active=true;
						   playbutton.active=false;
							buybutton.active =true; 
							    characterPrice.transform.parent.gameObject.active = true;
							characterPrice.text=(15000).ToString();
							charPrice = int.Parse(characterPrice.text);
						}
					
					 performanceBar4.active = true;
				}
		
		
				if(femaleCivilian.transform.renderer.material.mainTexture == clothes5) {
					
					
					
					
					    buybutton.active = true;
						if(PlayerPrefs.GetString("ClothesBuy5")=="Bought" )
						{
						   lock5.active=false;
						   playbutton.active=true;
						   buybutton.active =false; 
							   characterPrice.transform.parent.gameObject.active = false;
						}
				      else
				        {
						   lock5.active=true;
						   playbutton.active=false;
							buybutton.active =true; 
							 characterPrice.transform.parent.gameObject.active = true;
							characterPrice.text=(20000).ToString();
							charPrice = int.Parse(characterPrice.text);
						
						}
					 performanceBar5.active = true;
				}
		
			
	}
	
	//End of code
	
	//Buy button is called when user buy the character
	public virtual void BuyButton () {
		
		
		// Without braces, each else binds to the nearest unmatched if, so the shallow elses chain
		// the texture checks. If the texture matches none of clothes2 to clothes5, the last else
		// also shows notEnoughCoins.
		if(femaleCivilian.transform.renderer.material.mainTexture == clothes2)
					
					if(PlayerPrefs.GetInt("CoinsValT")>= charPrice )
					{
						
						
						// For example, with 7000 coins and charPrice 6000, the balance becomes
						// 1000 and ClothesBuy2 is saved; the next locking pass then unlocks the
						// outfit and swaps the buy button for play.
						PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")-charPrice);
						PlayerPrefs.SetString("ClothesBuy2","Bought");
						
					}
				else
					notEnoughCoins.active = true;
				else if(femaleCivilian.transform.renderer.material.mainTexture == clothes3)
						
					if(PlayerPrefs.GetInt("CoinsValT")>= charPrice )
					{
						
						
						PlayerPrefs.SetInt("CoinsValT",  PlayerPrefs.GetInt("CoinsValT")-charPrice);
						PlayerPrefs.SetString("ClothesBuy3","Bought");
						
					}
				else
					notEnoughCoins.active = true;
				else if(femaleCivilian.transform.renderer.material.mainTexture == clothes4)
						
					if(PlayerPrefs.GetInt("CoinsValT")>= charPrice)
					{
						
						
						PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")-charPrice);
						PlayerPrefs.SetString("ClothesBuy4","Bought");
						
					}
				else
					notEnoughCoins.active = true;
				else if (femaleCivilian.transform.renderer.material.mainTexture == clothes5)
					
					
					if(PlayerPrefs.GetInt("CoinsValT")>= charPrice)
					{
						
						
						PlayerPrefs.SetInt("CoinsValT", PlayerPrefs.GetInt("CoinsValT")-charPrice);
						PlayerPrefs.SetString("ClothesBuy5","Bought");
						
					}
				else
					notEnoughCoins.active = true;  
				
			else
				notEnoughCoins.active = true; 
		
	}
	
	//End of code
	
	//Can be used to enable add
	
	public virtual void Admob () {
	
	
	
	} 
	
	
	 public virtual void Back ()
     {
		
			// Loads scene index 0 synchronously, replacing this scene.
			Application.LoadLevel(0);
	}
	
	public virtual void Main () {
	}
}
