using UnityEngine;

[System.Serializable]
public class SkateAgainPressed : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	}
      
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnClick() {
		AudioListener.volume = PlayerPrefs.GetInt("Volume");
		PlayerPrefs.SetInt("restart",1);
		// Restores the saved volume and stores a restart flag of 1 before loading scene 2.
		Application.LoadLevel(2);
	}
}
