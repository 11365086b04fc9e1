using UnityEngine;

/// <summary>
/// Fixes this object's height at 0.5096035 every frame while X and Z stay free.
/// </summary>
public class cubeControl : MonoBehaviour 
	{

		public Transform character;
		public float xPos;
		public float zPos;
		public bool gotzPos;
		public Transform turn1Cube;
		public Transform turn2Cube;
		
		// Use this for initialization
		void Start () {
		// Records the character's starting X.
		xPos = character.position.x;
		gotzPos = false;
		}
		
		// Update is called once per frame
		void Update () 
		{
			transform.position = new Vector3 (transform.position.x, 0.5096035f, transform.position.z);
		}


	}
