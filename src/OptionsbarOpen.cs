/*
 * Opens and closes an options bar through an Animator bool and swaps which of the open and close
 * buttons is visible, so only the button for the next action shows.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionsbarOpen : MonoBehaviour
{
    public Animator OptionbarAnim;
    public GameObject OpenButton;
    public GameObject CloseButton;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void clickOpen()
    {
        this.OptionbarAnim.SetBool("OptionsBarPressed", true);
        this.OpenButton.active = false;
        this.CloseButton.active = true;
    }
    public virtual void clickClose()
    {
        this.OptionbarAnim.SetBool("OptionsBarPressed", false);
        this.OpenButton.active = true;
        this.CloseButton.active = false;
    }
    public virtual void Main()
    {
    }
}
