/*
 * Any trigger entry turns the nine clock pickups back on. On every GUI event the script shows the
 * time-up menu and freezes the car while timer.timeUp is set, and hides the menu otherwise.
 */
using UnityEngine;

[System.Serializable]
public class finishLine : MonoBehaviour {
   public GUIText GuiText;
   public Transform car;
   public GameObject clock;
   public GameObject clock1;
    public GameObject clock2;
    public GameObject clock3;
    public GameObject clock4;
    public GameObject clock5;
    public GameObject clock6;
    public GameObject clock7;
    public GameObject clock8;
    public GameObject clock9;
	/// <summary>
	/// Read by timer, which stops updating the clock and score text while it is true.
	/// </summary>
	static public bool stopTimer;
	public GameObject TimeUpMenu;
	// Use this for initialization
	public virtual void Start () {
	}
	

	public virtual void OnTriggerEnter(Collider col){
	clock1.active = true;
	clock2.active = true;
	clock3.active = true;
	clock4.active = true;
	clock5.active = true;
	clock6.active = true;
	clock7.active = true;
	clock8.active = true;
	clock9.active = true;
	}

public virtual void OnGUI ()
{
	// OnGUI can run several times a frame, so these writes are repeated on each event, not just
	// once.
	if (timer.timeUp == true)
	{
	Debug.Log ("time up");
	TimeUpMenu.active = true;
	car.rigidbody.isKinematic = true;
	}
	else
	TimeUpMenu.active = false;
}
}
