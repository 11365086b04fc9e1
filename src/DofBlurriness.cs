/*
 * Depth-of-field blurriness levels with explicit values 1, 2 and 4.
 */
using System;
using UnityEngine;

[Serializable]
public enum DofBlurriness
{
	Low = 1,
	High,
	VeryHigh = 4
}
