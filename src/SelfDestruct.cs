using UnityEngine;

/// <summary>
/// Removes its object 8 seconds after it starts.
/// </summary>
public class SelfDestruct : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		Invoke("Destruct", 8);
	}

	void Destruct()
	{
		Destroy (gameObject);
	}
}
