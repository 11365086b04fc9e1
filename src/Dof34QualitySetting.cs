/*
 * Depth-of-field quality choices with explicit values 1 and 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum Dof34QualitySetting
{
	OnlyBackground = 1,
	BackgroundAndForeground
}
