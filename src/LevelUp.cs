/*
 * On any trigger entry, shows "Level Up" for half a second, then clears it. Only after that wait
 * does it raise CarControlScript.defaultTopSpeed by 5.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelUp : MonoBehaviour {
	
	public GUIText levelText;
	
	public void Start () {
		
	}
	
	public void Update () {
		
	}
	
	public IEnumerator OnTriggerEnter (Collider col) {
		levelText.fontSize = 70;
		levelText.color = Color.green;
		levelText.guiText.text = "Level Up";
		yield return new WaitForSeconds (0.5f);
		levelText.guiText.text = string.Empty;
		
		CarControlScript.defaultTopSpeed += 5;
		
	}
}
