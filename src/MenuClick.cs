/*
 * On click, restores the master volume from saved preferences and starts loading the first scene
 * in build order asynchronously.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuClick : MonoBehaviour
{
    public GameObject Panel;
    public virtual void Start()
    {
    }
    public virtual void FixedUpdate()
    {
    }
    public virtual void OnClick()
    {
        // GetInt yields 0 when Volume was never saved, and that mutes all audio.
        AudioListener.volume = PlayerPrefs.GetInt("Volume");
        Application.LoadLevelAsync(0);
    }
    public virtual void OnEnable()
    {
    }
    public virtual void Main()
    {
    }
}
