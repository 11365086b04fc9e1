/*
 * Steps the static nextSelection.count down by one, never below 1, and shows the matching clothes
 * texture on femaleCivilian.
 */
using UnityEngine;

[System.Serializable]
public class PreviousSelection : MonoBehaviour {

   public GameObject femaleCivilian;
   public Texture clothes1; 
   public Texture clothes2; 
   public Texture clothes3; 
   public Texture clothes4; 
   public Texture clothes5; 
      
   
   public void Start () {
      
   }
   
   public void Update () {

   }
   
   public void previousClothes () {
   
   	if(nextSelection.count>1)
      	nextSelection.count--;
   	
   		
   		// Counts 1 to 5 map to clothes1 to clothes5. Any other count leaves the texture unchanged;
   		// for example, a count of 0 skips the decrement and matches no branch.
   		if(nextSelection.count==1)
   			femaleCivilian.transform.renderer.material.mainTexture=clothes1;
   		if (nextSelection.count==2)
   			femaleCivilian.transform.renderer.material.mainTexture=clothes2;
   		if (nextSelection.count==3)
   			femaleCivilian.transform.renderer.material.mainTexture=clothes3;
   		if (nextSelection.count==4)
   			femaleCivilian.transform.renderer.material.mainTexture=clothes4;
   		if (nextSelection.count==5)
   			femaleCivilian.transform.renderer.material.mainTexture=clothes5;
   		
   }
}
