/*
 * While Turn90 is active, spawns one random obstacle 0.7 seconds after the previous spawn. Each is
 * parented to this object and placed at one of five lane x values, or at a fixed x for type 5. Its
 * local z is this object's position measured along the character's local z, minus 140.
 */
using UnityEngine;

public class randomObsTerrain3 : MonoBehaviour 
{
	public GameObject character;
	public GameObject[] obstacles;
	public float posX1;
	public float posX2;
	public float posX3;
	public float posX4;
	public float posX5;
	public float selectedPosX;
	public int Rand;
	public int Rand1;
	public int obsNum;
	public int obsNum1;
	public bool triggerObstacle;
	public Vector3 pos;
	public Vector3 pos1;
	public GameObject Turn90;

		void Start () 
	{
		posX1 = -9.82f;
		posX2= -7.441f;
		posX3= -4.95f;
		posX4= -5.93f;
		posX5 = -7.95f;
		triggerObstacle = false;

	}

	void FixedUpdate() 
	{
		if (Turn90.active) {
			if(!triggerObstacle)
			Invoke ("randomObstacleGenerator", 0.7f);
			// triggerObstacle is set on every active step and only the Invoke is guarded, so one
			// spawn is pending at a time until randomObstacleGenerator clears the flag.
			triggerObstacle = true;
		}

	}

	void randomObstacleGenerator()
	{
		obsNum = Random.Range (0, 6);
		GameObject obs = Instantiate(obstacles[obsNum]) as GameObject;
		obs.transform.parent = transform;
		Rand = Random.Range(1,6);

		if(obsNum!=5){
		if(Rand==1){
			selectedPosX = posX1; 
		}
		else if(Rand==2)
		{
			selectedPosX =posX2;
		}

		else if(Rand==3)
		{
			selectedPosX = posX3;
		}

		else if(Rand==4)
		{
			selectedPosX = posX4;
		}

		else if(Rand==5)
		{
			selectedPosX = posX5;
		}
		}
		else {
			selectedPosX = -8.691772f;
			obs.active = true;
		}

		obs.transform.localPosition = new Vector3(selectedPosX ,obs.transform.localPosition.y,obs.transform.localPosition.z );
		float localZ = character.transform.InverseTransformPoint (transform.position).z - 140;
		obs.transform.localPosition = new Vector3 (obs.transform.localPosition.x, obs.transform.localPosition.y, localZ);
		triggerObstacle = false;
	}

	
}
