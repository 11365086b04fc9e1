/*
 * Places terrain planes and desert props relative to DesertFitCube on timers, and sets the static
 * NowTurn when any collider enters its trigger. Start moves terrain2plane onto the cube after 5 s
 * and its copy after 14 s. Each second-set object is placed 300 along x and 2.196 along z past its
 * first-set partner. Cactus1 starts a chain of Invokes 2 s apart that places the cactus, rocks and
 * remaining objects of the first set and then of the second set. This class never invokes Cactus1
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Turnterrain1Active : MonoBehaviour
{
    [NonSerialized]
    public static bool NowTurn;
    public GameObject terrain2plane;
    public GameObject terrain2planeCopy;
    public GameObject DesertFitCube;

    //Desert Objects
    public GameObject cactus1;
    public GameObject rocks1;
    public GameObject remaining1;
    public GameObject cactus2;
    public GameObject rocks2;
    public GameObject remaining2;

    public virtual void Start()
    {
        // The flag is static, so each scene load clears it here.
        NowTurn = false;
        Invoke("delayterrain2plane", 5);
        Invoke("delayterrain2planeCopy", 14);
    }

    public virtual void Cactus1()
    {
        // The height comes from this object's y, not from the cube's.
        cactus1.transform.position = new Vector3(DesertFitCube.transform.position.x + 427.11f, transform.position.y, DesertFitCube.transform.position.z + 2.4445f);
        Invoke("Rocks1", 2);
    }

    public virtual void Rocks1()
    {
        rocks1.transform.position = DesertFitCube.transform.position;
        Invoke("Remaining1", 2);
    }

    public virtual void Remaining1()
    {
        remaining1.transform.position = DesertFitCube.transform.position;
        Invoke("Cactus2", 2);
    }

    public virtual void Cactus2()
    {
        // Reads cactus1's position, so it has to run after Cactus1; the 2 s chain keeps that
        // order.
        cactus2.transform.position = new Vector3(cactus1.transform.position.x + 300, cactus1.transform.position.y, cactus1.transform.position.z + 2.196f);
        Invoke("Rocks2", 2);
    }

    public virtual void Rocks2()
    {
        rocks2.transform.position = new Vector3(rocks1.transform.position.x + 300, rocks1.transform.position.y, rocks1.transform.position.z + 2.196f);
        Invoke("Remaining2", 2);
    }

    public virtual void Remaining2()
    {
        remaining2.transform.position = new Vector3(remaining1.transform.position.x + 300, remaining1.transform.position.y, remaining1.transform.position.z + 2.196f);
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// With no Collider parameter, any collider that enters sets the flag; nothing here clears it
    /// again.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        NowTurn = true;
    }

    public virtual void delayterrain2plane()
    {
        terrain2plane.transform.position = DesertFitCube.transform.position;
    }

    public virtual void delayterrain2planeCopy()
    {
        // Reads terrain2plane's position, which is set at 5 s; the 14 s timer makes this run
        // afterwards.
        terrain2planeCopy.transform.position = new Vector3(terrain2plane.transform.position.x + 299.792f, terrain2plane.transform.position.y, terrain2plane.transform.position.z + 2.196f);
    }

}
