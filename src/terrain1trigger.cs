/*
 * Counts trigger entries in a static counter shared by every instance and shows a turn object once
 * the total reaches 2. Each instance counts at most one entry until a check invoked one second
 * after an entry clears oneTime. Start on any instance resets the shared count to zero and the
 * flag to false.
 */
using System;
using UnityEngine;

[System.Serializable]
public class terrain1trigger : MonoBehaviour
{
    [System.NonSerialized]
    public static int terrain1count = 0;
    public GameObject turnActive;
    public bool oneTime;
    [System.NonSerialized]
    public static bool turnActivated;
    public GameObject parent;
    public virtual void Start()
    {
        this.oneTime = false;
        terrain1trigger.turnActivated = false;
        terrain1trigger.terrain1count = 0;
        this.Invoke("DeactiveTurn", 3);
    }
    public virtual void SpeedUp()
    {
    }
    public virtual void LateUpdate()
    {
        if (terrain1trigger.terrain1count >= 2)
        {
            this.turnActive.active = true;
            terrain1trigger.turnActivated = true;
            this.Invoke("SpeedUp", 5);
        }
    }
    public virtual void OnTriggerEnter()
    {
        if (!this.oneTime)
        {
            terrain1trigger.terrain1count++;
            this.oneTime = true;
        }
        this.Invoke("check", 1);
    }
    public virtual void check()
    {
        this.oneTime = false;
    }
    /// <summary>
    /// Runs 3 s after Start; if the count is already 2 or more, LateUpdate shows the object again
    /// on the next frame.
    /// </summary>
    public virtual void DeactiveTurn()
    {
        this.turnActive.active = false;
    }
    public virtual void Main()
    {
    }
}
