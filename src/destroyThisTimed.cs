/*
 * Destroys its own GameObject destroyTime seconds after Start, 5 by default; changing destroyTime
 * after Start has no effect.
 */
using System;
using UnityEngine;

[System.Serializable]
public class destroyThisTimed : MonoBehaviour
{
    public float destroyTime;
    public destroyThisTimed()
    {
        this.destroyTime = 5f;
    }
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(this.gameObject, this.destroyTime);
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
