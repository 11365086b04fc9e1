/*
 * Every two seconds, after an initial two-second wait, spawns one random obstacle prefab at a
 * fixed lane x for its type, moves it 70 units below this object's z, and destroys it if that
 * lands within 40 units of turn90. The obsNum field carries the previous choice between calls so
 * that certain pairs can be re-rolled.
 */
using UnityEngine;

public class RandomObstacles : MonoBehaviour 
{
	public GameObject[] obstacles;
	public float posX1;
	public float posX2;
	public float posX3;
	public float selectedPosX;
	public int Rand;
	public int obsNum;
	public GameObject terrain1Trigger;
	public GameObject terrain1copyTrigger;
	public bool triggerObstacle;
	public Vector3 pos;
	public Transform terrain1;
	public GameObject turn90;


	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("randomObstacleGenerator", 2, 2);
			terrain1Trigger.active = true;
			terrain1copyTrigger.active = true;
	}

	void LateUpdate()
	{
	}
	
	public void randomObstacleGenerator () 
	{
		
		if (terrain1 != null) {
			int checkVal = obsNum;
			obsNum = Random.Range (0, 7);
			// Types 6 and 2 or 3 never follow each other: obsNum is put back to the previous value
			// before recursing, so the re-roll checks against the same previous type. Example:
			// previous 6, roll 3, obsNum reset to 6, roll again.
			if (checkVal == 6) {
				if (obsNum == 2 || obsNum == 3) {
					obsNum = checkVal;
					randomObstacleGenerator ();
					return;
				}
			}
			if (checkVal == 2 || checkVal == 3) {
				if (obsNum == 6) {
					obsNum = checkVal;
					randomObstacleGenerator ();
					return;
				}
			}
			GameObject obs = Instantiate(obstacles[obsNum]) as GameObject;
			int Rand = Random.Range(1,4);

			// Type 0 sets local position, while types 1, 2, 4, 5 and 6 set world position; types 0
			// and 1 take one of three x values from Rand, which is 1 to 3.
			if(obsNum==0)
			if(Rand==1){
				obs.transform.localPosition = new Vector3(1036 ,obs.transform.localPosition.y,obs.transform.localPosition.z );
			}
			else if(Rand==2)
			{
				obs.transform.localPosition = new Vector3(1033.56f,obs.transform.localPosition.y,obs.transform.localPosition.z );
			}
			
			else if(Rand==3)
			{
				obs.transform.localPosition = new Vector3(1034.47f,obs.transform.localPosition.y,obs.transform.localPosition.z );
			}
			
			if(obsNum==1)
			if(Rand==1){
				obs.transform.position = new Vector3(1038.34f ,obs.transform.position.y,obs.transform.position.z );
			}
			else if(Rand==2)
			{
				obs.transform.position = new Vector3(1036.51f ,obs.transform.position.y,obs.transform.position.z );
			}
			
			else if(Rand==3)
			{
				obs.transform.position = new Vector3(1034.49f ,obs.transform.position.y,obs.transform.position.z );
			}

			if (obsNum == 2) {
				obs.transform.position = new Vector3(1033.48f ,obs.transform.position.y,obs.transform.position.z );
			}
			if (obsNum == 4) {
				obs.transform.position = new Vector3(1038.973f ,obs.transform.position.y,obs.transform.position.z );
			}
			if (obsNum == 5) {
				obs.transform.position = new Vector3(1034.005f ,obs.transform.position.y,obs.transform.position.z );
			}
			if (obsNum == 6) {
				obs.transform.position = new Vector3(1035.083f ,obs.transform.position.y,obs.transform.position.z );
			}
			// Type 3 keeps the prefab's own position and skips the turn90 distance check.
			if(obsNum!=3)
			{
				obs.transform.position=new Vector3(obs.transform.position.x,obs.transform.position.y,transform.position.z-70);

				if(Vector3.Distance(obs.transform.position,turn90.transform.position) < 40)
				{
					Destroy(obs);
				}
			}
		}
	}
}
