/*
 * A spinning magnet pickup that, on any trigger entry, turns on the magnet in PowerUps, counts the
 * power-up in Stats and PlayerPrefs, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class CoinMagnetCollider : MonoBehaviour
{
	[System.NonSerialized]
	public static bool MagnetActive;

	public virtual void Start ()
	{
		MagnetActive = false;
	}

	public virtual void LateUpdate ()
	{
		transform.Rotate(0 , 70 * Time.deltaTime , 0 , Space.World);
	}

	public virtual void Update ()
	{
	}

	/// <summary>
	/// With no Collider parameter, any trigger contact collects it.
	/// </summary>
	public virtual void OnTriggerEnter ()
	{
		PowerUps.MagnetActive = true;
		PowerUps.OneTimeMagnetActive = false;
		Stats.PowerUpsCount++;
		PlayerPrefs.SetInt("PowerUpsValL" , PlayerPrefs.GetInt("PowerUpsValL") + 1);
		Destroy(gameObject);
	}

}
