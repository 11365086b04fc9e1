using UnityEngine;

public class CoinDoublerCollider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		// Spins about world up at 70 degrees per second, independent of the object's own tilt.
		transform.Rotate (0, 70 * Time.deltaTime, 0, Space.World);
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	void OnTriggerEnter(){
		PowerUps.DoublerActive = true;
		PowerUps.OneTimeDoubler = false;
		Stats.PowerUpsCount++;
		// The stored PowerUpsValL count starts from zero when the key is absent.
		PlayerPrefs.SetInt ("PowerUpsValL",PlayerPrefs.GetInt("PowerUpsValL")+1);
		// Destroying straight away keeps the doubler from being counted twice.
		Destroy (gameObject);
	}



}
