/*
 * Turns the skater into a crash scene when it first enters a trigger tagged "hurdles" or
 * "tornado", unless that object is named "USD 1". On the first such hit it spawns a character
 * ragdoll and a bike ragdoll and hides the skater. The oneTime flag keeps later hits from spawning
 * more. The static fields let other scripts read the latest ragdoll, its "Cube" child and whether
 * a tornado was hit. Update holds the object at a fixed local height.
 */
using UnityEngine;

[System.Serializable]
public class CharacterCollision : MonoBehaviour
{
	public GameObject skatingCharacter;
	public GameObject ragdoll;
	public GameObject bikeRagdoll;
	/// <summary>
	/// Start sets this true and the first crash sets it false, so only one ragdoll and bike pair is
	/// ever spawned per run.
	/// </summary>
	public bool oneTime;
	public GameObject femaleCivilian;
	public bool bikeMoveTowards;
	public GameObject turn;
	public GameObject turnDesert;
	[System.NonSerialized]
	public static Transform cubechild;
	[System.NonSerialized]
	public static GameObject instantiatedRagdoll;
	public GameObject instantiatedbike;
	[System.NonSerialized]
	public static bool tornadoCollision;

	public virtual void Start ()
	{
		oneTime = true;
		tornadoCollision = false;
		bikeMoveTowards = false;
	}

	public virtual void Update ()
	{
		Vector3 localPos = transform.localPosition;
		// Overwritten every frame, so the local height stays at this constant whatever moves the
		// object.
		localPos.y = 0.1102295f;
		transform.localPosition = localPos;
	}

	public virtual void FixedUpdate ()
	{
	}

	public virtual void InstantiateRagdoll ()
	{
	}

	public virtual void OnTriggerEnter ( Collider other )
	{
		if(other.gameObject.name != "USD 1") {
		if(other.gameObject.tag == "hurdles" || other.gameObject.tag == "tornado") {
		if(oneTime) {
		instantiatedRagdoll = (GameObject)Instantiate(ragdoll , new Vector3(transform.position.x , transform.position.y , transform.position.z) , transform.rotation );
		// Gives the ragdoll the civilian's texture through its child at index 2, so the ragdoll
		// prefab needs at least three children.
		instantiatedRagdoll.transform.GetChild(2).renderer.material.mainTexture = femaleCivilian.renderer.material.mainTexture;
		cubechild = instantiatedRagdoll.transform.FindChild("Cube");
		// With turn and turnDesert both active the bike spawns 20 ahead on z at height 5. With
		// only turn active it spawns 20 back on x at 0.45. Otherwise it spawns 20 ahead on z at
		// 0.45, so a crash at (3, 0.1, 50) puts it at (3, 0.45, 70).
		if(turn.active) {
		if(turnDesert.active) {
		instantiatedbike = (GameObject)Instantiate(bikeRagdoll , new Vector3(transform.position.x , 5 , transform.position.z + 20) , transform.rotation );
		}
		else
		{
		instantiatedbike = (GameObject)Instantiate(bikeRagdoll , new Vector3(transform.position.x - 20 , 0.45f , transform.position.z) , transform.rotation );
		}
		}
		else
		{
		instantiatedbike = (GameObject)Instantiate(bikeRagdoll , new Vector3(transform.position.x , 0.45f , transform.position.z + 20) , transform.rotation );
		}
		bikeMoveTowards = true;
		Vector3 bikeAngles = instantiatedbike.transform.eulerAngles;
		bikeAngles.x = -90;
		instantiatedbike.transform.eulerAngles = bikeAngles;
		skatingCharacter.active = false;
		oneTime = false;
		}
		// This check is outside the oneTime guard, so tornado hits after the first crash still set
		// the flag.
		if(other.gameObject.tag == "tornado") {
		tornadoCollision = true;
		}
		}
		}
	}

}
