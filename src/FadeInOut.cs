using UnityEngine;

[System.Serializable]
public class FadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.5f; // alpha change per second
	private float targetAlpha; // 1 after fadeOut, 0 after fadeIn

	// Sits on a full-screen black GUITexture that starts clear.
	public virtual void Start () {
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		guiTexture.color = new Color(0, 0, 0, targetAlpha);
	}

	public virtual void Update () {
		Color c = guiTexture.color;
		c.a = Mathf.MoveTowards(c.a, targetAlpha, fadeSpeed * Time.deltaTime);
		guiTexture.color = c;
	}

	public virtual void fadeOut () {
		targetAlpha = 1;
	}

	public virtual void fadeIn () {
		targetAlpha = 0;
	}
}
