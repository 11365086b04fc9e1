/*
 * Drives the skater. Each FixedUpdate reads swipes and device tilt, picks animations and moves the
 * skater forward by a speed that creeps up or by a booster speed. It also records the
 * straight-line distance from the start point. The static fields share that speed, distance,
 * pause, double-tap and turn state with other scripts. Dist1 and Dist2 call each other every 0.1 s
 * to add each distance gain to PlayerPrefs "TotalDistance". Disabling this component schedules the
 * game-over panel a second later.
 */
using UnityEngine;

[System.Serializable]
public class Control : MonoBehaviour
{
	public GameObject UpgradePanel;
	public GameObject MissionPanel;
	public GameObject GameOverPanel;
	public GameObject Panel;
	public GameObject MissionPanel2;
	private bool adBool = true;
	public AudioSource JumpSound;
	private float fingerStartTime = 0.0f;
	private Vector2 fingerStartPos = Vector2.zero;
	private bool isSwipe = false;
	private float minSwipeDist = 1.0f;
	private float maxSwipeTime = 0.6f;
	[System.NonSerialized]
	public static float force;
	public bool TouchEnd1;
	public bool TouchEnd2;
	/// <summary>
	/// Counts ended touches. TouchReset clears it 0.3 s after each one, so two ended touches inside
	/// that window make a double tap.
	/// </summary>
	public int count;
	[System.NonSerialized]
	public static bool paused;
	[System.NonSerialized]
	public static bool DoubleTap;
	public bool xPos;
	public bool yPos;
	public float panSpeed;
	[System.NonSerialized]
	public static bool turn;
	[System.NonSerialized]
	public static bool right;
	[System.NonSerialized]
	public static bool left;
	public bool jump;
	public bool sit;
	public Vector3 InitialPosition;
	[System.NonSerialized]
	public static int distance;
	public int BoosterForce;
	public Vector2 swipeType;
	public int currentDist1;
	public int currentDist2;

