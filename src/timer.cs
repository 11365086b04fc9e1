/*
 * Runs the level's countdown clock and score. OnGUI works out the remaining time from startTime
 * and the time since the level loaded, and adds to the points. When time runs out it freezes the
 * car, hides the driving controls and shows the final score. Update saves a new high score to
 * PlayerPrefs and refreshes the best-score labels. startTime, points and timeUp are static so that
 * PauseScript, finishLine and the coin scripts can reset or read them, and Start resets them when
 * the level loads.
 */
using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour {

	static public float startTime = 40;
	public float count;
	static public string textTime;
	public string textCount;
	private bool check = true;
	static public bool timeUp = false;
	static public int seconds;
	public Transform car;
	public GUIText score;
	public string TotalPoints;
	static public float points;
   public GUITexture Pause;
   public GUITexture Gear;
   public GUITexture Accelerator;
   public GUITexture Brake;
   public GUITexture CameraView;
   public Transform speedo;
   public GUIText YourScore;
   public AudioSource ClockSound;

    public int highScore;
	
	// Variables for saving and showing bestscore after game over
	public GUIText bestScore;
	public string bestString;

	public bool timeAd = false;
	
	public GUITexture TimeGraphics;
	public GUIText bestTimeUp;
	static public int timeUpCount;
	// Use this for initialization
	public virtual void Start () {
        startTime = 40;
		check=true;
		timeAd = false;
		timeUpCount=0;
		points=0;
        highScore = (int)PlayerPrefs.GetFloat("HighScore");
        
	}

	public virtual void OnGUI () {

if (check == true)
	{
	// With startTime 40, ten seconds into the level t is 37 and the clock shows 00:37.
	float t = (startTime-Time.timeSinceLevelLoad) + 7;
	int minutes = (int) t / 60;
	// The cast truncates toward zero, so seconds only goes negative once t reaches -1, and that is
	// when the time-up branch begins.
	seconds = (int) t % 60;
	int fraction = (int)(t * 100) % 100;
    GetComponent<GUIText>().guiText.fontSize = 40;
    score.guiText.fontSize = 40;
    score.color = Color.yellow;
    GetComponent<GUIText>().guiText.color = Color.yellow;
	textTime = string.Format ("{0:00}:{1:00}", minutes,seconds);
	
	// Points build up only while unpaused, once a frame on the repaint event, by the metres driven.
	if(Time.timeScale == 1 && Event.current.type == EventType.Repaint)
	points += CarControlScript.current_Speed * Time.deltaTime;
	TotalPoints = string.Format ("{0:000}",points);

     // The clock and score text stop updating while finishLine.stopTimer is set or once seconds
     // has gone negative.
     if (finishLine.stopTimer == false  && seconds >= 0) 
     {
		    GetComponent<GUIText>().text = textTime;
	        score.text = TotalPoints;
     }
	if(seconds>0)
	timeAd = false;

   if (seconds < 0)
   {
		// timeUpCount lets timeAd be raised only once until Start resets it.
		if(timeUpCount==0){
		timeAd = true;
		timeUpCount++;
		}
	 Debug.Log ("TimeUPTrue");
     car.rigidbody.isKinematic = true;
     Pause.active = false;
	 Gear.active = false;
     Accelerator.active = false;
     Brake.active = false;
     CameraView.active = false;
	 speedo.active = false;
     timeUp = true;
     GetComponent<GUIText>().guiText.enabled = false;
	 score.guiText.enabled = false;
	 TimeGraphics.guiTexture.enabled = false;
	 bestScore.guiText.enabled = false;
     YourScore.guiText.text = "Score:" + TotalPoints ;

	 if (timeAd == true)
    timeAd = false;
   }

      else
	  timeUp = false;
      
	  
    if(CoinScript.timeBooster == true)
	{
	Debug.Log ("Time Booster");
	// A time coin adds 10 seconds to the remaining time, and clearing the flag keeps it from being
	// added again on the next GUI event.
	startTime = startTime + 10;
	CoinScript.timeBooster = false;
	ClockSound.Play();	
	}
	}
	}
	
public virtual void Update () {
	// Compares against the stored high score on every frame, so a new record is saved while the
	// run is still going.
	if(points > PlayerPrefs.GetFloat("HighScore"))
	{
	      PlayerPrefs.SetFloat ("HighScore",points);
	      highScore = (int)points;
    }
	 
	bestString = string.Format ("{000}", highScore);
	bestScore.guiText.text = "Best: " + bestString;
    bestTimeUp.guiText.text = "Best Score: " + bestString;
	YourScore.guiText.text = "Score:" + TotalPoints ;
	}
}
