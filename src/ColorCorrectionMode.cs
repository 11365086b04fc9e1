/*
 * Lists the simple and advanced colour correction modes.
 */
using System;
using UnityEngine;

[Serializable]
public enum ColorCorrectionMode
{
	Simple,
	Advanced
}
