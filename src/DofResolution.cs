/*
 * Depth-of-field resolutions with explicit values 2, 3 and 4.
 */
using System;
using UnityEngine;

[Serializable]
public enum DofResolution
{
	High = 2,
	Medium,
	Low
}