	public virtual void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		paused = false;
		DoubleTap = false;
		count = 0;
		Invoke("Survive3" , 360);
		TouchEnd1 = false;
		TouchEnd2 = false;
		InitialPosition = transform.position;
		jump = false;
		sit = false;
		turn = false;
		animation.CrossFade("idle");
		right = false;
		left = false;
		right = false;
		force = 20;
		distance = 0;
		Turnterrain1Active.NowTurn = false;
		Turnterrain2Active.NowTurnDesert = false;
		// Starts the Dist1/Dist2 loop that runs for as long as both keep rescheduling each other.
		Invoke("Dist1" , 0.1f);
	}

	public virtual void Survive3 ()
	{
		PlayerPrefs.SetInt("Survive3min" , 1);
	}

	public virtual void Dist1 ()
	{
		currentDist1 = distance;
		Invoke("Dist2" , 0.1f);
	}

	public virtual void Dist2 ()
	{
		Invoke("Dist1" , 0.1f);
		currentDist2 = distance;
		// Adds the gain over the last 0.1 s, so a distance of 100 that becomes 103 adds 3.
		PlayerPrefs.SetInt("TotalDistance" , PlayerPrefs.GetInt("TotalDistance") + (currentDist2 - currentDist1));
		PlayerPrefs.Save();
	}

	public virtual void Update ()
	{
		if(Input.GetKeyUp ("escape")) {
		paused =! paused ;
		}
		if(PlayerPrefs.GetInt("TotalDistance") < distance) {
		PlayerPrefs.SetInt("TotalDistance" , distance);
		}
	}

	public virtual void FixedUpdate ()
	{
		// A truncated straight-line distance from the start position, not the length of the path
		// travelled.
		distance = (int)Vector3.Distance(InitialPosition , transform.position);
		// Velocity is zeroed every step, so the Translate calls below are the only movement.
		transform.rigidbody.velocity = Vector3.zero;
		// The speed grows 0.001 per fixed step until it reaches 80. At a 0.02 s step, going from
		// 20 to 80 takes 60000 steps, about 1200 s.
		if(!(force >= 80)) {
		force += 0.001f;
		}
		swipe();
		// Tilt beyond ±0.1 leans the skater and moves it sideways. Values inside that band are a
		// dead zone.
		if(!(Input.acceleration.x < 0.1f)) {
		transform.Translate(Vector3.right * Time.deltaTime * 4);
		if(!animation.IsPlaying("ollie 1") && !animation.IsPlaying("boardGrab1")) {
		Anim(4);
		}
		}
		else
		if(!(Input.acceleration.x > -0.1f)) {
		transform.Translate(Vector3.left * Time.deltaTime * 4);
		if(!animation.IsPlaying("ollie 1") && !animation.IsPlaying("boardGrab1")) {
		Anim(5);
		}
		}
		// Anim 3 and Anim 6 clear swipeType.y, so one up or down swipe triggers its animation
		// once.
		if(swipeType.y == 1) {
		Anim(3);
		JumpSound.Play();
		}
		else
		if(swipeType.y == -1) {
		Anim(6);
		}
		// A left swipe counts only while Turnterrain1Active.NowTurn is set, and the left flag
		// clears after 10 s.
		if(!(swipeType.x >= 0)) {
		Debug.Log("SwipeLeft");
		if(Turnterrain1Active.NowTurn == true) {
		left = true;
		Invoke("LeftRightReset" , 10);
		}
		}
		if(!(swipeType.x <= 0)) {
		Debug.Log("SwipeRight");
		if(Turnterrain2Active.NowTurnDesert == true) {
		right = true;
		Invoke("LeftRightReset" , 10);
		}
		}
		else
		if(!animation.IsPlaying("ollie 1") && !animation.IsPlaying("boardGrab1")) {
		if(!(Input.acceleration.x > 0.1f)) {
		if(!(Input.acceleration.x < -0.1f)) {
		Anim(2);
		}
		}
		}
		// Horizontal swipes act for one step only, while y is cleared only inside Anim.
		swipeType.x = 0;
		if(PowerUps.SpeedBoosterActive) {
		transform.Translate(Vector3.forward * Time.deltaTime * BoosterForce);
		// The booster adds 1 per step up to 100. When the booster is off, BoosterForce follows the
		// truncated force, so a boost starts from the current speed.
		if(BoosterForce < 100) {
		BoosterForce++;
		}
		}
		else
		{
		transform.Translate(Vector3.forward * Time.deltaTime * force);
		BoosterForce = (int)force;
		}
	}

	public virtual void TouchReset ()
	{
		count = 0;
	}

	public virtual void swipe ()
	{
		if(Input.touchCount > 0) {
		foreach(Touch touch in Input.touches) {
		TouchPhase touchPhase = touch.phase;
		if(touchPhase == TouchPhase.Ended) {
		count++;
		Invoke("TouchReset" , 0.3f);
		if(count >= 2) {
		DoubleTap = true;
		Invoke("DoubleTapReset" , 1);
		}
		}
		else
		if(touchPhase == TouchPhase.Began) {
		isSwipe = true;
		fingerStartTime = Time.time;
		fingerStartPos = touch.position;
		}
		else
		if(touchPhase == TouchPhase.Canceled) {
		isSwipe = false;
		}
		else
		if(touchPhase == TouchPhase.Moved) {
		float gestureTime = Time.time - fingerStartTime;
		float gestureDist = (touch.position - fingerStartPos).magnitude;
		// A swipe needs a Began phase, under 0.6 s and more than 1 unit of travel. The longer axis
		// wins and ties go vertical, so (30, -10) gives (1, 0). Every Moved event of a qualifying
		// gesture sets it again.
		if(isSwipe && !(gestureTime >= maxSwipeTime) && !(gestureDist <= minSwipeDist)) {
		Vector2 direction = touch.position - fingerStartPos;
		swipeType = Vector2.zero;
		if(!(Mathf.Abs(direction.x) <= Mathf.Abs(direction.y))) {
		swipeType = Vector2.right * Mathf.Sign(direction.x);
		}
		else
		{
		swipeType = Vector2.up * Mathf.Sign(direction.y);
		}
		Debug.Log(swipeType);
		}
		}
		}
		}
	}

	public virtual void DoubleTapReset ()
	{
		DoubleTap = false;
	}

	public virtual void LeftRightReset ()
	{
		left = false;
		right = false;
	}

	public virtual void Anim ( int AnimNo )
	{
		if(AnimNo == 1) {
		animation.CrossFade ("idle");
		}
		else
		if(AnimNo == 2) {
		animation.CrossFade("skate1");
		}
		else
		if(AnimNo == 3) {
		animation.CrossFade("ollie 1");
		swipeType.y = 0;
		}
		else
		if(AnimNo == 4) {
		animation.CrossFade("leanRight1");
		}
		else
		if(AnimNo == 5) {
		animation.CrossFade("leanLeft1");
		}
		else
		if(AnimNo == 6) {
		animation.CrossFade("boardGrab1");
		swipeType.y = 0;
		}
	}

	public virtual void OnEnable ()
	{
	}

	public virtual void OnDisable ()
	{
		// Schedules the panel swap one second after the component is disabled.
		Invoke ("ShowGameOverPanel" , 1);
	}

	public virtual void ShowGameOverPanel ()
	{
		GameOverPanel.active = true;
		Panel.active = false;
	}

}
