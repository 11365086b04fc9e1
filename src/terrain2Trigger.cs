/*
 * Works like the first terrain trigger but with its own static counter and a threshold of 1. The
 * first counted entry into any instance's trigger shows turnActive, and Update keeps it active
 * while the count stays at 1 or more. Each instance counts one entry until a check invoked a
 * second later clears oneTime, and Start on any instance resets the count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class terrain2Trigger : MonoBehaviour
{
    [System.NonSerialized]
    public static int terrain2count = 0;
    public GameObject turnActive;
    public bool oneTime;
    [System.NonSerialized]
    public static bool turnActivated;
    public virtual void Start()
    {
        this.oneTime = false;
        terrain2Trigger.turnActivated = false;
        terrain2Trigger.terrain2count = 0;
        this.Invoke("DeactiveTurn", 2);
    }
    public virtual void Update()
    {
        if (terrain2Trigger.terrain2count >= 1)
        {
            this.turnActive.active = true;
        }
    }
    public virtual void OnTriggerEnter()
    {
        if (!this.oneTime)
        {
            terrain2Trigger.terrain2count++;
            this.oneTime = true;
        }
        this.Invoke("check", 1);
    }
    public virtual void check()
    {
        this.oneTime = false;
    }
    public virtual void DeactiveTurn()
    {
    }
    public virtual void Main()
    {
    }
}
