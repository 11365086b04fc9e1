/*
 * While leftturn exists and is active, moves this piece 597 units along x once the character's x
 * reaches 170 past the piece's x.
 */
using UnityEngine;

public class TrackrespawnTerrain2 : MonoBehaviour 
{
	public GameObject leftturn;
	public Transform character;

	// Use this for initialization
	void Start () 
	{

	}

	void LateUpdate()
	{

		if (leftturn != null) {
			if (leftturn.active == true) {
				if (character.transform.position.x >= transform.position.x+170) {
					float newPosition = transform.position.x + 597;
					transform.position = new Vector3 (newPosition, transform.position.y, transform.position.z);
				}
			}
				   
		}
	}
}
