/*
 * Once the character's z falls 250 or more below this piece's, shifts the piece 806 units down in
 * local z.
 */
using UnityEngine;

public class TrackrespawnTerrain3 : MonoBehaviour 
{
	public Transform character;
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void LateUpdate()
	{
		float newPosition ;
		
		if(character.transform.position.z <= transform.position.z-250)
		{
			newPosition = transform.localPosition.z+-806;		   
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,newPosition);
		}
		
	}
}
