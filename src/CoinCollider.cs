/*
 * A coin pickup. When "Bip01" enters it, it plays a sound whose pitch rises each time and adds 1,
 * or 2 with the doubler, to a static count and two PlayerPrefs totals. It also adds 10 bonus
 * score, calls ShaderSwitching.FillBar, then flies off and is destroyed a second later. While the
 * magnet is active, coins within 10 units are pulled to the character and destroyed on arrival.
 */
using UnityEngine;

[System.Serializable]
public class CoinCollider : MonoBehaviour
{
	public bool translateCoins;
	[System.NonSerialized]
	public static int CoinsCollected;
	public GameObject character;
	[System.NonSerialized]
	public static int CoinBonusScore;
	public AudioSource CoinSound;
	public SpriteRenderer CoinSpriteRenderer;

	public virtual void Start ()
	{
		// Looks the objects up by name, so a scene needs "FemaleCivilian" with an AudioSource and
		// "Bip01".
		CoinSound = (AudioSource)GameObject.Find("FemaleCivilian").GetComponent(typeof(AudioSource));
		CoinSpriteRenderer = (SpriteRenderer)this.transform.GetComponent(typeof(SpriteRenderer));
		translateCoins = false;
		character = GameObject.Find("Bip01");
		if(PowerUps.DoublerActive) {
		// The tint is applied only in Start, so a coin already spawned when the doubler turns on
		// keeps its normal colour.
		CoinSpriteRenderer.color = new Color(1, 0.3607843f, 0.9254901f, 1);
		}
	}

	public virtual void FixedUpdate ()
	{
		if(translateCoins) {
		// (right - (0,0,4)) × 40 moves 40 units/s along local x and 160 units/s back along z.
		transform.Translate((Vector3.right - new Vector3(0 , 0 , 4)) * Time.deltaTime * 40);
		// Scheduled again every fixed step while flying, and the first call, one second later,
		// destroys the coin.
		Invoke("SelfDestruct" , 1);
		}
		if(PowerUps.MagnetActive) {
		if(!(Vector3.Distance(character.transform.position , transform.position) >= 10)) {
		// Moves 0.7 per fixed step, not scaled by time, so a coin 7 units away reaches the
		// character in 10 steps and lands exactly on it.
		transform.position = Vector3.MoveTowards(transform.position , character.transform.position ,  0.7f);
		if(transform.position == character.transform.position) {
		Destroy(gameObject);
		}
		}
		}
	}

	public virtual void OnTriggerEnter ( Collider other )
	{
		if(other.name == "Bip01") {
		// Each coin raises the shared sound's pitch by 0.02, and nothing here lowers it.
		CoinSound.pitch = CoinSound.pitch + 0.02f;
		CoinSound.Play();
		translateCoins = true;
		if(PowerUps.DoublerActive) {
		CoinsCollected = CoinsCollected + 2;
		PlayerPrefs.SetInt("CoinsValL" , PlayerPrefs.GetInt("CoinsValL") + 2);
		PlayerPrefs.SetInt("CoinsValT" , PlayerPrefs.GetInt("CoinsValT") + 2);
		}
		else
		{
		CoinsCollected++;
		PlayerPrefs.SetInt("CoinsValL" , PlayerPrefs.GetInt("CoinsValL") + 1);
		PlayerPrefs.SetInt("CoinsValT" , PlayerPrefs.GetInt("CoinsValT") + 1);
		}
		CoinBonusScore = CoinBonusScore + 10;
		ShaderSwitching.FillBar();
		}
	}

	public virtual void SelfDestruct ()
	{
		Destroy(gameObject);
	}

}
