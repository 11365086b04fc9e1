using UnityEngine;

/// <summary>
/// Traffic car that drives forward in FixedUpdate and periodically tries a lane change, sliding
/// sideways in Update.
/// </summary>
public class AITraffic : MonoBehaviour {

	GameObject PlayerCar;
	float distP;
	public bool Single = false;
	Vector3 ForwardRayCast;
	Vector3 LeftRay;
	Vector3 LeftRay5;
	Vector3 LeftRay10;
	Vector3 RightRay;
	Vector3 RightRay5;
	Vector3 RightRay10;
	bool MoveRight = false;
	bool MoveLeft = false;
	bool IsBoostEnter;
	float targetpositionx;

	// Use this for initialization
	void Start () {
		MoveLeft = true;
		MoveRight = false;
		Single = true;

		PlayerCar = GameObject.FindWithTag("Player");
		// Each of these methods reschedules itself, so TryLaneChange runs on two independent
		// timers, every 2s and every 3s.
		Invoke ("TryLaneChangeEvery2s", 2f);
		Invoke ("TryLaneChangeEvery3s", 3f);

	
	}


	// Update is called once per frame
	void Update () {
		// Sideways movement is kept within x between -3 and 21. Reaching either bound clears the
		// current direction flag.
		if(MoveRight)
		{
			if(this.transform.position.x >= 21)
			{
				MoveRight = false;
		}
		else
			{
				if(transform.position.x <= -3)
				{
					MoveRight = false;
				}
				else
				{
					// 3 units per second sideways; at 60 fps that is about 0.05 per frame.
					transform.Translate(3 * Time.deltaTime,0,0);
					if(transform.position.x < 1)
					{
						if(transform.position.x > -4)
						{
							MoveRight = false;
							MoveLeft = true;
						}
					}
				}
			}
		}
			
		else if(MoveLeft)
		{
			if(this.transform.position.x <= -3)
			{
				MoveLeft = false;
			}
			else
			{
				if(transform.position.x >= 21)
				{
					MoveLeft = false;
				}
				else
				{
					transform.Translate(-3 * Time.deltaTime,0,0);
					if(transform.position.x < 22)
					{
						if(transform.position.x > 19)
						{
							MoveRight = true;
							MoveLeft = false;
						}
					}
				}
			}
		}

	}


	void FixedUpdate () {

		// Inside FixedUpdate, Time.deltaTime is the fixed step, so forward speed is 30 units per
		// second of game time.
		transform.Translate(new Vector3(0,0,30  * Time.deltaTime));
		
	
	}

	void TryLaneChangeEvery3s(){
		TryLaneChange ();
		
		Invoke ("TryLaneChangeEvery3s", 3f);
	}

	public void TryLaneChange()
	{

		Single = false;
		// Random.Range with ints excludes the max, giving 1 to 9. Five of nine values are odd, so
		// right is tried first slightly more often.
		if(Random.Range(1,10)%2 == 1)
		{
			if(LaneIsClear(Vector3.right,true))
			{
				MoveRight = true;
				targetpositionx = transform.position.x + 10;
				// Sets the flag again after a second, in case Update cleared it at a bound
				// meanwhile.
				Invoke("SetMoveRight",1);
				
				// Only a small nudge: with t = deltaTime*2 ≈ 0.033 at 60 fps, the car moves about
				// 0.2 of the 6 units.
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x + 6,transform.position.y,transform.position.z),Time.deltaTime*2);
			}

			else if(LaneIsClear(Vector3.left,false))
			{
				MoveLeft = true;
				targetpositionx = transform.position.x - 10;
				Invoke("SetMoveLeft",1);
				
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,transform.position.x - 6,Time.deltaTime * 2),transform.position.y,transform.position.z);
			}
		}
		else if(LaneIsClear(Vector3.left,false))
		{
			MoveLeft = true;
			targetpositionx = transform.position.x - 6;
			Invoke("SetMoveLeft",1);
		
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,transform.position.x - 6,Time.deltaTime * 2),transform.position.y,transform.position.z);
		}
		else if(LaneIsClear(Vector3.right,true))
		{
			MoveRight = true;
			targetpositionx = transform.position.x + 6;
			Invoke("SetMoveRight",1);
			
			transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x + 6,transform.position.y,transform.position.z),Time.deltaTime*2);
		}
	}

	void SetMoveLeft()
	{
		MoveLeft = true;
	}

	void SetMoveRight()
	{
		MoveRight = true;
	}

	void TryLaneChangeEvery2s()
	{
		TryLaneChange ();
		Invoke("TryLaneChangeEvery2s",2);
	}

	/// <summary>
	/// Returns true only when none of seven rays hits anything. The fan is at 0, ±25, ±45 and ±60
	/// degrees around the lateral direction, cast 9 to 12 units.
	/// </summary>
	bool LaneIsClear(Vector3 RayCastDirection,bool R)
	{
		Vector3 Playerpos;
		if(R)
		{
			 // Origin is offset 1.5 toward the side chosen by R and lifted 0.8, so the rays clear
			 // the car's own body.
			 Playerpos = new Vector3(transform.position.x +1.5f,transform.position.y + 0.8f,transform.position.z);
		}
		else
		{
			 Playerpos = new Vector3(transform.position.x -1.5f,transform.position.y + 0.8f,transform.position.z);
		}
		ForwardRayCast = transform.TransformDirection(RayCastDirection);
		



		
			Quaternion Rotation = Quaternion.AngleAxis(-60f, new Vector3(0, 1, 0));
			LeftRay = Rotation * ForwardRayCast;
		Rotation = Quaternion.AngleAxis(-45f, new Vector3(0, 1, 0));
		RightRay = Rotation * ForwardRayCast;
		
		Rotation = Quaternion.AngleAxis(-25f, new Vector3(0, 1, 0));
		LeftRay5 = Rotation * ForwardRayCast;
		Rotation = Quaternion.AngleAxis(25f, new Vector3(0, 1, 0));
		RightRay5 = Rotation * ForwardRayCast;
		
		Rotation = Quaternion.AngleAxis(45f, new Vector3(0, 1, 0));
		LeftRay10 = Rotation * ForwardRayCast;
		Rotation = Quaternion.AngleAxis(60f, new Vector3(0, 1, 0));
		RightRay10 = Rotation * ForwardRayCast;
		
		

		
		
		Debug.DrawRay (Playerpos, ForwardRayCast * 7, Color.yellow);
		Debug.DrawRay (Playerpos, LeftRay * 9, Color.yellow);
		Debug.DrawRay (Playerpos, RightRay * 7, Color.yellow);
		
		Debug.DrawRay (Playerpos, LeftRay5 * 7, Color.yellow);
		Debug.DrawRay (Playerpos, RightRay5 * 7, Color.yellow);
		
		Debug.DrawRay (Playerpos, LeftRay10 * 7, Color.yellow);
		Debug.DrawRay (Playerpos, RightRay10 * 9, Color.yellow);
		
		
		if(!Physics.Raycast(Playerpos,ForwardRayCast,10)&&
		!Physics.Raycast(Playerpos,LeftRay,12)&&!Physics.Raycast (Playerpos, RightRay, 9) &&
		   
		   !Physics.Raycast (Playerpos, LeftRay5, 9) && !Physics.Raycast (Playerpos, RightRay5, 9)  &&
		   
		   !Physics.Raycast (Playerpos, LeftRay10, 9) &&!Physics.Raycast (Playerpos, RightRay10, 12)  )
		{
			return true;
		}
		return false;
	}
}
