/*
 * Moves an object with a randomized start velocity, constant per-axis acceleration, optional
 * damping and world-space gravity. Start randomizes the forces and speeds once. Update then
 * applies, in order, a cutoff for tiny speeds, acceleration, damping, the local-space move and the
 * gravity move.
 */
using System;
using UnityEngine;

[System.Serializable]
public class moveThisAdvanced : MonoBehaviour
{
    public float translationSpeedX;
    public float translationSpeedY;
    public float translationSpeedZ;
    public float translationSpeedXRnd;
    public float translationSpeedYRnd;
    public float translationSpeedZRnd;
    public float forceX;
    public float forceY;
    public float forceZ;
    public float forceXRnd;
    public float forceYRnd;
    public float forceZRnd;
    public float gravity;
    public float dampening;
    private float dampeningTargetAtNextSecond;
    private float dampeningTime;
    public float speedTreshold;
    private float gravityAdd;
    public moveThisAdvanced()
    {
        this.translationSpeedY = 1f;
        this.gravity = -10f;
        this.dampening = 1f;
        this.speedTreshold = 0.001f;
    }
    public virtual void Start()
    {
        // Adds a random offset in [-Rnd/2, Rnd/2]; for example, forceX 0 with forceXRnd 4 gives a
        // value between -2 and 2. The speeds below follow the same rule.
        this.forceX = this.forceX + UnityEngine.Random.value * this.forceXRnd - this.forceXRnd / 2;
        this.forceY = this.forceY + UnityEngine.Random.value * this.forceYRnd - this.forceYRnd / 2;
        this.forceZ = this.forceZ + UnityEngine.Random.value * this.forceZRnd - this.forceZRnd / 2;
        this.translationSpeedX = this.translationSpeedX + this.translationSpeedXRnd * UnityEngine.Random.value - this.translationSpeedXRnd / 2;
        this.translationSpeedY = this.translationSpeedY + this.translationSpeedYRnd * UnityEngine.Random.value - this.translationSpeedYRnd / 2;
        this.translationSpeedZ = this.translationSpeedZ + this.translationSpeedZRnd * UnityEngine.Random.value - this.translationSpeedZRnd / 2;
    }
    public virtual void Update()
    {
        // Speeds below speedTreshold in magnitude snap to zero, but this runs before the force is
        // added, so a nonzero force still moves the object.
        if (!(Mathf.Abs(this.translationSpeedX) >= this.speedTreshold))
        {
            this.translationSpeedX = 0;
        }
        if (!(Mathf.Abs(this.translationSpeedY) >= this.speedTreshold))
        {
            this.translationSpeedY = 0;
        }
        if (!(Mathf.Abs(this.translationSpeedZ) >= this.speedTreshold))
        {
            this.translationSpeedZ = 0;
        }
        this.translationSpeedX = this.translationSpeedX + Time.deltaTime * this.forceX;
        this.translationSpeedY = this.translationSpeedY + Time.deltaTime * this.forceY;
        this.translationSpeedZ = this.translationSpeedZ + Time.deltaTime * this.forceZ;
        // dampeningTime grows without limit, and Mathf.Lerp clamps t to 1. Damping therefore
        // blends in over the first second, and after that each frame multiplies the speed by
        // dampening: with 0.9, a speed of 10 becomes 9. The default of 1 leaves speeds unchanged.
        this.dampeningTime = this.dampeningTime + Time.deltaTime;
        this.dampeningTargetAtNextSecond = this.translationSpeedX * this.dampening;
        this.translationSpeedX = Mathf.Lerp(this.translationSpeedX, this.dampeningTargetAtNextSecond, this.dampeningTime);
        this.dampeningTargetAtNextSecond = this.translationSpeedY * this.dampening;
        this.translationSpeedY = Mathf.Lerp(this.translationSpeedY, this.dampeningTargetAtNextSecond, this.dampeningTime);
        this.dampeningTargetAtNextSecond = this.translationSpeedZ * this.dampening;
        this.translationSpeedZ = Mathf.Lerp(this.translationSpeedZ, this.dampeningTargetAtNextSecond, this.dampeningTime);
        this.transform.Translate(new Vector3(this.translationSpeedX, this.translationSpeedY, this.translationSpeedZ) * Time.deltaTime);
        // gravityAdd is an accumulated vertical velocity applied in world space, separate from the
        // local speeds; with gravity -10 it reaches -10 units per second after one second.
        this.gravityAdd = this.gravityAdd + this.gravity * Time.deltaTime;
        this.transform.Translate(new Vector3(0, this.gravityAdd, 0) * Time.deltaTime, Space.World);
    }
    public virtual void Main()
    {
    }
}
