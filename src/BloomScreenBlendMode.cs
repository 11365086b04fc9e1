/*
 * Lists the two ways bloom is blended onto the screen.
 */
using System;
using UnityEngine;

[Serializable]
public enum BloomScreenBlendMode
{
	Screen,
	Add
}
