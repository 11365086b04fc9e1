/*
 * Closes the missions view from a back button by clearing flags on two UI animators. Start looks
 * up both animators by object name once. It picks the second missions panel when Mission1ObsCount
 * equals 3, the count that MissionSet1 treats as all three first missions done.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionBackClicked : MonoBehaviour
{
    public Animator MissionAnimator;
    public Animator GameOverMenuAnimator;
    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("Mission1ObsCount") != 3)
        {
            this.MissionAnimator = (Animator)GameObject.Find("MissionsPanel").GetComponent("Animator");
        }
        else
        {
            this.MissionAnimator = (Animator)GameObject.Find("MissionsPanel2").GetComponent("Animator");
        }
        this.GameOverMenuAnimator = (Animator)GameObject.Find("PanelGameOver").GetComponent("Animator");
    }
    public virtual void Update()
    {
    }
    public virtual void OnClick()
    {
        this.MissionAnimator.SetBool("MissionsClicked", false);
        this.GameOverMenuAnimator.SetBool("UpgradePressed", false);
    }
    public virtual void Main()
    {
    }
}
