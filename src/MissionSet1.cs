/*
 * Tracks the first set of three missions, saving progress in PlayerPrefs and showing it as ticks
 * and a progress bar. On each physics step while Mission1ObsCount is below 3, it checks the three
 * goals, restores saved ticks and sizes the bar. Once the count reaches 3, it shows Set2, enables
 * the second mission script, and disables Set1 and itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionSet1 : MonoBehaviour
{
    public GameObject Tick1_1;
    public GameObject Tick1_2;
    public GameObject Tick1_3;
    public GameObject ProgbarMissionSet1;
    public MissionSet1 FirstMissionSet;
    public MissionSet2 SecondMissionSet;
    public GameObject Set1;
    public GameObject Set2;
    public GameObject Set1NGUI;
    public GameObject Set2NGUI;
    public virtual void Start()
    {
    }
    public virtual void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("Mission1ObsCount") < 3)
        {
            // Met when the static distance on Control passes 3000. Each award writes its key
            // before raising the count, and the HasKey guard then stops the same mission from
            // counting twice, including across sessions.
            if (!this.Tick1_1.active && Control.distance > 3000 && !PlayerPrefs.HasKey("Tick1_1Value"))
            {
                PlayerPrefs.SetString("Tick1_1Value", "true");
                this.Tick1_1.active = true;
                PlayerPrefs.SetInt("Mission1ObsCount", PlayerPrefs.GetInt("Mission1ObsCount") + 1);
            }
            if (!this.Tick1_2.active && CoinCollider.CoinsCollected >= 200 && !PlayerPrefs.HasKey("Tick1_2Value"))
            {
                PlayerPrefs.SetString("Tick1_2Value", "true");
                this.Tick1_2.active = true;
                PlayerPrefs.SetInt("Mission1ObsCount", PlayerPrefs.GetInt("Mission1ObsCount") + 1);
            }
            // Survive3min is read as a stored flag, where 1 means the goal is done.
            if (!this.Tick1_3.active && PlayerPrefs.GetInt("Survive3min") == 1 && !PlayerPrefs.HasKey("Tick1_3Value"))
            {
                PlayerPrefs.SetString("Tick1_3Value", "true");
                this.Tick1_3.active = true;
                PlayerPrefs.SetInt("Mission1ObsCount", PlayerPrefs.GetInt("Mission1ObsCount") + 1);
            }
            // Re-shows ticks from saved keys, so missions finished in earlier sessions appear
            // ticked on load.
            if (PlayerPrefs.HasKey("Tick1_1Value") && PlayerPrefs.GetString("Tick1_1Value") == "true")
            {
                this.Tick1_1.active = true;
            }
            if (PlayerPrefs.HasKey("Tick1_2Value") && PlayerPrefs.GetString("Tick1_2Value") == "true")
            {
                this.Tick1_2.active = true;
            }
            if (PlayerPrefs.HasKey("Tick1_3Value") && PlayerPrefs.GetString("Tick1_3Value") == "true")
            {
                this.Tick1_3.active = true;
            }
            // The bar width is the count divided by 3, rounded: 1 gives 0.3, 2 gives 0.6 and 3
            // gives full width. A count of 0 leaves the scale as set in the scene.
            if (PlayerPrefs.GetInt("Mission1ObsCount") == 1)
            {
                this.ProgbarMissionSet1.transform.localScale = new Vector3(0.3f, 1, 1);
            }
            if (PlayerPrefs.GetInt("Mission1ObsCount") == 2)
            {
                this.ProgbarMissionSet1.transform.localScale = new Vector3(0.6f, 1, 1);
            }
            if (PlayerPrefs.GetInt("Mission1ObsCount") == 3)
            {
                this.ProgbarMissionSet1.transform.localScale = Vector3.one;
            }
        }
        else
        {
            this.Set2.active = true;
            this.SecondMissionSet.enabled = true;
            this.Set1.active = false;
            this.FirstMissionSet.enabled = false;
        }
    }
    public virtual void Main()
    {
    }
}
