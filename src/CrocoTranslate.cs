using UnityEngine;

/// <summary>
/// Moves forward along its own facing at 4 units per second, frame-rate independent.
/// </summary>
public class CrocoTranslate : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.forward * Time.deltaTime * 4);
	}
}
