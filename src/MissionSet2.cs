/*
 * Tracks a second round of three goals (distance over 3000, at least 200 coins collected, and the
 * Survive3min flag), saving each completion under its own PlayerPrefs key plus a running
 * Mission2ObsCount. Every fixed step records newly met goals, re-shows ticks saved in earlier
 * runs, then sizes the progress bar from the count. MissionSet1 turns this component on once its
 * own three goals are done.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionSet2 : MonoBehaviour
{
    public GameObject Tick1_1;
    public GameObject Tick1_2;
    public GameObject Tick1_3;
    /// <summary>
    /// Progress bar whose x-scale follows Mission2ObsCount; a count of 0 leaves its scene scale.
    /// </summary>
    public GameObject ProgbarMissionSet1;
    public virtual void Start()
    {
    }
    public virtual void FixedUpdate()
    {
        // Unlike set 1, this keeps running after all three goals are done, since it checks <= 3.
        if (PlayerPrefs.GetInt("Mission2ObsCount") <= 3)
        {
            // Set 2 has its own keys, so goals already earned in set 1 must be reached again here.
            if (!this.Tick1_1.active && Control.distance > 3000 && !PlayerPrefs.HasKey("Tick2_1Value"))
            {
                // The key is saved before the count rises, so HasKey blocks this goal on every
                // later step and each goal adds at most one, keeping the count at 3 or below.
                PlayerPrefs.SetString("Tick2_1Value", "true");
                this.Tick1_1.active = true;
                PlayerPrefs.SetInt("Mission2ObsCount", PlayerPrefs.GetInt("Mission2ObsCount") + 1);
            }
            if (!this.Tick1_2.active && CoinCollider.CoinsCollected >= 200 && !PlayerPrefs.HasKey("Tick2_2Value"))
            {
                PlayerPrefs.SetString("Tick2_2Value", "true");
                this.Tick1_2.active = true;
                PlayerPrefs.SetInt("Mission2ObsCount", PlayerPrefs.GetInt("Mission2ObsCount") + 1);
            }
            if (!this.Tick1_3.active && PlayerPrefs.GetInt("Survive3min") == 1 && !PlayerPrefs.HasKey("Tick2_3Value"))
            {
                PlayerPrefs.SetString("Tick2_3Value", "true");
                this.Tick1_3.active = true;
                PlayerPrefs.SetInt("Mission2ObsCount", PlayerPrefs.GetInt("Mission2ObsCount") + 1);
            }
            // Only the saved key decides these ticks, so they show even when the live distance,
            // coins or flag no longer meet the goal.
            if (PlayerPrefs.HasKey("Tick2_1Value") && PlayerPrefs.GetString("Tick2_1Value") == "true")
            {
                this.Tick1_1.active = true;
            }
            if (PlayerPrefs.HasKey("Tick2_2Value") && PlayerPrefs.GetString("Tick2_2Value") == "true")
            {
                this.Tick1_2.active = true;
            }
            if (PlayerPrefs.HasKey("Tick2_3Value") && PlayerPrefs.GetString("Tick2_3Value") == "true")
            {
                this.Tick1_3.active = true;
            }
            // Uses the same 0.3, 0.6, 1 steps as set 1, so MissionPanel's exact matches still
            // apply.
            if (PlayerPrefs.GetInt("Mission2ObsCount") == 1)
            {
                this.ProgbarMissionSet1.transform.localScale = new Vector3(0.3f, 1, 1);
            }
            if (PlayerPrefs.GetInt("Mission2ObsCount") == 2)
            {
                this.ProgbarMissionSet1.transform.localScale = new Vector3(0.6f, 1, 1);
            }
            if (PlayerPrefs.GetInt("Mission2ObsCount") == 3)
            {
                this.ProgbarMissionSet1.transform.localScale = Vector3.one;
            }
        }
    }
    public virtual void Main()
    {
    }
}
