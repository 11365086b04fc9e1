/*
 * A clickable sound button that mutes or unmutes all audio and saves the choice.
 */
using UnityEngine;

[System.Serializable]
public class SoundScript : MonoBehaviour {
   public Texture soundOn ;
   public Texture soundOff ;
   public bool toggle;
	public virtual void Start () {
    GetComponent("GUITexture").guiTexture.texture = soundOn;
	}
	
	// Update is called once per frame
	
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown()
    {
        // toggle starts false, so the first click keeps sound on and later clicks alternate
        // between off and on.
        if (!toggle)
        {
            GetComponent("GUITexture").guiTexture.texture = soundOn;
            AudioListener.volume = 1;
        }
        else
        {
            GetComponent("GUITexture").guiTexture.texture = soundOff;
            AudioListener.volume = 0;
        }
		// Stores 0 or 1, which the pause and quit screens read back as the volume.
		PlayerPrefs.SetInt("Volume",(int)AudioListener.volume);
        toggle = !toggle;
    }
}
