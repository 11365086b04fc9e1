/*
 * Once midRoad is active and a 13-second wait has passed, disables the first terrain's obstacle
 * spawner and both of its respawners, then spawns obstacles one at a time. Each obstacle sits 140
 * units past the character in x, with its lane set by a z offset from turn1Cube.
 */
using UnityEngine;
using System.Collections;

public class randomObsTerrain2 : MonoBehaviour 
	{
	public Transform character;
		public GameObject[] obstacles;
		public float posZ1;
		public float posZ2;
		public float posZ3;
		public RandomObstacles RandomObsTerrain1;
		public TrackrespawnTerrain1 respawnTerrain1_1;
		public TrackrespawnTerrain1 respawnTerrain1_2;
		public float selectedPosZ;
		public int rand;
		public int rand1;
		public int obsNum;
		public int obsNum1;
		public bool triggerObstacle;
		public Vector3 pos;
		public bool OneDelay;
		public Vector3 pos1;
		public GameObject midRoad;
		public bool oneTime;
		public GameObject turn1Cube;
		public bool checking;
	
		// Use this for initialization
		void Start () 
		{
			checking = false;
			oneTime = true;
			triggerObstacle = false;
			OneDelay = false;
		}
		
		void FixedUpdate () 
		{
		if (midRoad.active)
			StartCoroutine (CallinFixed());
	
		}
	IEnumerator CallinFixed()
	{
		// A new coroutine starts on every FixedUpdate while midRoad is active. Until one of them
		// finishes the 13-second wait, each new one waits too; after that, they run straight
		// through in the frame they start.
		if (checking == false) {
			yield return new WaitForSeconds (13f);
			checking = true;
		}
		if (oneTime) {
			RandomObsTerrain1.enabled = false;
			respawnTerrain1_1.enabled = false;
			respawnTerrain1_2.enabled = false;
			oneTime = false;
		}
		// Only the Invoke is guarded; triggerObstacle is set on every pass and stays set until the
		// scheduled spawn clears it, so at most one spawn is pending, running 1.5 seconds after it
		// is scheduled.
		if(!triggerObstacle && !OneDelay)
			Invoke ("randomObstacleGenerator",1.5f);
			triggerObstacle = true;
	}
		void randomObstacleGenerator()
		{
		// obsNum is 0 to 5 and rand is 1 to 3. The type picks fixed z offsets from turn1Cube:
		// chosen by rand for types 0, 1 and 3, fixed for 2 and 4, and by a 0 or 1 roll for type 5.
		// Example: type 0 with rand 2 gives turn1Cube's z minus 1.1201.
		obsNum = Random.Range (0, 6);
		GameObject obs = Instantiate (obstacles [obsNum]) as GameObject;

		rand = Random.Range(1,4);

		if(obsNum==0)
		if(rand==1){
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z+0.4699f );
		}
		else if(rand==2)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-1.1201f );
		}
		
		else if(rand==3)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z+2.2299f);
		}

		if(obsNum==1)
		if(rand==1){
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-1.7301f );
		}
		else if(rand==2)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-3.1101f);
		}
		
		else if(rand==3)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-0.3701f);
		}

		if(obsNum==2)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z+2.1799f);
		}
		if(obsNum==3)
		if(rand==1){
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-0.4301f);
		}
		else if(rand==2)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-2.9901f );
		}
		
		else if(rand==3)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z+1.8099f  );
		}
		
		if(obsNum==4)
		{
			obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-1.681f);
		}

		if(obsNum==5)
		{
			int lane =Random.Range(0,2);
			if(lane==0)
			{
				obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z-2.951f);
			}
			else if(lane==1)
			{
				obs.transform.position = new Vector3(obs.transform.position.x,obs.transform.position.y,turn1Cube.transform.position.z+2.1199f);
			}
		}
		// x is set last, for every type, so only the z lane depends on the type.
		obs.transform.position = new Vector3(character.transform.position.x+140,obs.transform.position.y,obs.transform.position.z);
		OneDelay = false;
		triggerObstacle = false;
		}
	}
