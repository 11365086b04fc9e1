using UnityEngine;

/// <summary>
/// Attached to the main menu; all its methods are empty.
/// </summary>
[System.Serializable]
public class start : MonoBehaviour {
	public start () {
		
		
	}
	
	//This script is called in MainMenu.
	
	public virtual void Start () {
		
		
		
		
	}
	
	
	
	public virtual void Update () {
	
	}
	
	public virtual void Main () {
	}
}
