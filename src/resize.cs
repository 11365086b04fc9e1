/*
 * Centres a GUIText on its position by offsetting it by half its scaled screen size.
 */
using UnityEngine;

[System.Serializable]
public class resize : MonoBehaviour {

	public virtual void Start () {

		// With localScale.x 0.2 on a 1000-pixel-wide screen, width is 200 and the x offset is
		// -100.
		float width = transform.localScale.x * Screen.width;
		float height = transform.localScale.y * Screen.height;
		transform.guiText.pixelOffset = new Vector2(-width/2, -height/2);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
