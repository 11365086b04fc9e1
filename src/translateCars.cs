/*
 * Moves the object along its local right axis at 50 units per second every frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class translateCars : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        this.transform.Translate(Vector3.right * Time.deltaTime * 50);
    }
    public virtual void Main()
    {
    }
}
