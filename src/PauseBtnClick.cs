/*
 * Muting audio, setting timeScale to 0, showing ScrollContainer and PauseMenuPanel and
 * deactivating this object together form the pause; the deactivation stops FixedUpdate from
 * repeating it. Five seconds after start, the follow camera's rotation damping is raised to 10.
 */
using UnityEngine;

/// <summary>
/// Pauses either from its own click or when Control.paused is already set elsewhere.
/// </summary>
public class PauseBtnClick : MonoBehaviour 
	{
	public GameObject ScrollContainer;
	public GameObject PauseMenuPanel;
	public SmoothFollow camSmoothFollowScript;
	public static bool playEnabled;

	void Start()
	{
		Invoke("IncreaseCamDamping", 5);
		}

	void FixedUpdate ()
		{
		if (Control.paused) {
			Debug.Log ("abc");
			AudioListener.volume = 0;
			Time.timeScale = 0;
			ScrollContainer.active = true;
			PauseMenuPanel.active = true;
			gameObject.active = false;
		}
	}
		
		void OnClick()
		{
			AudioListener.volume = 0;
			Time.timeScale = 0;
			ScrollContainer.active = true;
			PauseMenuPanel.active = true;
			gameObject.active = false;
			Control.paused = true;
		}


		void IncreaseCamDamping()
		{
			camSmoothFollowScript.rotationDamping = 10f;
		}
	}
