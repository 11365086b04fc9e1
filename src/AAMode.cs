/*
 * Lists the anti-aliasing filter choices as a serializable enum.
 */
using System;
using UnityEngine;

[Serializable]
public enum AAMode
{
	FXAA2,
	FXAA3Console,
	FXAA1PresetA,
	FXAA1PresetB,
	NFAA,
	SSAA,
	DLAA
}
