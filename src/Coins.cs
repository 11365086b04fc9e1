/*
 * Spawns a coin pack every five seconds and, once both swipe tutorial keys exist, one random
 * power-up about every twelve seconds, each offset from this object along the current running
 * axis. PowerupBoolean gates power-up spawns: ActivatePowerUps sets it after a delay, and
 * FixedUpdate consumes it and schedules the next ActivatePowerUps. Each spawn copies its prefab's
 * own y and picks its axis from TurnDesert and TurnCity.
 */
using UnityEngine;

public class Coins : MonoBehaviour 
	{
	public Transform ad;
	public GameObject TurnDesert;
	public Vector3 pos;
	public Quaternion rot;
	public Transform coinPack;
	public GameObject TurnCity;
	public GameObject CoinDoubler;
	public GameObject MagnetCoin;
	public GameObject SpeedBoosterCoin;
	public bool PowerupBoolean;
	
	
	// Use this for initialization
	void Start () 
	{
		PowerupBoolean = false;
		InvokeRepeating ("InstantiateCoinsPack",5,5);
		// The first power-up waits 60 seconds when TiltCollectCoins has never been stored, and 10
		// seconds once it has.
		if(!PlayerPrefs.HasKey("TiltCollectCoins"))
		Invoke ("ActivatePowerUps", 60);
		else 
		Invoke ("ActivatePowerUps", 10);
	}
	void ActivatePowerUps()
	{
		PowerupBoolean = true;
	}
	void FixedUpdate()
	{
		if (PlayerPrefs.HasKey ("SwipeToJump") == true && PlayerPrefs.HasKey ("SwipeDownPrefs") == true && PowerupBoolean) {
			// Random.Range with ints excludes its upper bound, so the choice is 1, 2 or 3, one per
			// power-up type, spawned a second later.
			int powerUpChoice = Random.Range (1, 4);
			if (powerUpChoice == 1) {
				Invoke ("InstantiateMagnetCoin", 1);
			}
			if (powerUpChoice == 2) {
				Invoke ("InstantiateCoinDoubler", 1);
			}
			if (powerUpChoice == 3) {
				Invoke ("InstantiateSpeedBoosterCoin", 1);
			}
			PowerupBoolean = false;
			Invoke ("ActivatePowerUps",12);
		}
	}

	void InstantiateCoinsPack()
	{
		
		// While TurnDesert is inactive or TurnCity is active, packs go 100 units toward negative
		// z; otherwise they go 100 units toward positive x and are turned to yaw 270. Example:
		// from (1035, y, 500) the first case gives z 400.
		if (!TurnDesert.active || TurnCity.active) {
			
			pos = new Vector3(transform.position.x,ad.transform.position.y, transform.position.z-100);
			rot = Quaternion.identity;
			coinPack=Instantiate(ad, pos, rot) as Transform;
		} 
		else {
			
			pos = new Vector3(transform.position.x+100,ad.transform.position.y, transform.position.z);
			rot = Quaternion.identity;
			coinPack=Instantiate(ad, pos, rot) as Transform;
			coinPack.transform.eulerAngles = new Vector3(0,270,0);
		}
	}
	void InstantiateMagnetCoin()
	{
		
		if (!TurnDesert.active || TurnCity.active) {
			
			pos = new Vector3(transform.position.x,MagnetCoin.transform.position.y, transform.position.z-70);
			rot = Quaternion.identity;
			Instantiate(MagnetCoin, pos, rot);
		} 
		else {
			
			pos = new Vector3(transform.position.x+70,MagnetCoin.transform.position.y, transform.position.z);
			rot = Quaternion.identity;
			Instantiate(MagnetCoin, pos, rot);
		}
	}
	void InstantiateCoinDoubler()
	{
		
		if (!TurnDesert.active || TurnCity.active) {
			
			pos = new Vector3(transform.position.x,CoinDoubler.transform.position.y, transform.position.z-70);
			rot = Quaternion.identity;
			Instantiate(CoinDoubler, pos, rot);
		} 
		else {
			
			pos = new Vector3(transform.position.x+70,CoinDoubler.transform.position.y, transform.position.z);
			rot = Quaternion.identity;
			Instantiate(CoinDoubler, pos, rot);
		}
	}
	void InstantiateSpeedBoosterCoin()
	{
		
		if (!TurnDesert.active || TurnCity.active) {
			
			pos = new Vector3(transform.position.x,SpeedBoosterCoin.transform.position.y, transform.position.z-70);
			rot = Quaternion.identity;
			Instantiate(SpeedBoosterCoin, pos, rot);
		} 
		else {
			
			pos = new Vector3(transform.position.x+70,SpeedBoosterCoin.transform.position.y, transform.position.z);
			rot = Quaternion.identity;
			Instantiate(SpeedBoosterCoin, pos, rot);
		}
	}

}
