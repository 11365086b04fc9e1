/*
 * Leapfrogs this track piece: once the character's z is 100 or more below the piece's, the piece
 * moves 598 units down in local z. Example: a piece at local z 0 jumps to -598.
 */
using UnityEngine;

public class TrackrespawnTerrain1 : MonoBehaviour 
{
	public Transform character;
	public Transform terrain2;
	public Transform terrain2copy;
	public bool terrain2active;
	
	
	// Use this for initialization
	void Start () 
	{
		terrain2active = false;
	}
	
	void LateUpdate()
	{
		float newPosition ;
		
		if(character.transform.position.z <= transform.position.z-100)
		{
			newPosition = transform.localPosition.z-598;		   
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,newPosition);
		}
	}

	void terrain2copyActive()
	{
		terrain2copy.position = new Vector3 (1030.2f, transform.position.y,transform.position.z-723.4f);
		
	}
}
