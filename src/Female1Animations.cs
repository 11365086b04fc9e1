/*
 * Plays a looping facial-animation sequence on this object's legacy Animation component and lets
 * Escape toggle a quit menu. Start begins the chain at anim1. Each step cross-fades to one clip
 * and uses Invoke to schedule the next step by method name, and anim8 schedules anim1 again, so
 * one cycle lasts 3+1+3+3+2+4.2+4+3.2 = 23.4 seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Female1Animations : MonoBehaviour
{
    public GameObject quitMenu;
    public virtual void Start()
    {
        this.anim1();
    }
    public virtual void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Each release of Escape flips the menu's active state, so two presses show it and
            // then hide it.
            this.quitMenu.active = !this.quitMenu.active;
        }
    }
    public virtual void anim1()
    {
        this.animation.CrossFade("FEyechange");
        this.Invoke("anim2", 3);
    }
    public virtual void anim2()
    {
        this.animation.CrossFade("Fidle");
        this.Invoke("anim3", 1);
    }
    public virtual void anim3()
    {
        this.animation.CrossFade("Fangry");
        this.Invoke("anim4", 3);
    }
    public virtual void anim4()
    {
        this.animation.CrossFade("Fhairchange");
        this.Invoke("anim5", 3);
    }
    public virtual void anim5()
    {
        this.animation.CrossFade("FEyechange");
        this.Invoke("anim6", 2);
    }
    public virtual void anim6()
    {
        this.animation.CrossFade("Fsurprise");
        this.Invoke("anim7", 4.2f);
    }
    public virtual void anim7()
    {
        this.animation.CrossFade("Fafraid");
        this.Invoke("anim8", 4);
    }
    public virtual void anim8()
    {
        this.animation.CrossFade("Fangry");
        this.Invoke("anim1", 3.2f);
    }
    public virtual void Main()
    {
    }
}
