using UnityEngine;

[System.Serializable]
public class playclick : MonoBehaviour {

	public AsyncOperation Loading; // Level Load
	public GameObject LoadingScreen; // Image Load
	public GameObject LoadingBarFG; //Loading Image
	//For smooth level load.

	
    //set the volume the first time the game is played. This will set the volume on while playing the game through out all the levels until changed
public virtual void Start () {
	// Volume is set only when no key exists; otherwise the stored value is left as it is.
	if(!PlayerPrefs.HasKey("Volume")){
		PlayerPrefs.SetInt("Volume", 1);
		AudioListener.volume  = PlayerPrefs.GetInt("Volume");
	}
	LoadingScreen.active = false;
}

public virtual void FixedUpdate () {
	if(Loading != null) // for level load
		LoadingBarFG.transform.localScale = new Vector2(Loading.progress * 0.2408212f, 0.2408212f);
}

	
public virtual void play () {

	//When user clicks on play game, the level with build index 2 is loaded. LoadLevelAsync is suitable because the level is loaded asynchronously, so the game doesn't freeze. 

	Loading = Application.LoadLevelAsync(2); //This is level 2 in build settings
LoadingScreen.active = true; //Loading image is active
}
	
	public virtual void Main () {
	}
}
