/*
 * Once more than delay seconds (2 by default) have passed since the component began updating,
 * activates the target and all its children, and repeats that every frame after.
 */
using System;
using UnityEngine;

[System.Serializable]
public class activateWithDelay : MonoBehaviour
{
    public GameObject activateThis;
    public float delay;
    private float delayTime;
    public activateWithDelay()
    {
        this.delay = 2f;
    }
    public virtual void Update()
    {
        this.delayTime += Time.deltaTime;
        if (!(this.delayTime <= this.delay))
        {
            this.activateThis.SetActiveRecursively(true);
        }
    }
    public virtual void Main()
    {
    }
}
