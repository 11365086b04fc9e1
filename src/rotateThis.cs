/*
 * Rotates the object every frame about its local axes at the per-axis speeds in degrees per
 * second. The default of 90 on X gives a quarter turn each second, and Y and Z start at 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class rotateThis : MonoBehaviour
{
    public float rotationSpeedX;
    public float rotationSpeedY;
    public float rotationSpeedZ;
    public Vector3 rotationVector;
    public rotateThis()
    {
        this.rotationSpeedX = 90f;
        this.rotationVector = new Vector3(this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ);
    }
    public virtual void Update()
    {
        this.transform.Rotate(new Vector3(this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ) * Time.deltaTime);
    }
    public virtual void Main()
    {
    }
}
