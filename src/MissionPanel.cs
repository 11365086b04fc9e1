/*
 * Copies the state of one mission panel onto a mirror set of ticks and a mirror progress bar every
 * physics step, but only while no object named FemaleSkaterWithBoard exists. The source bar's x
 * scale of 0.3, 0.6 or 1 maps to a mirror width of one, two or three thirds of 475; for example,
 * 0.6 gives 316.66.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissionPanel : MonoBehaviour
{
    public GameObject tick1_1;
    public GameObject tick1_2;
    public GameObject tick1_3;
    public GameObject tick1_1M;
    public GameObject tick1_2M;
    public GameObject tick1_3M;
    public RectTransform foregroundProgbar;
    public GameObject foregroundProgbarM;
    public virtual void Start()
    {
    }
    public virtual void FixedUpdate()
    {
        if (GameObject.Find("FemaleSkaterWithBoard") == null)
        {
            this.tick1_1M.active = this.tick1_1.activeSelf;
            this.tick1_2M.active = this.tick1_2.activeSelf;
            this.tick1_3M.active = this.tick1_3.activeSelf;
            // These are exact float matches, so any other scale leaves the mirror bar as it was.
            if (this.foregroundProgbar.transform.localScale.x == 0.3f)
            {
                this.foregroundProgbarM.transform.localScale = new Vector3(158.33f, 59, 1);
            }
            if (this.foregroundProgbar.transform.localScale.x == 0.6f)
            {
                this.foregroundProgbarM.transform.localScale = new Vector3(316.66f, 59, 1);
            }
            if (this.foregroundProgbar.transform.localScale.x == 1)
            {
                this.foregroundProgbarM.transform.localScale = new Vector3(475f, 59, 1);
            }
        }
    }
    public virtual void Main()
    {
    }
}
