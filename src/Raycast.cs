/*
 * Lets the player place copies of prefabs under the mouse cursor. Each frame it counts down two
 * cooldowns and raycasts from the main camera through the mouse. It moves a marker to the hit
 * point and, while the left button is held, spawns the selected prefab there at most once per 0.1
 * s. Space and the arrow keys change the selection, whose index is shown in a GUIText.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class Raycast : MonoBehaviour
{
    public GameObject moveThis;
    public RaycastHit hit;
    public GameObject[] createThis;
    public float cooldown;
    public float changeCooldown;
    public int selected;
    public GUIText writeThis;
    private float rndNr;
    public virtual void Start()
    {
        this.writeThis.text = this.selected.ToString();
    }
    public virtual void Update()
    {
        // Cooldowns can end slightly below zero, and the checks below treat any value not above
        // zero as ready.
        if (!(this.cooldown <= 0))
        {
            this.cooldown -= Time.deltaTime;
        }
        if (!(this.changeCooldown <= 0))
        {
            this.changeCooldown -= Time.deltaTime;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out this.hit))
        {
            this.moveThis.transform.position = this.hit.point;
            if (Input.GetMouseButton(0) && !(this.cooldown > 0))
            {
                UnityEngine.Object.Instantiate(this.createThis[this.selected], this.moveThis.transform.position, this.moveThis.transform.rotation);
                this.cooldown = 0.1f;
            }
        }
        // Each key handler sets changeCooldown, so if space and Right arrive in the same frame,
        // only the first one advances the selection.
        if (Input.GetKeyDown("space") && !(this.changeCooldown > 0))
        {
            this.selected++;
            if (this.selected > this.createThis.Length - 1)
            {
                this.selected = 0;
            }
            this.writeThis.text = this.selected.ToString();
            this.changeCooldown = 0.1f;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && !(this.changeCooldown > 0))
        {
            this.selected++;
            if (this.selected > this.createThis.Length - 1)
            {
                this.selected = 0;
            }
            this.writeThis.text = this.selected.ToString();
            this.changeCooldown = 0.1f;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !(this.changeCooldown > 0))
        {
            this.selected--;
            // Wraps backwards: with 3 prefabs, Left from 0 gives -1, which becomes 2.
            if (this.selected < 0)
            {
                this.selected = this.createThis.Length - 1;
            }
            this.writeThis.text = this.selected.ToString();
            this.changeCooldown = 0.1f;
        }
    }
    public virtual void Main()
    {
    }
}
