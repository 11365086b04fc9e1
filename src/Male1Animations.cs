/*
 * Cycles a character through a fixed list of legacy Animation clips forever, starting from Start.
 * Each animN cross-fades to its clip and schedules the next step by name with Invoke after a fixed
 * delay, and anim8 schedules anim1, so one cycle lasts 1+3+3+3+3.2+1+3+3 = 20.2 seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Male1Animations : MonoBehaviour
{
    public virtual void Start()
    {
        this.anim1();
    }
    public virtual void Update()
    {
    }
    public virtual void anim1()
    {
        this.animation.CrossFade("Midle");
        this.Invoke("anim2", 1);
    }
    public virtual void anim2()
    {
        this.animation.CrossFade("Msurprise");
        this.Invoke("anim3", 3);
    }
    public virtual void anim3()
    {
        this.animation.CrossFade("MEyechange");
        this.Invoke("anim4", 3);
    }
    public virtual void anim4()
    {
        this.animation.CrossFade("Mhairchange");
        this.Invoke("anim5", 3);
    }
    public virtual void anim5()
    {
        this.animation.CrossFade("Mangry");
        this.Invoke("anim6", 3.2f);
    }
    public virtual void anim6()
    {
        this.animation.CrossFade("Midle");
        this.Invoke("anim7", 1);
    }
    public virtual void anim7()
    {
        this.animation.CrossFade("Mhappy");
        this.Invoke("anim8", 3);
    }
    public virtual void anim8()
    {
        // Repeats the clip that anim7 started, so Mhappy holds for 6 seconds in all before the
        // loop restarts.
        this.animation.CrossFade("Mhappy");
        this.Invoke("anim1", 3);
    }
    public virtual void Main()
    {
    }
}
