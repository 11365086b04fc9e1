using UnityEngine;

/// <summary>
/// Both methods are empty, so this component adds no behaviour.
/// </summary>
public class jogging : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
