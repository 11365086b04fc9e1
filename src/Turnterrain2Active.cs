/*
 * Starts by placing an active terrain3 at CityFitCube, then sets the static NowTurnDesert and logs
 * it when any collider enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Turnterrain2Active : MonoBehaviour
{
    [NonSerialized]
    public static bool NowTurnDesert;
    public GameObject terrain3;
    public GameObject CityFitCube;

    public virtual void Start()
    {
        NowTurnDesert = false;
        terrain3.active = true;
        terrain3.transform.position = CityFitCube.transform.position;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter()
    {
        NowTurnDesert = true;
        Debug.Log(NowTurnDesert);
    }

}
