/*
 * Pulses the object's scale once on a timeline measured from Start, then settles back at the scale
 * it had then.
 */
using System;
using UnityEngine;

[System.Serializable]
public class scaleThisTimed : MonoBehaviour
{
    public float scale;
    public float delayBeforeBegin;
    public float scaleUpTime;
    public float remainScaled;
    public float scaleDownTime;
    private float startTime;
    private Vector3 startScale;
    public virtual void Start()
    {
        this.startTime = Time.time;
        this.startScale = this.transform.localScale;
    }
    public virtual void Update()
    {
        // After delayBeforeBegin grows to scale times the starting scale over scaleUpTime, stays for
        // remainScaled, then shrinks back over scaleDownTime.
        float grownFor = Time.time - this.startTime - this.delayBeforeBegin;
        // shrunkFor reaches 0 when the hold ends; with delay 1, scaleUpTime 2 and remainScaled 1,
        // at 5 seconds after Start grownFor is 4 and shrunkFor 1.
        float shrunkFor = grownFor - this.scaleUpTime - this.remainScaled;
        if (grownFor < 0)
        {
            return;
        }
        if (grownFor < this.scaleUpTime)
        {
            // With scale 2, halfway through the rise gives 1.5 times startScale.
            this.transform.localScale = this.startScale * Mathf.Lerp(1, this.scale, grownFor / this.scaleUpTime);
        }
        else if (shrunkFor < 0)
        {
            this.transform.localScale = this.startScale * this.scale;
        }
        else if (shrunkFor < this.scaleDownTime)
        {
            this.transform.localScale = this.startScale * Mathf.Lerp(this.scale, 1, shrunkFor / this.scaleDownTime);
        }
        else
        {
            // Past the end it rewrites startScale every frame, so other scale changes are
            // overwritten.
            this.transform.localScale = this.startScale;
        }
    }
    public virtual void Main()
    {
    }
}
