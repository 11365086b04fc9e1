/*
 * Moves the object each frame in its own local space at the given per-axis speeds in units per
 * second, by default 1 unit per second along local Y.
 */
using System;
using UnityEngine;

[System.Serializable]
public class moveThis : MonoBehaviour
{
    public float translationSpeedX;
    public float translationSpeedY;
    public float translationSpeedZ;
    public moveThis()
    {
        this.translationSpeedY = 1f;
    }
    public virtual void Update()
    {
        this.transform.Translate(new Vector3(this.translationSpeedX, this.translationSpeedY, this.translationSpeedZ) * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
